using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Text.RegularExpressions;
using Xunit;

namespace Evmeria.Orpheus.Tests
{
    /// <summary>
    /// The client library's clients, secure, plain and central, run through its example against the Regulator stand-in.
    /// </summary>
    public sealed class RepositoryClientTests : IClassFixture<RepositoryClientTests.Regulator>
    {
        private const string ExampleFolder = "Evmeria.Orpheus.Regulator.ServiceReference/example";
        private const string ExampleAssembly = "Evmeria.Orpheus.Regulator.ServiceReference.Example";

        private readonly Regulator regulator;

        public RepositoryClientTests(Regulator regulator)
        {
            this.regulator = regulator;
        }

        /// <summary>
        /// The secure client (CreateClient()) gets the practice's job over https with the user name and password, and reports it downloaded.
        /// </summary>
        [Fact]
        public void SecureClientListsAndReportsJobs()
        {
            long size = this.regulator.AddJob("P-SECURE", "job-secure");

            string output = RepositoryClientTests.RunExample(this.regulator.SecureUrl, this.regulator.CertificateFile, "repository", "P-SECURE");

            this.AssertListedAndReported(output, "job-secure", size);
        }

        /// <summary>
        /// The plain client (CreateClient(false)) gets the practice's job over http, and over https too, and reports it downloaded.
        /// </summary>
        [Fact]
        public void PlainClientListsAndReportsJobs()
        {
            long size = this.regulator.AddJob("P-PLAIN", "job-plain");

            string output = RepositoryClientTests.RunExample(this.regulator.PlainUrl, this.regulator.CertificateFile, "repository", "P-PLAIN", "plain");

            this.AssertListedAndReported(output, "job-plain", size);

            size = this.regulator.AddJob("P-PLAIN-HTTPS", "job-plain-https");

            output = RepositoryClientTests.RunExample(this.regulator.SecureUrl, this.regulator.CertificateFile, "repository", "P-PLAIN-HTTPS", "plain");

            this.AssertListedAndReported(output, "job-plain-https", size);
        }

        /// <summary>
        /// The central client gets the organisation's job with GetCentralJobs and reports it with UpdateCentralStatus.
        /// </summary>
        [Fact]
        public void CentralClientListsAndReportsJobs()
        {
            long size = this.regulator.AddJob("ORG-CENTRAL", "job-central");

            string output = RepositoryClientTests.RunExample(this.regulator.SecureUrl, this.regulator.CertificateFile, "central", "ORG-CENTRAL");

            this.AssertListedAndReported(output, "job-central", size);
        }

        /// <summary>
        /// Runs the example with RepositoryServiceUrl set to an address and the stand-in's certificate trusted.
        /// </summary>
        private static string RunExample(string url, string certificate, params string[] args)
        {
            string folder = Processes.Deploy(RepositoryClientTests.ExampleFolder, RepositoryClientTests.ExampleAssembly, new Dictionary<string, string> { { "RepositoryServiceUrl", url } });
            return Processes.Run(folder, RepositoryClientTests.ExampleAssembly, new Dictionary<string, string> { { "SSL_CERT_FILE", certificate } }, args);
        }

        /// <summary>
        /// Asserts the example listed the job with its size, and the stand-in recorded its ID as downloaded.
        /// </summary>
        private void AssertListedAndReported(string output, string name, long size)
        {
            Match listed = Regex.Match(output, string.Format(@"^(\d+)\t{0}\t{1} bytes\r?$", Regex.Escape(name), size), RegexOptions.Multiline);
            Assert.True(listed.Success, output);
            string expected = string.Format("{0}\tDownloaded\t", listed.Groups[1].Value);
            Assert.Contains(expected, File.ReadAllLines(Path.Combine(this.regulator.Jobs, "status.txt")));
        }

        /// <summary>
        /// A zip with one small file.
        /// </summary>
        private static byte[] Zip(string name)
        {
            using (MemoryStream buffer = new MemoryStream())
            {
                using (ZipArchive archive = new ZipArchive(buffer, ZipArchiveMode.Create, true))
                using (StreamWriter writer = new StreamWriter(archive.CreateEntry(name + ".txt").Open()))
                {
                    writer.Write(string.Format("contents of {0}", name));
                }
                return buffer.ToArray();
            }
        }

        /// <summary>
        /// One Regulator stand-in for the class, on free ports, with its jobs folder and certificate file.
        /// </summary>
        public sealed class Regulator : IDisposable
        {
            private readonly StandIn standIn;
            private readonly int httpsPort = Processes.FreePort();
            private readonly int httpPort = Processes.FreePort();

            public Regulator()
            {
                this.Jobs = Processes.NewFolder();
                this.CertificateFile = Path.Combine(Processes.NewFolder(), "regulator.pem");
                this.standIn = new StandIn("stubs/Regulator", "RegulatorStandIn", this.Jobs, this.httpsPort.ToString(), this.httpPort.ToString(), this.CertificateFile);
            }

            public string Jobs { get; }

            public string CertificateFile { get; }

            public string SecureUrl => string.Format("https://localhost:{0}/Repository.svc", this.httpsPort);

            public string PlainUrl => string.Format("http://localhost:{0}/Repository.svc", this.httpPort);

            /// <summary>
            /// Puts a job's zip into the folder of a code and returns its size.
            /// </summary>
            public long AddJob(string code, string name)
            {
                byte[] zip = RepositoryClientTests.Zip(name);
                Directory.CreateDirectory(Path.Combine(this.Jobs, code));
                File.WriteAllBytes(Path.Combine(this.Jobs, code, name + ".zip"), zip);
                return zip.Length;
            }

            /// <summary>
            /// Stops the stand-in.
            /// </summary>
            public void Dispose()
            {
                this.standIn.Dispose();
            }
        }
    }
}
