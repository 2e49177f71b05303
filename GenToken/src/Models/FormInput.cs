/*
 * Body posted by KiemTraThongTinCA, serialized by Json.NET with these property names as the JSON
 * keys.
 */
namespace GenToken.Models
{
    public class FormInput
    {
        public bool DichVu_Hddt { get; set; }

        public bool DichVu_Bhxh { get; set; }

        public string NguoiLienHe_HoTen { get; set; }

        public string NguoiLienHe_Email { get; set; }

        public string NguoiLienHe_Sdt { get; set; }

        public string DonVi_Mst { get; set; }
        public string NoiDung { get; set; }

        public string Sitekey { get; set; }
    }
}
