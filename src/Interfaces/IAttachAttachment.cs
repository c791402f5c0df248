using System.Net.Mail;

namespace SMTPAPI.Interfaces
{
    /// <summary>
    /// Adds files, named by path, as attachments to an existing message.
    /// </summary>
    public interface IAttachAttachment
    {
        /// <summary>
        /// Attacheds the attachment.
        /// </summary>
        /// <param name="attachmentList">The attachment list.</param>
        /// <param name="mailMessage">The mail message.</param>
        void AttachedAttachment(System.Collections.Generic.IList<string> attachmentList, MailMessage mailMessage);
    }
}
