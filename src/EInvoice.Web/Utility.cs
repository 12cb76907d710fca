using System;
using System.Configuration;
using System.IO;
using System.Net.Configuration;
using System.Net.Mail;
using System.Web;
using System.Web.Configuration;
using System.Web.Hosting;

namespace EInvoice.App_Code
{
    /// <summary>
    /// Helpers of the admin application: the signed-in user, the log file and mail.
    /// </summary>
    public static class Utility
    {
        /// <summary>
        /// The signed-in user's code, kept in the session; null while nobody is signed in.
        /// </summary>
        public static string UserCode
        {
            get { return HttpContext.Current?.Session?["UserCode"] as string; }
            set { HttpContext.Current.Session["UserCode"] = value; }
        }

        /// <summary>
        /// Appends the message to the day's log file in the folder of the LogFolder setting.
        /// </summary>
        public static void WriteLog(string message)
        {
            string folder = HostingEnvironment.MapPath(ConfigurationManager.AppSettings["LogFolder"]);
            Directory.CreateDirectory(folder);
            File.AppendAllText(Path.Combine(folder, string.Format("log{0:yyyy-MM-dd}.txt", DateTime.Now)),
                string.Format("{0:yyyy-MM-dd HH:mm:ss} {1}{2}", DateTime.Now, message, Environment.NewLine));
        }

        /// <summary>
        /// Sends the mail through the SMTP settings of Web.config; empty copies and attachments are left out.
        /// </summary>
        public static void SendMail(string toEmail, string cc, string bcc, string subject, string body, string attachmentFile, string secondAttachmentFile, bool isBodyHtml)
        {
            // Mono's SmtpClient does not read the web application's mail settings itself.
            var settings = (SmtpSection)WebConfigurationManager.GetSection("system.net/mailSettings/smtp");
            using (var mail = new MailMessage())
            {
                mail.From = new MailAddress(settings.From);
                mail.To.Add(toEmail);
                if (!string.IsNullOrEmpty(cc)) mail.CC.Add(cc);
                if (!string.IsNullOrEmpty(bcc)) mail.Bcc.Add(bcc);
                mail.Subject = subject;
                mail.Body = body;
                mail.IsBodyHtml = isBodyHtml;
                foreach (string file in new[] { attachmentFile, secondAttachmentFile })
                {
                    if (!string.IsNullOrEmpty(file)) mail.Attachments.Add(new Attachment(file));
                }
                using (var smtp = new SmtpClient(settings.Network.Host, settings.Network.Port) { DeliveryMethod = settings.DeliveryMethod, PickupDirectoryLocation = settings.SpecifiedPickupDirectory.PickupDirectoryLocation })
                {
                    smtp.Send(mail);
                }
            }
        }
    }
}
