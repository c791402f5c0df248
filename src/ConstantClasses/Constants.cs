namespace SMTPAPI.ConstantClasses
{
    /// <summary>
    /// Constants class contains all constants used throughout
    /// this assembly.
    /// </summary>
    public class Constants
    {


        /// <summary>
        /// The invalid email address
        /// </summary>
        public const string INVALID_EMAIL_ADDRESS = " is not valid email address.";
    }
}
