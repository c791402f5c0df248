using System;

using System.Collections.Generic;


using SMTPAPI.InterfaceImplementation;

using SMTPAPI.Interfaces;

using System.Net.Mail;

namespace SMTPAPI.MainClass
{
    /// <summary>
    /// this is the main class for implementing smtp server
    /// </summary>
    public class MailGenerator
    {
        private MailMessage _mailMessage;

        /// <summary>
        /// Cleared at the start of every send, so one generator can be reused, but concurrent calls
        /// on the same instance would share this list.
        /// </summary>
        private IList<RecieversList> _recieverList;

        private IValidation _validation;

        private SmtpClient _smtpClient;

        private IMail _mail;

        /// <summary>
        /// Initializes a new instance of the <see cref="MailGenerator"/> class.
        /// </summary>
        public MailGenerator()
        {
            _validation = new Validation();
            _mail = new Mail();
            _recieverList = new List<RecieversList>();
        }

        /// <summary>
        /// This function completes the generates a mail
        /// </summary>
        /// <param name="userName">Name of the user.</param>
        /// <param name="password">The password.</param>
        /// <param name="toList">To list.</param>
        /// <param name="ccList">The cc list.</param>
        /// <param name="bccList">The BCC list.</param>
        /// <param name="attachmentList">The attachment list.</param>
        /// <param name="messageBody">The message body.</param>
        /// <param name="messageSubject">The message subject.</param>
        /// <param name="isHtmlBody">if set to <c>true</c> [is HTML body].</param>
        /// <param name="mesageHeaderPath">The mesage header path.</param>
        /// <param name="smtpServerName">Name of the smtp server.</param>
        /// <param name="port">The port.</param>
        /// <returns></returns>
        public bool Generate(string userName, string password, string toList, string ccList, string bccList, IList<string> attachmentList, string messageBody, string messageSubject, bool isHtmlBody, string mesageHeaderPath, string smtpServerName, int port)
        {
            try
            {
                // Without clearing, recipients from a previous call would be sent again.
                _recieverList.Clear();
                // The user name doubles as the From address, so it must be a valid mail address.
                CreateMailBasicFormat(userName, messageSubject, messageBody, isHtmlBody, mesageHeaderPath);
                // The To, Cc and Bcc strings are each split and validated here; one bad address in
                // any of them stops the whole send before attachments load or the server is
                // contacted.
                _recieverList.Add(new RecieversList { RecieverList = AddRecieverList(toList), RecieverType = Enums.RecieverTypes.TO });
                _recieverList.Add(new RecieversList { RecieverList = AddRecieverList(ccList), RecieverType = Enums.RecieverTypes.Cc });
                _recieverList.Add(new RecieversList { RecieverList = AddRecieverList(bccList), RecieverType = Enums.RecieverTypes.Bcc });
                AttachingAttachment(attachmentList);
                // Credentials are set after the client is created because the client is rebuilt on
                // every call.
                SetSMTPCredential(userName, password, smtpServerName, port);
                return _mail.SendMail(_smtpClient, _mailMessage, _recieverList);
            }
            catch (SMTPAPI.Exceptions.InvalidEmailException exp)
            {
                // Rethrowing with throw plus the variable resets the stack trace to this method.
                throw exp;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Creates the mail basic format.
        /// </summary>
        /// <param name="userName">Name of the user.</param>
        /// <param name="messageSubject">The message subject.</param>
        /// <param name="messageBody">The message body.</param>
        /// <param name="isHtmlBody">if set to <c>true</c> [is HTML body].</param>
        /// <param name="mesageHeaderPath">The mesage header path.</param>
        private void CreateMailBasicFormat(string userName, string messageSubject, string messageBody, bool isHtmlBody, string mesageHeaderPath)
        {
            SenderInfo senderInfo = new SenderInfo();
            this._mailMessage = senderInfo.CreateMailBasicFormat(userName, messageSubject, messageBody, isHtmlBody, mesageHeaderPath);
        }

        /// <summary>
        /// Validates the reciever addresses only
        ///if succeeds it returns the list
        ///else throw a custom exception.
        /// </summary>
        /// <param name="recieverList">The reciever list.</param>
        /// <returns></returns>
        private IList<string> AddRecieverList(string recieverList)
        {
            IList<string> list;
            try
            {
                list = new List<string>();
                string[] recievers = (recieverList ?? string.Empty).Split(',', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries);
                foreach (string reciever in recievers)
                {
                    // The check either returns true or throws, so every entry that reaches the add
                    // is valid.
                    if (_validation.IsValidaEmail(reciever))
                    {
                        list.Add(reciever);
                    }
                }
                return list;
            }
            catch (SMTPAPI.Exceptions.InvalidEmailException exp)
            {
                throw exp;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Attachings the attachment.
        /// This function attaches all attachment to the mail
        /// </summary>
        /// <param name="attachmentList">The attachment list.</param>
        private void AttachingAttachment(IList<string> attachmentList)
        {
            AttachAttachment attachAttachment = new AttachAttachment();
            attachAttachment.AttachedAttachment(attachmentList, _mailMessage);
        }

        /// <summary>
        /// Sets the SMTP credential.
        /// This function configures the smtp server and its credentials.
        /// </summary>
        /// <param name="userName">Name of the user.</param>
        /// <param name="password">The password.</param>
        /// <param name="smtpServerName">Name of the smtp server.</param>
        /// <param name="port">The port.</param>
        private void SetSMTPCredential(string userName, string password, string smtpServerName, int port)
        {
            SMTPSeverSettings settings = new SMTPSeverSettings();
            this._smtpClient = settings.ConfigureSMTPServerSetting(smtpServerName, port);
            // The same user name used as the sender is used to log in.
            _smtpClient.Credentials = new System.Net.NetworkCredential(userName, password);
        }
    }
}
