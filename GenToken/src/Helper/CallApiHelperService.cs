/*
 * Posts JSON to a CRM web service and turns the replies into typed results. The constructor reads
 * the base URL, user and password from tsconfig1.json. GetToken logs in with those, and
 * KiemTraThongTinCA gets a fresh token on every call before posting a FormInput with it as a
 * bearer header. Both go through CallApi, which sends the body, parses the reply as a JSON object
 * and passes failures up. Only KiemTraThongTinCA catches those failures, turning them into an
 * unsuccessful result.
 */
using GenToken.Models;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using NLog;
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Windows.Forms;

namespace GenToken.Helper
{
    public class CallApiHelperService : ICallApiHelperService
    {

        /// <summary>
        /// Base address with each path constant appended as is, so a base ending in a slash gives a
        /// doubled slash before api.
        /// </summary>
        private string CRMUrl;
        private string UserWS;
        private string PassWS;
        private static readonly Logger _logger = LogManager.GetCurrentClassLogger();

        private readonly string GetTokenPath = "/api/TokenAuth/Authenticate";
        private readonly string NhanFormDangKy = "/api/services/crm/DangKyKhuyenMai/NhanThongTinFormDangKy";
        private readonly string CheckDichVuSuDungPath = "/api/services/crm/DangKyKhuyenMai/CheckDichVuSuDung";

        /// <summary>
        /// All three settings are read here, so a missing config file or section makes construction
        /// itself throw.
        /// </summary>
        public CallApiHelperService()
        {
            CRMUrl = ReadConfig();
            UserWS = ReadConfigUser();
            PassWS = ReadConfigPass();
        }
        /// <summary>
        /// Sends data as a UTF-8 JSON POST and returns the reply parsed as a JObject. The server
        /// certificate is accepted only when the platform reports no policy errors. The bearer
        /// header is added only for a non-blank token, which lets GetToken call this with an empty
        /// string.
        /// </summary>
        private JObject CallApi(string url, string data, string accessToken)
        {
            _logger.Error("url : " + url);
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
            request.ServerCertificateValidationCallback = new RemoteCertificateValidationCallback(
            (message, cert, chain, sslPolicyErrors) =>
            {
                return sslPolicyErrors == SslPolicyErrors.None;
            }
            );
            if (!string.IsNullOrWhiteSpace(accessToken)) {
                request.Headers.Add("Authorization", "Bearer " + accessToken);
            }
            request.Method = "POST";
            request.ContentType = "application/json";
            request.KeepAlive = true;
            request.UseDefaultCredentials = true;
            request.PreAuthenticate = true;
            request.Credentials = CredentialCache.DefaultCredentials;
            // Create POST data and convert it to a byte array.       
            byte[] byteArray = Encoding.UTF8.GetBytes(data);

            try
            {
                // Write the data to the request stream.
                if (byteArray.Length > 0)
                {
                    
                    using (Stream stream = request.GetRequestStream())
                    {
                        using (BufferedStream bufferedStream = new BufferedStream(stream, byteArray.Length))
                            bufferedStream.Write(byteArray, 0, byteArray.Length);
                    }
                
                }
                // A non-success status makes GetResponse throw WebException. A null stream becomes
                // Stream.Null, whose empty text makes JObject.Parse throw. Both reach the caller.
                using (Stream stream = request.GetResponse().GetResponseStream() ?? Stream.Null)
                {
                    using (StreamReader reader = new StreamReader(stream))
                    {
                        return JObject.Parse(reader.ReadToEnd());
                    }
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        /// <summary>
        /// Only the result property of the reply is deserialized, so a reply without it throws
        /// NullReferenceException. Network and parse errors from CallApi also propagate.
        /// </summary>
        public AuthenticateResultModel GetToken()
        {
            string url = CRMUrl + GetTokenPath;
            AuthenticateModel request = new AuthenticateModel();
            request.UserNameOrEmailAddress = UserWS;
            request.Password = PassWS;

            string data = JsonConvert.SerializeObject(request);
            JObject rs = CallApi(url, data, "");
            return JsonConvert.DeserializeObject<AuthenticateResultModel>(rs["result"].ToString());
        }

        /// <summary>
        /// The whole reply is mapped onto GenericResultDto. Any failure, the login included, is
        /// logged and yields the initial object with Success false, Status 0 and null Data and
        /// Message, since result is replaced only after deserialization succeeds.
        /// </summary>
        public GenericResultDto KiemTraThongTinCA(FormInput input)
        {
            GenericResultDto result = new GenericResultDto();
            try
            {
                string token = GetToken().AccessToken;
                string url = CRMUrl + NhanFormDangKy;
                string data = JsonConvert.SerializeObject(input);
                result = JsonConvert.DeserializeObject<GenericResultDto>(CallApi(url, data, token).ToString());

            }
            catch (Exception ex)
            {
                _logger.Error(ex);
                result.Success = false;
            }
            return result;
        }
               
        /// <summary>
        /// Reads tsconfig1.json from the executable's folder and returns the Default value of its
        /// ConnectionStrings section. The two readers below do the same for the UserWS and PassWS
        /// sections, each reopening and reparsing the file.
        /// </summary>
        private string ReadConfig()
        {
            using (StreamReader file = new StreamReader(Application.StartupPath + "\\tsconfig1.json"))
            {
                var appsettingobj = JObject.Parse(file.ReadToEnd())["ConnectionStrings"].ToString();
                var connectionStrings = JsonConvert.DeserializeObject<GenToken.ApiServices.ApiService.ConnectionStrings>(appsettingobj);
                return connectionStrings.Default;
            }
        }
        private string ReadConfigUser()
        {
            using (StreamReader file = new StreamReader(Application.StartupPath + "\\tsconfig1.json"))
            {
                var appsettingobj = JObject.Parse(file.ReadToEnd())["UserWS"].ToString();
                var connectionStrings = JsonConvert.DeserializeObject<GenToken.ApiServices.ApiService.ConnectionStrings>(appsettingobj);
                return connectionStrings.Default;
            }
        }
        private string ReadConfigPass()
        {
            using (StreamReader file = new StreamReader(Application.StartupPath + "\\tsconfig1.json"))
            {
                var appsettingobj = JObject.Parse(file.ReadToEnd())["PassWS"].ToString();
                var connectionStrings = JsonConvert.DeserializeObject<GenToken.ApiServices.ApiService.ConnectionStrings>(appsettingobj);
                return connectionStrings.Default;
            }
        }

        /// <summary>
        /// Login body sent by GetToken, which sets only the user and password, so the other members
        /// serialize as null or false.
        /// </summary>
        public class AuthenticateModel
        {
            public string UserNameOrEmailAddress { get; set; }

            public string Password { get; set; }

            public string TwoFactorVerificationCode { get; set; }
            public bool RememberClient { get; set; }

            public string TwoFactorRememberClientToken { get; set; }

            public bool? SingleSignIn { get; set; }

            public string ReturnUrl { get; set; }
        }

        /// <summary>
        /// Shape of the result property of the login reply; this class reads only AccessToken from
        /// it.
        /// </summary>
        public class AuthenticateResultModel
        {
            public string AccessToken { get; set; }

            public string EncryptedAccessToken { get; set; }

            public int ExpireInSeconds { get; set; }

            public bool ShouldResetPassword { get; set; }

            public string PasswordResetCode { get; set; }

            public long UserId { get; set; }

            public bool RequiresTwoFactorVerification { get; set; }

            public IList<string> TwoFactorAuthProviders { get; set; }

            public string TwoFactorRememberClientToken { get; set; }

            public string ReturnUrl { get; set; }
        }
        /// <summary>
        /// Json.NET fills this through the parameterless constructor; the other constructor sets
        /// every member except YeucauId.
        /// </summary>
        public class GenericResultDto
        {
            public GenericResultDto() { }
            public GenericResultDto(bool success, int status, object data, string message)
            {
                this.Status = status;
                this.Success = success;
                this.Data = data;
                this.Message = message;
            }

            public int Status { get; set; }

            public string Message { get; set; }

            public object Data { get; set; }

            public bool Success { get; set; }

            public int? YeucauId { get; set; }
        }
    }
}
