using System.Configuration;
using System.Net.Http;
using System.Text;
using System.Threading;
using PrivoRo.ServiceHost;
using Xunit;

namespace PrivoRo.Tests
{
    public class HostTests
    {
        [Fact]
        public void HostAnswersAJsonCall()
        {
            new Thread(Program.Main) { IsBackground = true }.Start();
            string _Url = ConfigurationManager.AppSettings["ServiceUrl"] + "/UserSignIn";
            string _Body = "{\"UserName\":\"" + Accounts.NewUserName() + "\",\"Password\":\"x\",\"AccountType\":1}";

            string _Answer = null;
            for (int i = 0; i < 50 && _Answer == null; i++)
            {
                try
                {
                    using (HttpClient _Client = new HttpClient())
                    {
                        _Answer = _Client.PostAsync(_Url, new StringContent(_Body, Encoding.UTF8, "application/json")).Result.Content.ReadAsStringAsync().Result;
                    }
                }
                catch (System.AggregateException)
                {
                    Thread.Sleep(200);
                }
            }

            Assert.Contains("\"Result\":0", _Answer);
            Assert.Contains("\"ErrorCode\":104", _Answer);
        }
    }
}
