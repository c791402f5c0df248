using System;

using SMTPAPI.Interfaces;

using System.Net.Mail;

namespace SMTPAPI.InterfaceImplementation
{
    /// <summary>
    /// Mail class
    /// </summary>
    public class Mail : IMail
    {
        /// <summary>
        /// Sends the mail.
        /// </summary>
        /// <param name="smtpClient">The SMTP client.</param>
        /// <param name="mailMessage">The mail message.</param>
        /// <param name="recieverList">The reciever list.</param>
        /// <returns></returns>
        public bool SendMail(SmtpClient smtpClient, MailMessage mailMessage, System.Collections.Generic.IList<RecieversList> recieverList)
        {
            try
            {
                // A null list skips sending entirely yet still reports true.
                if (recieverList != null)
                {
                    AddRecieverList(recieverList, mailMessage);
                    // Recipients are added only now, just before sending, so the message holds no
                    // addresses until this point.
                    smtpClient.Send(mailMessage);
                }
                return true;
            }
            catch (Exception ex)
            {
                // Any SMTP or address failure propagates to the caller; this method never returns
                // false.
                throw ex;
            }
        }

        /// <summary>
        /// Adds the reciever list.
        /// </summary>
        /// <param name="recieverList">The reciever list.</param>
        /// <param name="mailMessage">The mail message.</param>
        private void AddRecieverList(System.Collections.Generic.IList<RecieversList> recieverList, MailMessage mailMessage)
        {
            foreach (RecieversList eachReciver in recieverList)
            {
                // A group with no addresses adds nothing, since the collection Add throws on an
                // empty string.
                if (eachReciver.RecieverList == null || eachReciver.RecieverList.Count == 0)
                {
                    continue;
                }
                switch (eachReciver.RecieverType)
                {
                    case Enums.RecieverTypes.TO:
                        // The collection Add accepts one comma-separated string, so the joined
                        // list adds every address at once.
                        mailMessage.To.Add(GenerateRecieverList(eachReciver.RecieverList));
                        break;
                    case Enums.RecieverTypes.Cc:
                        mailMessage.CC.Add(GenerateRecieverList(eachReciver.RecieverList));
                        break;
                    case Enums.RecieverTypes.Bcc:
                        mailMessage.Bcc.Add(GenerateRecieverList(eachReciver.RecieverList));
                        break;
                }
            }
        }

        /// <summary>
        /// Generates the reciever list.
        /// </summary>
        /// <param name="recieverList">The reciever list.</param>
        /// <returns></returns>
        private string GenerateRecieverList(System.Collections.Generic.IList<string> recieverList)
        {
            string list = string.Empty;
            if (recieverList != null)
            {
                foreach (string reciever in recieverList)
                {
                    // An empty entry leaves the result empty, so the next address is written
                    // without a leading comma.
                    if (list == string.Empty)
                    {
                        list = reciever;
                    }
                    else
                    {
                        list = list + "," + reciever;
                    }
                }
            }
            return list;
        }
    }
}
