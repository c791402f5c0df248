using System;

using System.Collections.Generic;

using System.IO;

using System.Linq;

using System.Net.Mail;

using System.Text.RegularExpressions;

using SMTPAPI.Exceptions;

using SMTPAPI.MainClass;

using Xunit;

namespace SMTPAPI.Tests
{
    /// <summary>
    /// Sends mail with <see cref="MailGenerator"/> to an SMTP server run in process.
    /// </summary>
    public class MailGeneratorTests
    {
        /// <summary>
        /// A plain mail reaches its To, Cc and Bcc recipients, with the Bcc left out of the headers.
        /// </summary>
        [Fact]
        public void SendsPlainMailToToCcAndBcc()
        {
            using (TestSmtpServer server = new TestSmtpServer())
            {
                bool sent = new MailGenerator().Generate(TestSmtpServer.UserName, TestSmtpServer.Password, "to1@example.com,to2@example.com", "cc@example.com", "bcc@example.com", null, "Hello there", "Greetings", false, null, "localhost", server.Port);

                Assert.True(sent);
                string message = Assert.Single(server.Messages);
                Assert.Contains("From: sender@example.com\r\n", message);
                Assert.Contains("To: to1@example.com, to2@example.com\r\n", message);
                Assert.Contains("Cc: cc@example.com\r\n", message);
                Assert.Contains("Subject: Greetings\r\n", message);
                Assert.Contains("\r\n\r\nHello there\r\n", message);
                Assert.DoesNotContain("Bcc", message);
                Assert.Equal(new[] { "bcc@example.com", "cc@example.com", "to1@example.com", "to2@example.com" }, server.Recipients[0].OrderBy(address => address));
                Assert.Equal(TestSmtpServer.UserName, server.LoggedInUser);
            }
        }

        /// <summary>
        /// Addresses split by comma and space are trimmed, and with an empty Cc and a null Bcc the
        /// mail goes to To alone.
        /// </summary>
        [Fact]
        public void SendsWithoutCcOrBcc()
        {
            using (TestSmtpServer server = new TestSmtpServer())
            {
                new MailGenerator().Generate(TestSmtpServer.UserName, TestSmtpServer.Password, "to1@example.com, to2@example.com", "", null, null, "Hello", "Greetings", false, null, "localhost", server.Port);

                Assert.Equal(new[] { "to1@example.com", "to2@example.com" }, server.Recipients[0].OrderBy(address => address));
            }
        }

        /// <summary>
        /// An HTML mail is a page whose title and paragraph hold the encoded subject and body, under
        /// the header image.
        /// </summary>
        [Fact]
        public void SendsHtmlMailWithHeaderImage()
        {
            using (TestSmtpServer server = new TestSmtpServer())
            {
                new MailGenerator().Generate(TestSmtpServer.UserName, TestSmtpServer.Password, "to@example.com", "cc@example.com", "bcc@example.com", null, "a < b", "Sales & offers", true, "images/header.png", "localhost", server.Port);

                // Undo the quoted-printable transfer encoding of the body.
                string message = Regex.Replace(Assert.Single(server.Messages).Replace("=\r\n", string.Empty), "=([0-9A-F]{2})", match => ((char)Convert.ToByte(match.Groups[1].Value, 16)).ToString());
                Assert.Contains("Content-Type: text/html", message);
                Assert.Contains("<title>Sales &amp; offers</title>", message);
                Assert.Contains("<img src=\"images/header.png\"/>", message);
                Assert.Contains("<p>a &lt; b</p>", message);
            }
        }

        /// <summary>
        /// Files arrive as attachments under their file names, with their contents.
        /// </summary>
        [Fact]
        public void SendsFilesAsAttachments()
        {
            string folder = Directory.CreateTempSubdirectory().FullName;
            string first = Path.Combine(folder, "notes.txt");
            string second = Path.Combine(folder, "data.bin");
            File.WriteAllText(first, "first file");
            File.WriteAllBytes(second, new byte[] { 0, 1, 2, 255 });
            using (TestSmtpServer server = new TestSmtpServer())
            {
                new MailGenerator().Generate(TestSmtpServer.UserName, TestSmtpServer.Password, "to@example.com", "cc@example.com", "bcc@example.com", new List<string> { first, second }, "See the files", "Files", false, null, "localhost", server.Port);

                string message = Assert.Single(server.Messages);
                Assert.Contains("name=notes.txt", message);
                Assert.Contains(Convert.ToBase64String(File.ReadAllBytes(first)), message);
                Assert.Contains("name=data.bin", message);
                Assert.Contains(Convert.ToBase64String(File.ReadAllBytes(second)), message);
            }
            Directory.Delete(folder, true);
        }

        /// <summary>
        /// A bad address is refused before the server is contacted.
        /// </summary>
        [Fact]
        public void RefusesBadAddress()
        {
            using (TestSmtpServer server = new TestSmtpServer())
            {
                InvalidEmailException exception = Assert.Throws<InvalidEmailException>(() => new MailGenerator().Generate(TestSmtpServer.UserName, TestSmtpServer.Password, "to@example.com", "not-an-address", "bcc@example.com", null, "Hello", "Greetings", false, null, "localhost", server.Port));

                Assert.Equal("not-an-address is not valid email address.", exception.Message);
                Assert.Empty(server.Messages);
            }
        }

        /// <summary>
        /// A wrong password fails the send and nothing is delivered.
        /// </summary>
        [Fact]
        public void FailsOnWrongPassword()
        {
            using (TestSmtpServer server = new TestSmtpServer())
            {
                Assert.Throws<SmtpException>(() => new MailGenerator().Generate(TestSmtpServer.UserName, "wrong", "to@example.com", "cc@example.com", "bcc@example.com", null, "Hello", "Greetings", false, null, "localhost", server.Port));

                Assert.Empty(server.Messages);
            }
        }

        /// <summary>
        /// A generator used twice sends the second mail to the second call's recipients only.
        /// </summary>
        [Fact]
        public void ReusedGeneratorSendsOnlyNewRecipients()
        {
            using (TestSmtpServer server = new TestSmtpServer())
            {
                MailGenerator generator = new MailGenerator();
                generator.Generate(TestSmtpServer.UserName, TestSmtpServer.Password, "to1@example.com", "cc1@example.com", "bcc1@example.com", null, "One", "First", false, null, "localhost", server.Port);
                generator.Generate(TestSmtpServer.UserName, TestSmtpServer.Password, "to2@example.com", "cc2@example.com", "bcc2@example.com", null, "Two", "Second", false, null, "localhost", server.Port);

                Assert.Equal(new[] { "bcc2@example.com", "cc2@example.com", "to2@example.com" }, server.Recipients[1].OrderBy(address => address));
            }
        }
    }
}
