/*
 * Starts the service host as a separate process under mono, using a copy of this test's own
 * configuration. It then posts a JSON sign-in for a newly generated user name and polls until the
 * host answers. The host is killed before the answer is checked.
 */
using System;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading;
using Xunit;

namespace PrivoRo.Tests
{
    public class HostTests
    {
        [Fact]
        public void HostAnswersAJsonCall()
        {
            // The host runs as its own process, with this test's settings, as the README starts it.
            string _Folder = AppDomain.CurrentDomain.BaseDirectory;
            // The copy overwrites any earlier one and sits beside the host executable under the
            // host's config name, so the host reads the same settings as this test, including the
            // ServiceUrl used below.
            File.Copy(AppDomain.CurrentDomain.SetupInformation.ConfigurationFile, Path.Combine(_Folder, "PrivoRoServiceHost.exe.config"), true);
            Process _Host = Process.Start(new ProcessStartInfo("mono", Path.Combine(_Folder, "PrivoRoServiceHost.exe")) { UseShellExecute = false });
            string _Url = ConfigurationManager.AppSettings["ServiceUrl"] + "/UserSignIn";
            string _Body = "{\"UserName\":\"" + Accounts.NewUserName() + "\",\"Password\":\"x\",\"AccountType\":1}";

            string _Answer = null;
            // Tries up to 50 times with 200 ms sleeps between failures, roughly ten seconds for
            // the host to start listening. The loop ends as soon as any answer body arrives.
            for (int i = 0; i < 50 && _Answer == null; i++)
            {
                try
                {
                    using (HttpClient _Client = new HttpClient())
                    {
                        // Reading .Result on a failed task throws AggregateException, for example
                        // while the host is not yet listening; the catch below turns that into a
                        // wait and another try.
                        _Answer = _Client.PostAsync(_Url, new StringContent(_Body, Encoding.UTF8, "application/json")).Result.Content.ReadAsStringAsync().Result;
                    }
                }
                catch (System.AggregateException)
                {
                    Thread.Sleep(200);
                }
            }

            // Killing the host before asserting means a failing assertion cannot leave the process
            // running.
            _Host.Kill();
            // If every attempt failed, _Answer is still null and this assertion fails.
            Assert.Contains("\"Result\":0", _Answer);
            Assert.Contains("\"ErrorCode\":104", _Answer);
        }
    }
}
