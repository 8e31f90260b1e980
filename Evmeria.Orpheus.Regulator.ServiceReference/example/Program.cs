namespace Evmeria.Orpheus.Regulator.ServiceReference.Example
{
    using System;
    using System.ServiceModel;
    using Evmeria.Orpheus.Regulator.ServiceReference.RepositoryService;

    /// <summary>
    /// Lists a practice's or organisation's jobs on the repository service and reports each back as
    /// downloaded, through a client of the library built for the RepositoryServiceUrl app setting.
    /// </summary>
    internal static class Program
    {
        /// <summary>
        /// Arguments: <c>repository|central</c>, the practice or organisation code, and <c>plain</c> for the plain client.
        /// </summary>
        private static int Main(string[] args)
        {
            if (args.Length < 2 || args.Length > 3 || (args[0] != "repository" && args[0] != "central") || (args.Length == 3 && args[2] != "plain"))
            {
                Console.Error.WriteLine("usage: Evmeria.Orpheus.Regulator.ServiceReference.Example <repository|central> <code> [plain]");
                return 2;
            }

            bool plain = args.Length == 3;
            string code = args[1];
            try
            {
                if (args[0] == "repository")
                {
                    RepositoryServiceClient client = plain ? new Repository().CreateClient(false) : new Repository().CreateClient();
                    Program.Report(client.GetJob(code), client.UpdateStatus);
                    client.Close();
                }
                else
                {
                    RepositoryServiceCentralClient client = plain ? new RepositoryCentral().CreateClient(false) : new RepositoryCentral().CreateClient();
                    Program.Report(client.GetCentralJobs(code), client.UpdateCentralStatus);
                    client.Close();
                }
                return 0;
            }
            catch (CommunicationException e)
            {
                Console.Error.WriteLine(string.Format("{0}: {1}", e.GetType().Name, e.Message));
                return 1;
            }
        }

        /// <summary>
        /// Writes a line for each job (ID, name, size in bytes) and reports it back as downloaded.
        /// </summary>
        private static void Report(JobData[] jobs, Action<JobData> update)
        {
            Console.WriteLine(string.Format("{0} job(s)", jobs.Length));
            foreach (JobData job in jobs)
            {
                Console.WriteLine(string.Format("{0}\t{1}\t{2} bytes", job.JobID, job.JobComponentGUID, job.JobComponent.Length));
                job.Status = StatusType.Downloaded;
                update(job);
            }
        }
    }
}
