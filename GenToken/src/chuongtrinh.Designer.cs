namespace GenToken
{
    partial class chuongtrinh
    {
        private System.ComponentModel.IContainer components = null;
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.chkHddt = new System.Windows.Forms.CheckBox();
            this.chkBhxh = new System.Windows.Forms.CheckBox();
            this.lblHoTen = new System.Windows.Forms.Label();
            this.txtHoTen = new System.Windows.Forms.TextBox();
            this.lblEmail = new System.Windows.Forms.Label();
            this.txtEmail = new System.Windows.Forms.TextBox();
            this.lblSdt = new System.Windows.Forms.Label();
            this.txtSdt = new System.Windows.Forms.TextBox();
            this.lblMst = new System.Windows.Forms.Label();
            this.txtMst = new System.Windows.Forms.TextBox();
            this.lblNoiDung = new System.Windows.Forms.Label();
            this.txtNoiDung = new System.Windows.Forms.TextBox();
            this.btnGui = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // chkHddt
            // 
            this.chkHddt.AutoSize = true;
            this.chkHddt.Location = new System.Drawing.Point(12, 12);
            this.chkHddt.Name = "chkHddt";
            this.chkHddt.Size = new System.Drawing.Size(150, 21);
            this.chkHddt.TabIndex = 0;
            this.chkHddt.Text = "Hóa đơn điện tử";
            this.chkHddt.UseVisualStyleBackColor = true;
            // 
            // chkBhxh
            // 
            this.chkBhxh.AutoSize = true;
            this.chkBhxh.Location = new System.Drawing.Point(172, 12);
            this.chkBhxh.Name = "chkBhxh";
            this.chkBhxh.Size = new System.Drawing.Size(150, 21);
            this.chkBhxh.TabIndex = 1;
            this.chkBhxh.Text = "Bảo hiểm xã hội";
            this.chkBhxh.UseVisualStyleBackColor = true;
            // 
            // lblHoTen
            // 
            this.lblHoTen.AutoSize = true;
            this.lblHoTen.Location = new System.Drawing.Point(12, 48);
            this.lblHoTen.Name = "lblHoTen";
            this.lblHoTen.Size = new System.Drawing.Size(130, 17);
            this.lblHoTen.TabIndex = 2;
            this.lblHoTen.Text = "Họ tên người liên hệ";
            // 
            // txtHoTen
            // 
            this.txtHoTen.Location = new System.Drawing.Point(160, 45);
            this.txtHoTen.Name = "txtHoTen";
            this.txtHoTen.Size = new System.Drawing.Size(300, 24);
            this.txtHoTen.TabIndex = 3;
            // 
            // lblEmail
            // 
            this.lblEmail.AutoSize = true;
            this.lblEmail.Location = new System.Drawing.Point(12, 80);
            this.lblEmail.Name = "lblEmail";
            this.lblEmail.Size = new System.Drawing.Size(130, 17);
            this.lblEmail.TabIndex = 4;
            this.lblEmail.Text = "Email";
            // 
            // txtEmail
            // 
            this.txtEmail.Location = new System.Drawing.Point(160, 77);
            this.txtEmail.Name = "txtEmail";
            this.txtEmail.Size = new System.Drawing.Size(300, 24);
            this.txtEmail.TabIndex = 5;
            // 
            // lblSdt
            // 
            this.lblSdt.AutoSize = true;
            this.lblSdt.Location = new System.Drawing.Point(12, 112);
            this.lblSdt.Name = "lblSdt";
            this.lblSdt.Size = new System.Drawing.Size(130, 17);
            this.lblSdt.TabIndex = 6;
            this.lblSdt.Text = "Số điện thoại";
            // 
            // txtSdt
            // 
            this.txtSdt.Location = new System.Drawing.Point(160, 109);
            this.txtSdt.Name = "txtSdt";
            this.txtSdt.Size = new System.Drawing.Size(300, 24);
            this.txtSdt.TabIndex = 7;
            // 
            // lblMst
            // 
            this.lblMst.AutoSize = true;
            this.lblMst.Location = new System.Drawing.Point(12, 144);
            this.lblMst.Name = "lblMst";
            this.lblMst.Size = new System.Drawing.Size(130, 17);
            this.lblMst.TabIndex = 8;
            this.lblMst.Text = "Mã số thuế đơn vị";
            // 
            // txtMst
            // 
            this.txtMst.Location = new System.Drawing.Point(160, 141);
            this.txtMst.Name = "txtMst";
            this.txtMst.Size = new System.Drawing.Size(300, 24);
            this.txtMst.TabIndex = 9;
            // 
            // lblNoiDung
            // 
            this.lblNoiDung.AutoSize = true;
            this.lblNoiDung.Location = new System.Drawing.Point(12, 176);
            this.lblNoiDung.Name = "lblNoiDung";
            this.lblNoiDung.Size = new System.Drawing.Size(130, 17);
            this.lblNoiDung.TabIndex = 10;
            this.lblNoiDung.Text = "Nội dung";
            // 
            // txtNoiDung
            // 
            this.txtNoiDung.Location = new System.Drawing.Point(160, 173);
            this.txtNoiDung.Multiline = true;
            this.txtNoiDung.Name = "txtNoiDung";
            this.txtNoiDung.Size = new System.Drawing.Size(300, 80);
            this.txtNoiDung.TabIndex = 11;
            // 
            // btnGui
            // 
            this.btnGui.Location = new System.Drawing.Point(340, 260);
            this.btnGui.Name = "btnGui";
            this.btnGui.Size = new System.Drawing.Size(120, 30);
            this.btnGui.TabIndex = 12;
            this.btnGui.Text = "Gửi đăng ký";
            this.btnGui.UseVisualStyleBackColor = true;
            this.btnGui.Click += new System.EventHandler(this.btnGui_Click);
            // 
            // chuongtrinh
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(474, 302);
            this.Controls.Add(this.btnGui);
            this.Controls.Add(this.txtNoiDung);
            this.Controls.Add(this.lblNoiDung);
            this.Controls.Add(this.txtMst);
            this.Controls.Add(this.lblMst);
            this.Controls.Add(this.txtSdt);
            this.Controls.Add(this.lblSdt);
            this.Controls.Add(this.txtEmail);
            this.Controls.Add(this.lblEmail);
            this.Controls.Add(this.txtHoTen);
            this.Controls.Add(this.lblHoTen);
            this.Controls.Add(this.chkBhxh);
            this.Controls.Add(this.chkHddt);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "chuongtrinh";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Đăng ký dịch vụ";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.CheckBox chkHddt;
        private System.Windows.Forms.CheckBox chkBhxh;
        private System.Windows.Forms.Label lblHoTen;
        private System.Windows.Forms.TextBox txtHoTen;
        private System.Windows.Forms.Label lblEmail;
        private System.Windows.Forms.TextBox txtEmail;
        private System.Windows.Forms.Label lblSdt;
        private System.Windows.Forms.TextBox txtSdt;
        private System.Windows.Forms.Label lblMst;
        private System.Windows.Forms.TextBox txtMst;
        private System.Windows.Forms.Label lblNoiDung;
        private System.Windows.Forms.TextBox txtNoiDung;
        private System.Windows.Forms.Button btnGui;
    }
}
