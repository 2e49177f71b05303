/*
 * Sign-up window: a click copies the two service check boxes and five text boxes into a FormInput,
 * hands it to the API helper and reports the outcome in a message box.
 */
using System;
using System.Windows.Forms;
using GenToken.Helper;
using GenToken.Models;

namespace GenToken
{
    /// <summary>
    /// The sign-up form: sends the services and contact that a person fills in to the CRM.
    /// </summary>
    public partial class chuongtrinh : Form
    {
        /// <summary>
        /// One helper per form instance, reused by every click.
        /// </summary>
        private readonly ICallApiHelperService _callApiHelperService = new CallApiHelperService();

        public chuongtrinh()
        {
            InitializeComponent();
        }

        private void btnGui_Click(object sender, EventArgs e)
        {
            FormInput input = new FormInput
            {
                DichVu_Hddt = chkHddt.Checked,
                DichVu_Bhxh = chkBhxh.Checked,
                NguoiLienHe_HoTen = txtHoTen.Text,
                NguoiLienHe_Email = txtEmail.Text,
                NguoiLienHe_Sdt = txtSdt.Text,
                DonVi_Mst = txtMst.Text,
                NoiDung = txtNoiDung.Text
            };
            // Runs on the UI thread, so the window stops responding until the helper returns; the
            // result must not be null.
            CallApiHelperService.GenericResultDto result = _callApiHelperService.KiemTraThongTinCA(input);
            if (result.Success)
            {
                MessageBox.Show(result.Message + "\nMã yêu cầu: " + result.YeucauId, "Đăng ký dịch vụ", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                // Shows a fixed text; any message carried by the failed result is not shown.
                MessageBox.Show("Gửi đăng ký thất bại. Vui lòng thử lại.", "Đăng ký dịch vụ", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
