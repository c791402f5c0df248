using System.Net.Mail;

namespace SMTPAPI.Interfaces
{
    /// <summary>
    /// Builds an SMTP client for a host name and port; credentials are set by the caller.
    /// </summary>
    public interface ISMTPSeverSettings
    {
        /// <summary>
        /// Configures the smtp server setting.
        /// </summary>
        /// <param name="smtpServerName">Name of the smtp server.</param>
        /// <param name="port">The port.</param>
        /// <returns></returns>
        SmtpClient ConfigureSMTPServerSetting(string smtpServerName, int port);
    }
}
