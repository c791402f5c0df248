using SMTPAPI.Exceptions;

namespace SMTPAPI.Interfaces
{
    /// <summary>
    /// Checks one address; an invalid one is reported by exception rather than a false result.
    /// </summary>
    public interface IValidation
    {
        /// <summary>
        /// Determines whether [is valida email] [the specified input email].
        /// </summary>
        /// <param name="inputEmail">The input email.</param>
        /// <returns>
        ///   <c>true</c> if [is valida email] [the specified input email].
        /// </returns>
        /// <exception cref="InvalidEmailException"></exception>
        bool IsValidaEmail(string inputEmail);
    }
}
