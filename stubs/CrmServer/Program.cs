// Stand-in for the CRM web API that GenToken's CallApiHelperService calls. It signs in only the
// user name and password it was started with, and takes a sign-up form only with a token it issued.
// Start: mono CrmServer.exe http://127.0.0.1:5000/ <user> <password>
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace CrmServer
{
    static class Program
    {
        static void Main(string[] args)
        {
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add(args[0]);
            listener.Start();
            Console.WriteLine("CRM stand-in listening on " + args[0]);
            HashSet<string> tokens = new HashSet<string>();
            int yeucauId = 0;
            while (true)
            {
                HttpListenerContext context = listener.GetContext();
                string body = new StreamReader(context.Request.InputStream, Encoding.UTF8).ReadToEnd();
                string authorization = context.Request.Headers["Authorization"] ?? "";
                object answer = null;
                switch (context.Request.Url.AbsolutePath)
                {
                    case "/api/TokenAuth/Authenticate":
                        JObject login = JObject.Parse(body);
                        if ((string)login["UserNameOrEmailAddress"] == args[1] && (string)login["Password"] == args[2])
                        {
                            string token = Guid.NewGuid().ToString("N");
                            tokens.Add(token);
                            answer = new { result = new { accessToken = token }, success = true };
                        }
                        else context.Response.StatusCode = 401;
                        break;
                    case "/api/services/crm/DangKyKhuyenMai/NhanThongTinFormDangKy":
                        if (authorization.StartsWith("Bearer ") && tokens.Contains(authorization.Substring(7)))
                        {
                            JObject form = JObject.Parse(body);
                            Console.WriteLine("Registration received: " + form.ToString(Formatting.None));
                            answer = new { success = true, status = 200, message = "Đã nhận đăng ký của " + form["NguoiLienHe_HoTen"], yeucauId = ++yeucauId };
                        }
                        else context.Response.StatusCode = 401;
                        break;
                    default:
                        context.Response.StatusCode = 404;
                        break;
                }
                if (answer != null)
                {
                    byte[] bytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(answer));
                    context.Response.ContentType = "application/json";
                    context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                }
                context.Response.Close();
            }
        }
    }
}
