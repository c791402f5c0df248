using SMTPAPI.Interfaces;

using System.Web;

using System.Net.Mail;

namespace SMTPAPI.InterfaceImplementation
{
    /// <summary>
    /// class for getting sender information
    /// </summary>
    public class SenderInfo : ISenderInfo
    {
        /// <summary>
        /// Creates the mail basic format.
        /// </summary>
        /// <param name="senderAddress">The sender address.</param>
        /// <param name="subject">The subject.</param>
        /// <param name="body">The body.</param>
        /// <param name="isHtmlBody">if set to <c>true</c> [is HTML body].</param>
        /// <param name="mailHeaderPath">The mail header path.</param>
        /// <returns></returns>
        public MailMessage CreateMailBasicFormat(string senderAddress, string subject, string body, bool isHtmlBody, string mailHeaderPath)
        {
            // The sender address must parse as a mail address; the MailAddress constructor throws
            // on a null, empty or malformed value before anything else is built.
            MailMessage mailMessage = new MailMessage();
            mailMessage.From = new MailAddress(senderAddress);
            if (isHtmlBody)
                CreateHTMLMailBody(body, mailHeaderPath, mailMessage, subject);
            else
            {
                mailMessage.Subject = subject;
                mailMessage.Body = body;
            }
            return mailMessage;
        }

        /// <summary>
        /// Creates the HTML mail body.
        /// </summary>
        /// <param name="body">The body.</param>
        /// <param name="mailHeaderPath">The mail header path.</param>
        /// <param name="mailMessage">The mail message.</param>
        /// <param name="subject">The subject.</param>
        private void CreateHTMLMailBody(string body, string mailHeaderPath, MailMessage mailMessage, string subject)
        {
            // The subject is set as plain text on the message and also placed, encoded, in the
            // page title.
            mailMessage.Subject = subject;
            mailMessage.IsBodyHtml = true;
            // Subject and body are HTML-encoded, so markup passed in is shown as text rather than
            // rendered; the header path is attribute-encoded into the image source.
            mailMessage.Body = "<html><head><title>" + HttpUtility.HtmlEncode(subject) + "</title></head><body>" + "<img src=\"" + HttpUtility.HtmlAttributeEncode(mailHeaderPath) + "\"/><p>" + HttpUtility.HtmlEncode(body) + "</p></body></html>";
        }
    }
}
