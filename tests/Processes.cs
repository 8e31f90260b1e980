using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using System.Xml.Linq;

namespace Evmeria.Orpheus.Tests
{
    /// <summary>
    /// Starts the built programs of the solution (the stand-ins, the controller, the example) as processes.
    /// </summary>
    internal static class Processes
    {
        /// <summary>
        /// The folder of the solution.
        /// </summary>
        public static readonly string Root = FindRoot();

        private static string FindRoot()
        {
            DirectoryInfo dir = new DirectoryInfo(AppContext.BaseDirectory);
            while (!File.Exists(Path.Combine(dir.FullName, "Evmeria.Orpheus.slnx")))
            {
                dir = dir.Parent;
            }
            return dir.FullName;
        }

        /// <summary>
        /// The build output folder of a project of the solution, in the configuration the tests were built in.
        /// </summary>
        public static string OutputOf(string projectFolder)
        {
            string configuration = new DirectoryInfo(AppContext.BaseDirectory).Parent.Name;
            return Path.Combine(Root, projectFolder, "bin", configuration, "net10.0");
        }

        /// <summary>
        /// A TCP port on the loopback that nothing listens on now.
        /// </summary>
        public static int FreePort()
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        /// <summary>
        /// A new empty temporary folder.
        /// </summary>
        public static string NewFolder()
        {
            string folder = Path.Combine(Path.GetTempPath(), "orpheus-tests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            return folder;
        }

        /// <summary>
        /// Copies a project's build output into a new folder and writes the app settings into its .dll.config.
        /// </summary>
        public static string Deploy(string projectFolder, string assemblyName, IDictionary<string, string> appSettings)
        {
            string source = OutputOf(projectFolder);
            string target = NewFolder();
            foreach (string file in Directory.GetFiles(source, "*", SearchOption.AllDirectories))
            {
                string copy = Path.Combine(target, Path.GetRelativePath(source, file));
                Directory.CreateDirectory(Path.GetDirectoryName(copy));
                File.Copy(file, copy);
            }

            new XDocument(new XElement("configuration", new XElement("appSettings",
                appSettings.Select(e => new XElement("add", new XAttribute("key", e.Key), new XAttribute("value", e.Value))))))
                .Save(Path.Combine(target, assemblyName + ".dll.config"));
            return target;
        }

        /// <summary>
        /// Runs a program to its end and returns what it wrote to standard output and error.
        /// </summary>
        public static string Run(string folder, string assemblyName, IDictionary<string, string> environment, params string[] args)
        {
            using (Process process = Start(folder, assemblyName, environment, args))
            {
                string output = process.StandardOutput.ReadToEnd() + process.StandardError.ReadToEnd();
                if (!process.WaitForExit(120000))
                {
                    process.Kill(true);
                    throw new TimeoutException(output);
                }
                return output;
            }
        }

        /// <summary>
        /// Starts a program with its folder as working directory, standard output and error redirected.
        /// </summary>
        public static Process Start(string folder, string assemblyName, IDictionary<string, string> environment, params string[] args)
        {
            ProcessStartInfo info = new ProcessStartInfo("dotnet") { WorkingDirectory = folder, RedirectStandardOutput = true, RedirectStandardError = true };
            info.ArgumentList.Add(Path.Combine(folder, assemblyName + ".dll"));
            foreach (string arg in args)
            {
                info.ArgumentList.Add(arg);
            }
            foreach (KeyValuePair<string, string> variable in environment ?? new Dictionary<string, string>())
            {
                info.Environment[variable.Key] = variable.Value;
            }
            return Process.Start(info);
        }
    }

    /// <summary>
    /// A stand-in started from its build output, running until disposed; it is ready once it has written a line holding "ready".
    /// </summary>
    internal sealed class StandIn : IDisposable
    {
        private readonly Process process;
        private readonly StringBuilder output = new StringBuilder();

        public StandIn(string projectFolder, string assemblyName, params string[] args)
        {
            TaskCompletionSource<bool> ready = new TaskCompletionSource<bool>();
            this.process = Processes.Start(Processes.OutputOf(projectFolder), assemblyName, null, args);
            this.process.ErrorDataReceived += (s, e) => { lock (this.output) { this.output.AppendLine(e.Data); } };
            this.process.OutputDataReceived += (s, e) =>
            {
                lock (this.output)
                {
                    this.output.AppendLine(e.Data);
                }
                if (e.Data == null || e.Data.Contains("ready"))
                {
                    ready.TrySetResult(e.Data != null);
                }
            };
            this.process.BeginErrorReadLine();
            this.process.BeginOutputReadLine();

            if (!ready.Task.Wait(60000) || !ready.Task.Result)
            {
                this.Dispose();
                throw new InvalidOperationException(string.Format("{0} did not start: {1}", assemblyName, this.Output));
            }
        }

        public string Output
        {
            get { lock (this.output) { return this.output.ToString(); } }
        }

        public void Dispose()
        {
            this.process.Kill(true);
            this.process.WaitForExit();
            this.process.Dispose();
        }
    }
}
