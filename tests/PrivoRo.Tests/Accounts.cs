using System;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text;
using System.Text.RegularExpressions;
using PrivoRo.Models.Common;
using PrivoRo.Models.User;
using PrivoRo.Services;
using Xunit;

namespace PrivoRo.Tests
{
    /// <summary>
    /// Makes its own users through the service, as a client would, and reads the codes the
    /// business layer mails from the pickup folder.
    /// </summary>
    public static class Accounts
    {
        /// <summary>
        /// Under Mono, the first use of System.Web's hosting environment (Entity Framework asks it
        /// for the site path) swaps in the web configuration system, which in the test runner's
        /// domain no longer sees this assembly's config (mail and media folders). The swap is made
        /// here, when the test assembly loads, and this assembly's own system put back.
        /// </summary>
        [ModuleInitializer]
        internal static void KeepTheTestConfiguration()
        {
            FieldInfo _Field = typeof(ConfigurationManager).GetField("configSystem", BindingFlags.Static | BindingFlags.NonPublic);
            if (_Field != null && ConfigurationManager.AppSettings != null)
            {
                object _Own = _Field.GetValue(null);
                System.Web.Hosting.HostingEnvironment.MapPath("~");
                _Field.SetValue(null, _Own);
            }
        }

        /// <summary>
        /// The prefix of the media URLs the service answers (MediaBaseUrl() in Database/Procedures/Media.sql).
        /// </summary>
        public const string MediaBaseUrl = "http://127.0.0.1:8085/media/";

        public static string NewUserName()
        {
            return "u" + Guid.NewGuid().ToString("N").Substring(0, 12) + "@example.com";
        }

        public static string LastCodeMailedTo(string Address)
        {
            FileInfo _Mail = new DirectoryInfo("/tmp/privoro-mail").GetFiles("*.eml").OrderByDescending(f => f.LastWriteTimeUtc)
                .First(f => File.ReadAllText(f.FullName).Contains(Address));
            return Regex.Matches(File.ReadAllText(_Mail.FullName), @"\b\d{6}\b").Cast<Match>().Last().Value;
        }

        /// <summary>
        /// Signs a new user up; the DAL writes the new id back into the returned request.
        /// </summary>
        public static UserBasicInfoViewModel SignUp(CMService Service, string UserName, string Password, out CommonServiceResponse<SignUpSignInResult> Response)
        {
            UserBasicInfoViewModel _Request = new UserBasicInfoViewModel { UserName = UserName, FirstName = "Test", Password = Password, AccountType = UserAccountType.Email };
            Response = Service.UserSignUp(_Request);
            return _Request;
        }

        public static CommonServiceResponse<SignUpSignInResult> SignIn(CMService Service, string UserName, string Password)
        {
            return Service.UserSignIn(new UserBasicInfoViewModel { UserName = UserName, Password = Password, AccountType = UserAccountType.Email });
        }

        /// <summary>
        /// A signed-up, verified and signed-in user: its id, name and session token.
        /// </summary>
        public static (long UserId, string UserName, string Token) SignedIn(CMService Service)
        {
            string _UserName = NewUserName();
            UserBasicInfoViewModel _User = SignUp(Service, _UserName, "secret1", out _);
            Assert.Equal(1, Service.SignupVerification(new VerificationViewModel { UserId = _User.UserID, VerificationToken = LastCodeMailedTo(_UserName) }).Result);
            return (_User.UserID, _UserName, SignIn(Service, _UserName, "secret1").Result_value.AuthenticationToken);
        }

        public static CommonServiceRequestWithToken<T> With<T>(string Token, T Param)
        {
            return new CommonServiceRequestWithToken<T> { AuthenticationToken = Token, RequestParam = Param };
        }

        public static CommonServiceRequestWithToken<ModuleIdRequestModel> Id(string Token, long ModuleId)
        {
            return With(Token, new ModuleIdRequestModel { ModuleId = ModuleId });
        }

        public static string Word()
        {
            return "w" + Guid.NewGuid().ToString("N").Substring(0, 10);
        }

        private static readonly Random _Random = new Random();

        public static decimal SomePlace()
        {
            lock (_Random) { return Math.Round((decimal)(_Random.NextDouble() * 120 - 60), 4); }
        }

        /// <summary>
        /// A multipart/form-data body as a client posts it: the fields (name, value, name, value, ...),
        /// then, when File is not null, its bytes as the part "file" named FileName, of type image/png.
        /// </summary>
        public static Stream Form(byte[] File, string FileName, params string[] NamesAndValues)
        {
            string _Boundary = "----form" + Guid.NewGuid().ToString("N");
            StringBuilder _Text = new StringBuilder();
            for (int i = 0; i < NamesAndValues.Length; i += 2)
            {
                _Text.Append("--" + _Boundary + "\r\nContent-Disposition: form-data; name=\"" + NamesAndValues[i] + "\"\r\n\r\n" + NamesAndValues[i + 1] + "\r\n");
            }
            MemoryStream _Body = new MemoryStream();
            byte[] _Fields = Encoding.UTF8.GetBytes(_Text.ToString());
            _Body.Write(_Fields, 0, _Fields.Length);
            if (File != null)
            {
                byte[] _Head = Encoding.UTF8.GetBytes("--" + _Boundary + "\r\nContent-Disposition: form-data; name=\"file\"; filename=\"" + FileName + "\"\r\nContent-Type: image/png\r\n\r\n");
                _Body.Write(_Head, 0, _Head.Length);
                _Body.Write(File, 0, File.Length);
                _Body.Write(Encoding.UTF8.GetBytes("\r\n"), 0, 2);
            }
            byte[] _End = Encoding.UTF8.GetBytes("--" + _Boundary + "--\r\n");
            _Body.Write(_End, 0, _End.Length);
            _Body.Position = 0;
            return _Body;
        }
    }
}

namespace System.Runtime.CompilerServices
{
    /// <summary>
    /// The compiler's marker for a module initializer, which net48 does not declare.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method, Inherited = false)]
    internal sealed class ModuleInitializerAttribute : Attribute
    {
    }
}
