using System;

using System.Linq;

using SMTPAPI.Exceptions;

using SMTPAPI.MainClass;

namespace SMTPAPI.Example
{
    /// <summary>
    /// Sends one mail with <see cref="MailGenerator"/>, as the command line describes it.
    /// </summary>
    public class Program
    {
        /// <summary>
        /// Sends the mail. The arguments come in the order Generate takes them, attachment paths last:
        /// userName password toList ccList bccList messageBody messageSubject isHtmlBody headerPath
        /// smtpServerName port [attachmentPath ...]
        /// </summary>
        /// <param name="args">The arguments.</param>
        /// <returns>0 when sent; 1 for an invalid address.</returns>
        public static int Main(string[] args)
        {
            try
            {
                bool sent = new MailGenerator().Generate(args[0], args[1], args[2], args[3], args[4], args.Skip(11).ToList(), args[5], args[6], bool.Parse(args[7]), args[8], args[9], int.Parse(args[10]));
                Console.WriteLine("Sent: " + sent);
                return 0;
            }
            catch (InvalidEmailException exp)
            {
                Console.WriteLine(exp.Message);
                return 1;
            }
        }
    }
}
