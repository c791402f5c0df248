using SMTPAPI.Exceptions;

using SMTPAPI.InterfaceImplementation;

using Xunit;

namespace SMTPAPI.Tests
{
    /// <summary>
    /// Checks the address rule of <see cref="Validation"/>.
    /// </summary>
    public class ValidationTests
    {
        /// <summary>
        /// A bracketed numeric host, a plus in the local part and a long suffix are accepted; a host
        /// with no dot is refused.
        /// </summary>
        [Fact]
        public void AcceptsBracketedHostAndRefusesHostWithoutDot()
        {
            Validation validation = new Validation();

            Assert.True(validation.IsValidaEmail("user@[127.0.0.1]"));
            Assert.True(validation.IsValidaEmail("first+tag@example.com"));
            Assert.True(validation.IsValidaEmail("user@example.museum"));
            Assert.Throws<InvalidEmailException>(() => validation.IsValidaEmail("user@localhost"));
        }
    }
}
