// Stand-in for the Infragistics Windows Forms controls that FrmLoading uses; no registry serves
// them here. Each control is the nearest Windows Forms control, with only the members that
// FrmLoading and its designer set, and shows the Appearance colours and background image.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win
{
    public enum Alpha { UseAlphaLevel }
    public enum GradientStyle { None }
    public enum ImageBackgroundStyle { Centered }
    public enum DefaultableBoolean { True }

    public class FontData
    {
        /// <summary>
        /// Stored only; text is not made bold here, while Infragistics applies this setting to the
        /// font.
        /// </summary>
        public string BoldAsString { get; set; }
    }

    public class Appearance
    {
        public Color BackColor { get; set; }
        public Color ForeColor { get; set; }
        public Alpha BorderAlpha { get; set; }
        public Alpha ThemedElementAlpha { get; set; }
        public GradientStyle BackGradientStyle { get; set; }
        public FontData FontData { get; } = new FontData();
        public string TextHAlignAsString { get; set; }
        public string TextVAlignAsString { get; set; }
        public Image ImageBackground { get; set; }
        public ImageBackgroundStyle ImageBackgroundStyle { get; set; }

        internal void ApplyTo(Control control)
        {
            if (!BackColor.IsEmpty) control.BackColor = BackColor;
            if (!ForeColor.IsEmpty) control.ForeColor = ForeColor;
            if (ImageBackground != null)
            {
                control.BackgroundImage = ImageBackground;
                control.BackgroundImageLayout = ImageLayout.Center;
            }
        }
    }
}

namespace Infragistics.Win.Misc
{
    public class UltraPanel : Panel
    {
        private Appearance appearance;

        public UltraPanel()
        {
            ClientArea = new Panel { Dock = DockStyle.Fill };
            Controls.Add(ClientArea);
        }

        public Panel ClientArea { get; }
        public bool UseAppStyling { get; set; }
        public Appearance Appearance { get => appearance; set { appearance = value; value.ApplyTo(this); } }
    }

    public class UltraLabel : Label
    {
        private Appearance appearance;

        public bool UseAppStyling { get; set; }
        public Appearance Appearance
        {
            get => appearance;
            set
            {
                appearance = value;
                value.ApplyTo(this);
                if (value.TextHAlignAsString != null && value.TextVAlignAsString != null)
                    TextAlign = (ContentAlignment)Enum.Parse(typeof(ContentAlignment), value.TextVAlignAsString + value.TextHAlignAsString);
            }
        }
    }

    public class UltraButton : Button
    {
        private Appearance appearance;

        public bool UseAppStyling { get; set; }
        public Appearance Appearance { get => appearance; set { appearance = value; value.ApplyTo(this); } }
        /// <summary>
        /// HotTrack and Pressed appearances are stored only; Infragistics shows them on hover and
        /// press, but this stub never does.
        /// </summary>
        public Appearance HotTrackAppearance { get; set; }
        public Appearance PressedAppearance { get; set; }
        /// <summary>
        /// Any value makes the button flat here; Infragistics does so only for True.
        /// </summary>
        public DefaultableBoolean UseFlatMode { set => FlatStyle = FlatStyle.Flat; }
    }
}

namespace Infragistics.Win.UltraWinProgressBar
{
    public class UltraProgressBar : ProgressBar
    {
        private Appearance appearance;
        private Appearance fillAppearance;

        public bool UseAppStyling { get; set; }
        public Appearance Appearance { get => appearance; set { appearance = value; BackColor = value.BackColor; } }
        public Appearance FillAppearance { get => fillAppearance; set { fillAppearance = value; ForeColor = value.BackColor; } }
    }
}

namespace Infragistics.Win.UltraActivityIndicator
{
    public class UltraActivityIndicator : ProgressBar
    {
        private Appearance appearance;
        private Appearance marqueeFillAppearance;

        public UltraActivityIndicator()
        {
            Style = ProgressBarStyle.Marquee;
        }

        public bool UseAppStyling { get; set; }
        /// <summary>
        /// Stored only; the marquee runs here regardless, while Infragistics starts or stops the
        /// animation by this setting.
        /// </summary>
        public bool AnimationEnabled { get; set; }
        public int AnimationSpeed { get => MarqueeAnimationSpeed; set => MarqueeAnimationSpeed = value; }
        public Appearance Appearance { get => appearance; set { appearance = value; BackColor = value.BackColor; } }
        public Appearance MarqueeFillAppearance { get => marqueeFillAppearance; set { marqueeFillAppearance = value; ForeColor = value.BackColor; } }
    }
}
