using System;

using System.Buffers;

using System.Collections.Generic;

using System.Linq;

using System.Net;

using System.Net.Sockets;

using System.Security.Cryptography;

using System.Security.Cryptography.X509Certificates;

using System.Text;

using System.Threading;

using System.Threading.Tasks;

using SmtpServer;

using SmtpServer.Authentication;

using SmtpServer.Mail;

using SmtpServer.Protocol;

using SmtpServer.Storage;

namespace SMTPAPI.Tests
{
    /// <summary>
    /// An SMTP server of the SmtpServer package, run in process on 127.0.0.1 at a free port, that
    /// offers STARTTLS with a self-signed certificate for CN=localhost, requires a login and keeps
    /// each message it receives.
    /// </summary>
    public class TestSmtpServer : IDisposable
    {
        /// <summary>
        /// The one user name the server accepts; it is also the sender's address.
        /// </summary>
        public const string UserName = "sender@example.com";

        /// <summary>
        /// The one password the server accepts.
        /// </summary>
        public const string Password = "secret";

        private readonly SmtpServer.SmtpServer _server;

        /// <summary>
        /// Initializes a new instance of the <see cref="TestSmtpServer"/> class and starts it.
        /// </summary>
        public TestSmtpServer()
        {
            X509Certificate2 certificate;
            using (RSA rsa = RSA.Create(2048))
            {
                CertificateRequest request = new CertificateRequest("CN=localhost", rsa, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);
                using (X509Certificate2 created = request.CreateSelfSigned(DateTimeOffset.Now.AddDays(-1), DateTimeOffset.Now.AddDays(1)))
                {
                    certificate = X509CertificateLoader.LoadPkcs12(created.Export(X509ContentType.Pfx), null);
                }
            }
            // SmtpClient honours this callback: it trusts this server's certificate alone.
#pragma warning disable SYSLIB0014
            ServicePointManager.ServerCertificateValidationCallback = (sender, presented, chain, errors) => presented.GetCertHashString() == certificate.GetCertHashString();
#pragma warning restore SYSLIB0014
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            Port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            ISmtpServerOptions options = new SmtpServerOptionsBuilder()
                .ServerName("localhost")
                .Endpoint(builder => builder.Endpoint(new IPEndPoint(IPAddress.Loopback, Port)).Certificate(certificate).AuthenticationRequired())
                .Build();
            SmtpServer.ComponentModel.ServiceProvider services = new SmtpServer.ComponentModel.ServiceProvider();
            services.Add(new Store(this));
            services.Add(new DelegatingUserAuthenticator((user, password) => Login(user, password)));
            _server = new SmtpServer.SmtpServer(options, services);
            _server.StartAsync(CancellationToken.None);
        }

        /// <summary>
        /// Gets the port the server listens on.
        /// </summary>
        public int Port { get; }

        /// <summary>
        /// Gets the user name of the last accepted login.
        /// </summary>
        public string LoggedInUser { get; private set; }

        /// <summary>
        /// Gets the raw text of each message received.
        /// </summary>
        public List<string> Messages { get; } = new List<string>();

        /// <summary>
        /// Gets the envelope recipients of each message received.
        /// </summary>
        public List<List<string>> Recipients { get; } = new List<List<string>>();

        /// <summary>
        /// Stops the server.
        /// </summary>
        public void Dispose()
        {
            _server.Shutdown();
            _server.ShutdownTask.Wait();
        }

        /// <summary>
        /// Accepts the one user name and password.
        /// </summary>
        private bool Login(string user, string password)
        {
            if (user != UserName || password != Password)
            {
                return false;
            }
            LoggedInUser = user;
            return true;
        }

        /// <summary>
        /// Keeps each message's raw text and envelope recipients on the server that it belongs to;
        /// a class apart, since the session disposes of a store that is disposable.
        /// </summary>
        private class Store : MessageStore
        {
            private readonly TestSmtpServer _owner;

            /// <summary>
            /// Initializes a new instance of the <see cref="Store"/> class.
            /// </summary>
            public Store(TestSmtpServer owner)
            {
                _owner = owner;
            }

            /// <summary>
            /// Keeps the message's raw text and its envelope recipients.
            /// </summary>
            public override Task<SmtpResponse> SaveAsync(ISessionContext context, IMessageTransaction transaction, ReadOnlySequence<byte> buffer, CancellationToken cancellationToken)
            {
                _owner.Messages.Add(Encoding.UTF8.GetString(buffer.ToArray()));
                _owner.Recipients.Add(transaction.To.Select(mailbox => mailbox.AsAddress()).ToList());
                return Task.FromResult(SmtpResponse.Ok);
            }
        }
    }
}
