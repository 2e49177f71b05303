using System;
using GenToken.Helper;
using GenToken.Models;
using Newtonsoft.Json;

namespace Tests
{
    /// <summary>
    /// Entry point of Tests.exe: runs one of GenToken's calls in a process of its own, started in a
    /// folder of the built programs, since GenToken reads its files from Application.StartupPath.
    /// </summary>
    static class GenTokenCalls
    {
        public static readonly FormInput Form = new FormInput
        {
            DichVu_Hddt = true,
            NguoiLienHe_HoTen = "Nguyen Van An",
            NguoiLienHe_Email = "an@example.com",
            NguoiLienHe_Sdt = "0901234567",
            DonVi_Mst = "0101234567",
            NoiDung = "Dang ky hoa don dien tu"
        };

        static void Main(string[] args)
        {
            if (args[0] == "Update")
                Console.WriteLine(GenToken.ApiServices.AutoUpdate.Update());
            else
                Console.WriteLine(JsonConvert.SerializeObject(new CallApiHelperService().KiemTraThongTinCA(Form)));
        }
    }
}
