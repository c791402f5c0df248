namespace SMTPAPI.Enums
{
    /// <summary>
    /// Selects which recipient collection of the message a group of addresses goes into.
    /// </summary>
    public enum RecieverTypes : int
    {
        /// <summary>
        /// The To recievers
        /// </summary>
        TO = 0, 
        /// <summary>
        /// The Cc recievers
        /// </summary>
        Cc = 1, 
        /// <summary>
        /// The Bcc recievers
        /// </summary>
        Bcc = 2
    }
}
