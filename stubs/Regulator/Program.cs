// Stand-in for the Regulator's repository service, for this project's tests and runs: a SOAP
// endpoint on the loopback (SOAP 1.2 with WS-Addressing and a WS-Security user name over https
// for the secure client, SOAP 1.1 over http or https for the plain one) serving the jobs of a
// folder and recording the statuses reported back.
namespace Evmeria.Orpheus.Stubs.Regulator
{
    using System;
    using System.IO;
    using System.Net;
    using System.Security.Cryptography;
    using System.Security.Cryptography.X509Certificates;
    using System.Threading.Tasks;
    using Evmeria.Orpheus.Regulator.ServiceReference;
    using Microsoft.AspNetCore.Builder;
    using Microsoft.AspNetCore.Hosting;
    using Microsoft.Extensions.Hosting;
    using Microsoft.Extensions.Logging;

    /// <summary>
    /// Starts the stand-in: arguments jobs folder, https port, http port, certificate PEM file,
    /// and optionally a user name and password to accept instead of the client library's own.
    /// </summary>
    internal static class Program
    {
        /// <summary>
        /// Makes the certificate, listens on both ports, prints a ready line and serves until stopped.
        /// </summary>
        private static async Task<int> Main(string[] args)
        {
            if (args.Length != 4 && args.Length != 6)
            {
                Console.Error.WriteLine("usage: RegulatorStandIn <jobs folder> <https port> <http port> <certificate pem file> [<user name> <password>]");
                return 2;
            }

            int httpsPort = int.Parse(args[1]);
            int httpPort = int.Parse(args[2]);
            JobStore store = new JobStore(args[0]);
            SoapEndpoint endpoint = args.Length == 6
                ? new SoapEndpoint(store, args[4], args[5])
                : new SoapEndpoint(store, ClientCredentials.UserName, ClientCredentials.Password);

            X509Certificate2 certificate = Program.CreateCertificate();
            File.WriteAllText(args[3], certificate.ExportCertificatePem() + Environment.NewLine);

            WebApplicationBuilder builder = WebApplication.CreateBuilder(new WebApplicationOptions { ContentRootPath = AppContext.BaseDirectory });
            builder.Logging.SetMinimumLevel(LogLevel.Warning);
            builder.WebHost.ConfigureKestrel(options =>
            {
                options.Listen(IPAddress.Loopback, httpsPort, listen => listen.UseHttps(certificate));
                options.Listen(IPAddress.Loopback, httpPort);
            });
            WebApplication app = builder.Build();
            app.Run(endpoint.HandleAsync);

            await app.StartAsync();
            Console.WriteLine(string.Format("Regulator stand-in ready: https://localhost:{0}/ (secure), http://localhost:{1}/ (plain), jobs in {2}", httpsPort, httpPort, Path.GetFullPath(args[0])));
            await app.WaitForShutdownAsync();
            return 0;
        }

        /// <summary>
        /// A self-signed certificate for localhost (subject alternative name DNS=localhost) for the https port.
        /// </summary>
        private static X509Certificate2 CreateCertificate()
        {
            using (RSA key = RSA.Create(2048))
            {
                CertificateRequest request = new CertificateRequest("CN=localhost", key, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);
                SubjectAlternativeNameBuilder names = new SubjectAlternativeNameBuilder();
                names.AddDnsName("localhost");
                request.CertificateExtensions.Add(names.Build());
                request.CertificateExtensions.Add(new X509KeyUsageExtension(X509KeyUsageFlags.DigitalSignature | X509KeyUsageFlags.KeyEncipherment, false));
                request.CertificateExtensions.Add(new X509EnhancedKeyUsageExtension(new OidCollection { new Oid("1.3.6.1.5.5.7.3.1") }, false));
                return request.CreateSelfSigned(DateTimeOffset.UtcNow.AddDays(-1), DateTimeOffset.UtcNow.AddYears(1));
            }
        }

        /// <summary>
        /// The user name and password the client library sends, read from its base class.
        /// </summary>
        private sealed class ClientCredentials : RepositoryBase
        {
            public const string UserName = username;

            public const string Password = password;
        }
    }
}
