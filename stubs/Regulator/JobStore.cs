namespace Evmeria.Orpheus.Stubs.Regulator
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Security.Cryptography;
    using System.Text;
    using Evmeria.Orpheus.Regulator.ServiceReference.RepositoryService;

    /// <summary>
    /// The jobs of a folder, <c>&lt;jobs&gt;/&lt;code&gt;/*.zip</c>, one job a zip, and the status file
    /// <c>&lt;jobs&gt;/status.txt</c> with a line for each status reported.
    /// </summary>
    internal sealed class JobStore
    {
        private readonly string folder;
        private readonly string statusFile;
        private readonly HashSet<int> installed = new HashSet<int>();
        private readonly object gate = new object();

        /// <summary>
        /// Opens the store of a folder and reads back which jobs were reported installed.
        /// </summary>
        public JobStore(string folder)
        {
            this.folder = Path.GetFullPath(folder);
            this.statusFile = Path.Combine(this.folder, "status.txt");
            Directory.CreateDirectory(this.folder);
            if (File.Exists(this.statusFile))
            {
                foreach (string[] fields in File.ReadAllLines(this.statusFile).Select(l => l.Split('\t')))
                {
                    if (fields.Length == 3 && fields[1] == nameof(StatusType.Installed))
                    {
                        this.installed.Add(int.Parse(fields[0], CultureInfo.InvariantCulture));
                    }
                }
            }
        }

        /// <summary>
        /// The jobs of a practice or organisation code not yet reported installed, in ordinal order of file name.
        /// </summary>
        public JobData[] Jobs(string code)
        {
            if (string.IsNullOrWhiteSpace(code) || code != Path.GetFileName(code) || code == "..")
            {
                throw new SoapFault(null, string.Format("'{0}' is not a practice or organisation code.", code));
            }

            string codeFolder = Path.Combine(this.folder, code);
            if (!Directory.Exists(codeFolder))
            {
                return new JobData[0];
            }

            List<JobData> jobs = new List<JobData>();
            foreach (string file in Directory.GetFiles(codeFolder, "*.zip").OrderBy(f => Path.GetFileName(f), StringComparer.Ordinal))
            {
                string name = Path.GetFileNameWithoutExtension(file);
                int id = JobStore.JobId(code, name);
                lock (this.gate)
                {
                    if (this.installed.Contains(id))
                    {
                        continue;
                    }
                }
                jobs.Add(new JobData { JobID = id, JobComponentGUID = name, JobComponent = File.ReadAllBytes(file), PraticeCode = code });
            }
            return jobs.ToArray();
        }

        /// <summary>
        /// Records a job's status: printed, and appended as a line to the status file.
        /// </summary>
        public void Update(JobData job)
        {
            string line = string.Format(CultureInfo.InvariantCulture, "{0}\t{1}\t{2}", job.JobID, job.Status, job.LogItemID);
            lock (this.gate)
            {
                File.AppendAllText(this.statusFile, line + "\n");
                if (job.Status == StatusType.Installed)
                {
                    this.installed.Add(job.JobID);
                }
            }
            Console.WriteLine(string.Format("status {0} ({1}): {2}", job.JobID, job.PraticeCode, line.Replace('\t', ' ')));
        }

        /// <summary>
        /// A job's ID, the same for a code and file name at every start: a positive number from a hash of the two.
        /// </summary>
        private static int JobId(string code, string name)
        {
            byte[] hash = SHA256.HashData(Encoding.UTF8.GetBytes(string.Format("{0}/{1}", code, name)));
            return (int)(BitConverter.ToUInt32(hash, 0) % int.MaxValue) + 1;
        }
    }
}
