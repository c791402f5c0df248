using System.Net.Mail;

using SMTPAPI.InterfaceImplementation;

namespace SMTPAPI.Interfaces
{
    /// <summary>
    /// Adds the grouped recipients to the message and sends it with the given client.
    /// </summary>
    public interface IMail
    {
        /// <summary>
        /// Sends the mail.
        /// </summary>
        /// <param name="smtpClient">The SMTP client.</param>
        /// <param name="mailMessage">The mail message.</param>
        /// <param name="recieverList">The reciever list.</param>
        /// <returns></returns>
        bool SendMail(SmtpClient smtpClient, MailMessage mailMessage, System.Collections.Generic.IList<RecieversList> recieverList);
    }
}
