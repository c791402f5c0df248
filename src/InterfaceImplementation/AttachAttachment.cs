using SMTPAPI.Interfaces;

using System.Net.Mail;

namespace SMTPAPI.InterfaceImplementation
{
    /// <summary>
    /// class for attaching attchments
    /// </summary>
    public class AttachAttachment : IAttachAttachment
    {
        /// <summary>
        /// Attacheds the attachment.
        /// </summary>
        /// <param name="attachmentList">The attachment list.</param>
        /// <param name="mailMessage">The mail message.</param>
        public void AttachedAttachment(System.Collections.Generic.IList<string> attachmentList, MailMessage mailMessage)
        {
            // A null list means no attachments; an empty list has the same effect.
            if (attachmentList != null)
            {
                foreach (string attach in attachmentList)
                {
                    // Each entry is a file path; a missing file throws here and aborts the send.
                    // The attachment opens the file and holds it until the message is disposed.
                    Attachment attachment = new Attachment(attach);
                    mailMessage.Attachments.Add(attachment);
                }
            }
        }
    }
}
