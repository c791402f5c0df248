using System;

namespace SMTPAPI.Exceptions
{
    /// <summary>
    /// this is a custom exception
    /// </summary>
    public class InvalidEmailException : Exception
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="InvalidEmailException"/> class.
        /// </summary>
        public InvalidEmailException()
        {
            // Carries no message; the other constructor is used when the bad address should be
            // reported.
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="InvalidEmailException"/> class.
        /// </summary>
        /// <param name="message">The message.</param>
        public InvalidEmailException(string message)
            : base(message)
        {
        }
    }
}
