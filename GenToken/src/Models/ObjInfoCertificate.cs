/*
 * Plain settable property bag in which every member except status is a string, dates and statuses
 * included, with no parsing or checks here.
 */
namespace GenToken.Models
{
    public class ObjInfoCertificate
    {
        public int status { set; get; }
        public string maToken { set; get; }
        public string serialNumber { set; get; }
        public string certNgayBD { set; get; }
        public string certNgayKT { set; get; }
        public string maDichVu { set; get; }
        public string dvNgayBD { set; get; }
        public string dvNgayKT { set; get; }
        public string pkcs10 { set; get; }
        public string base64Cert { set; get; }
        public string maPIN { set; get; }
        public string statusCert { set; get; }
        public string statusInstall { set; get; }
    }
}
