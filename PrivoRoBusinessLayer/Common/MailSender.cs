using System.Configuration;
using System.IO;
using System.Net.Mail;

namespace PrivoRo.BusinessLayer.Common
{
    /// <summary>
    /// Sends the mails the business layer owes its users (verification codes, notices) through
    /// SMTP; on this machine the settings point at a pickup folder.
    /// </summary>
    public static class MailSender
    {
        public static void Send(string To, string Subject, string Body)
        {
            string _PickupFolder = ConfigurationManager.AppSettings["SmtpPickupFolder"];
            Directory.CreateDirectory(_PickupFolder);
            using (SmtpClient _Client = new SmtpClient { DeliveryMethod = SmtpDeliveryMethod.SpecifiedPickupDirectory, PickupDirectoryLocation = _PickupFolder })
            {
                _Client.Send(new MailMessage(ConfigurationManager.AppSettings["MailFrom"], To, Subject, Body));
            }
        }
    }
}
