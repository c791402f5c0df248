using SMTPAPI.Interfaces;

using System.Net.Mail;

namespace SMTPAPI.InterfaceImplementation
{
    /// <summary>
    /// class for smtp server settings
    /// </summary>
    public class SMTPSeverSettings : ISMTPSeverSettings
    {
        /// <summary>
        /// Configures the smtp server setting.
        /// </summary>
        /// <param name="port">The port.</param>
        /// <param name="smtpServerName">Name of the smtp server.</param>
        /// <returns></returns>
        public SmtpClient ConfigureSMTPServerSetting(string smtpServerName, int port)
        {
            // A new client is built per call with SSL always on; callers cannot turn it off
            // through this method.
            SmtpClient smtpClient = new SmtpClient(smtpServerName);
            smtpClient.Port = port;
            smtpClient.EnableSsl = true;
            return smtpClient;
        }
    }
}
