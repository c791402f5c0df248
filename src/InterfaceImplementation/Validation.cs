using SMTPAPI.Interfaces;

using System.Text.RegularExpressions;

namespace SMTPAPI.InterfaceImplementation
{
    /// <summary>
    /// this is the class to validate inputs
    /// </summary>
    public class Validation : IValidation
    {
        /// <summary>
        /// Determines whether [is valida email] [the specified input email].
        /// </summary>
        /// <param name="inputEmail">The input email.</param>
        /// <returns>
        ///   <c>true</c> if [is valida email] [the specified input email]; otherwise an <see cref="Exceptions.InvalidEmailException"/> is thrown.
        /// </returns>
        public bool IsValidaEmail(string inputEmail)
        {
            // Accepts a local part of letters, digits, underscore, hyphen, dot and plus, then
            // either a bracketed numeric host or dotted labels ending in a suffix of two or more
            // letters or one-to-three digits.
            string strRegex = @"^([a-zA-Z0-9_\-\.\+]+)@((\[[0-9]{1,3}" + @"\.[0-9]{1,3}\.[0-9]{1,3}\.)|(([a-zA-Z0-9\-]+\" + @".)+))([a-zA-Z]{2,}|[0-9]{1,3})(\]?)$";
            Regex re = new Regex(strRegex);
            // A null input makes IsMatch throw an ArgumentNullException rather than the custom
            // exception.
            if (re.IsMatch(inputEmail))
            {
                return true;
            }
            else
            {
                // Never returns false: an invalid address always ends in this exception, whose
                // message is the address followed by the constant text.
                throw new Exceptions.InvalidEmailException(inputEmail + ConstantClasses.Constants.INVALID_EMAIL_ADDRESS);
            }
        }
    }
}
