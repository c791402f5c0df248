using System.Net.Mail;

namespace SMTPAPI.Interfaces
{
    /// <summary>
    /// Builds a message with sender, subject and body, optionally wrapped as an HTML page with a
    /// header image.
    /// </summary>
    public interface ISenderInfo
    {
        /// <summary>
        /// Creates the mail basic format.
        /// </summary>
        /// <param name="subject">The subject.</param>
        /// <param name="senderAddress">The sender address.</param>
        /// <param name="body">The body.</param>
        /// <param name="isHtmlBody">if set to <c>true</c> [is HTML body].</param>
        /// <param name="mailHeaderPath">The mail header path.</param>
        /// <returns></returns>
        MailMessage CreateMailBasicFormat(string senderAddress, string subject, string body, bool isHtmlBody, string mailHeaderPath);
    }
}
