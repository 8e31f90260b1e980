/*
 * Pulls deployment jobs for one practice from the repository service, installs each job's archive
 * and reports each job's status back. The constructor reads the practice code and download folder
 * from the source configuration and the recycle folder from app settings, then builds one Common
 * that every job shares. StartController calls GetNewJobs, which saves each job's bytes as a zip
 * and marks the job Downloaded. It installs the archive through ProcessManifest when it holds
 * job.manifest, or through UnPack and ProcessDownloadedJobs otherwise, then marks the job
 * Installed or Error. A failure in one job is recorded against that job, and the loop moves on.
 */
using Evmeria.Orpheus.Regulator.ServiceReference;
using Evmeria.Orpheus.Regulator.ServiceReference.RepositoryService;
using Evmeria.Orpheus.Service.Control;
using Evmeria.Orpheus.Service.CommonData;
using Evmeria.Orpheus.Service.Logging;
using System;
using System.Collections.Generic;
using System.Configuration;
using Microsoft.Data.SqlClient;
using System.IO;
using System.IO.Compression; //add reference System.IO.Compression.FileSystem
using System.Linq;
using System.Threading;

namespace Evmeria.Orpheus.Regulator.SourceManager.Controller
{
    class SourceManagerController : Evmeria.Orpheus.Service.Control.Controller
    {
        /// <summary>
        /// Defaults used until configuration replaces them; both end with a separator because file
        /// paths are built from them by plain concatenation.
        /// </summary>
        private string downloadLocation = @"C:\Program Files (x86)\Selvoto\EDT\SourceManDownload\";
        private string regulatorRecycleBin = @"C:\Program Files (x86)\Selvoto\EDT\_TEMP\";

        /// <summary>
        /// The running application's folder without a trailing separator; files from archives with
        /// no manifest are placed here.
        /// </summary>
        string loc;
        string practiceCode;

        /// <summary>
        /// Shared by all jobs, so its AssemblyList is cleared at the start of every UnPack.
        /// </summary>
        Common Common;

        internal string DownloadLocation
        {
            get => downloadLocation;
            set
            {
                // Example: "D:\Downloads" becomes "D:\Downloads\" so GetNewJobs can append the
                // file name directly; a value that already ends with the separator is kept as is.
                if (!value.EndsWith(Path.DirectorySeparatorChar.ToString()))
                {
                    downloadLocation = string.Format("{0}{1}", value, Path.DirectorySeparatorChar);
                }
                else
                {
                    downloadLocation = value;
                }
            }
        }

        internal string RegulatorRecycleBin
        {
            get => this.regulatorRecycleBin;
            set
            {
                // A null or blank value, such as a missing RegulatorRecycleBin app setting, is
                // ignored, and the previous folder stays.
                if (!string.IsNullOrWhiteSpace(value))
                {
                    if (!value.EndsWith(Path.DirectorySeparatorChar.ToString()))
                    {
                        regulatorRecycleBin = string.Format("{0}{1}", value, Path.DirectorySeparatorChar);
                    }
                    else
                    {
                        regulatorRecycleBin = value;
                    }
                }
            }
        }

        public SourceManagerController(string name, int controlSourceID)
            : base(name, controlSourceID)
        {
            try
            {
                // Runs first so a configured download folder replaces the default before the
                // folder is created below.
                GetConfiguration();

                LogWriter.LogInfomationMsg(AppDomain.CurrentDomain.BaseDirectory, this.ToString());
                // BaseDirectory ends with a separator, so GetDirectoryName returns the folder
                // itself: "C:\App\" gives "C:\App".
                loc = Path.GetDirectoryName(AppDomain.CurrentDomain.BaseDirectory);

                if (!Directory.Exists(DownloadLocation))
                {
                    Directory.CreateDirectory(DownloadLocation);
                }

                this.RegulatorRecycleBin = ConfigurationManager.AppSettings["RegulatorRecycleBin"];
                if (!Directory.Exists(this.RegulatorRecycleBin))
                {
                    Directory.CreateDirectory(this.RegulatorRecycleBin);
                }

                this.Common = new Common(this.RegulatorRecycleBin, Name);
            }
            catch (Exception ex)
            {
                // A failure is only logged; fields set before it keep their values, the rest keep
                // their defaults, and Common may be left unset.
                LogWriter.Log(ex.ToString(), Name, EventLogEntryType.Error);
            }
        }

        /// <summary>
        /// Primary Job of this controller.  Download Scripts / dll from Regulator, check the version of the dll download
        /// and upgrade the target file is the downloaded file is a newer version.(Can cope with previous behaviour, overwrite reagrdless everytime,
        /// by setting the version number to 00.00.0000.000 so all job files have no version thus are automatically downloaded straight over the target)
        /// Finally execture any SQL files that might have be included in the job then run the job.
        /// </summary>
        public override void StartController()
        {
           try
            {
                GetNewJobs();
            }
            catch (Exception ex)
            {
                LogWriter.Log(ex.ToString(), Name, EventLogEntryType.Error);
            }
        }

        internal void GetNewJobs()
        {
            //Service proxy to Regulator get new source versions
            IRepositoryService client = new Repository().CreateClient();
            //Service call to get available jobs for this practice.
            LogWriter.LogInfomationMsg(string.Format("About GetJobs for Practice: {0}", this.practiceCode), Name);
            // practiceCode comes from GetConfiguration or the DatabaseName app setting; Trim on
            // null throws, and that exception reaches StartController's handler before any job is
            // processed.
            JobData[] jobArray = client.GetJob(this.practiceCode.Trim());
            LogWriter.LogInfomationMsg(string.Format("{0} jobs to process", jobArray.Length), Name);

            int i = 0;
            string fullFileName = "";
            foreach (JobData job in jobArray)
            {
                i++;
                LogWriter.LogInfomationMsg(string.Format("Processing jobs {0} of {1}", i, jobArray.Length), Name);
                // Set before any UpdateStatus call so that every status report carries the
                // Deployment type.
                job.JobType = JobType.Deployment;

                try
                {
                    string extension = "zip";

                    //Append 'zip' extension if there is none.
                    if (!Path.HasExtension(job.JobComponentGUID))
                    {
                        // Example: a component name "abc" becomes "abc.zip", while "abc.bin" is
                        // kept, because only the presence of an extension is checked.
                        job.JobComponentGUID = string.Format("{0}.{1}", job.JobComponentGUID, extension);
                    }

                    //Make sure the environment variable ends with a directory separator, DownloadLocation ensures that!
                    fullFileName = string.Format("{0}{1}", this.DownloadLocation, job.JobComponentGUID);

                    LogWriter.LogInfomationMsg(string.Format("{2} : Saving '{1}' to '{0}'", fullFileName, job.JobComponentGUID, i), Name);

                    File.WriteAllBytes(string.Format("{0}{1}", DownloadLocation, job.JobComponentGUID), job.JobComponent);

                    //Save memory, release the binary data as we are finished with it.
                    job.JobComponent = null;

                    LogWriter.LogInfomationMsg(string.Format("{1} : {0}, downloaded successfully", fullFileName, i), Name);

                    //Update source provenance
                    job.Status = StatusType.Downloaded;
                    // Downloaded is reported before installation starts, so a later failure
                    // changes the job from Downloaded to Error.
                    client.UpdateStatus(job);

                    bool hasManifest;
                    // A short read decides the route; the archive is opened again below for
                    // ProcessManifest and stays open until the finally block disposes it.
                    using (ZipArchive manifestCheck = ZipFile.OpenRead(fullFileName))
                    {
                        hasManifest = (from entry in manifestCheck.Entries where entry.Name.ToLower() == "job.manifest" select entry).Any();
                    }

                    if (hasManifest)
                    {
                        // Each manifest job gets its own GUID-named temporary folder under the
                        // download folder, and the finally block deletes it even when processing
                        // throws.
                        ProcessManifest pm = new ProcessManifest(Name)
                        {
                            ZipFile = ZipFile.OpenRead(fullFileName),
                            TempDownloadLocation = Path.Combine(this.downloadLocation, Guid.NewGuid().ToString()),
                            DefaultTargetDirectory = loc,
                            RegulatorRecycleBin = this.regulatorRecycleBin,
                            JobCount = i
                        };

                        try
                        {
                            pm.Process();
                        }
                        finally
                        {
                            pm.ZipFile.Dispose();
                            if (Directory.Exists(pm.TempDownloadLocation))
                            {
                                Directory.Delete(pm.TempDownloadLocation, true);
                            }
                        }
                    }
                    else
                    {
                        ProcessDownloadedJobs(fullFileName, i);
                    }

                    LogWriter.LogInfomationMsg(string.Format("{1} : {0}, Installed successfully", fullFileName, i), Name);

                    job.Status = StatusType.Installed;
                    client.UpdateStatus(job);
                }
                catch (Exception ex)
                {
                    int? logItemId = null;
                    // logItemId is passed by ref and then stored on the job as LogItemID alongside
                    // the Error status.
                    LogWriter.Log(string.Format("{1} : {0}, Failed to install. \r\nError: {2}", fullFileName, i, ex.ToString()), Name, EventLogEntryType.Error, ref logItemId);

                    job.Status = StatusType.Error;
                    job.LogItemID = logItemId;
                    client.UpdateStatus(job);
                }
            }
        }

        private void ProcessDownloadedJobs(string pathToZip, int jobCount)
        {
            LogWriter.LogInfomationMsg(string.Format("{1} : Processing downloaded job '{0}'", pathToZip, jobCount), Name);

           foreach (string fileName in UnPack(pathToZip, jobCount))
            {
                //if it is a sql file then execute it
                if (fileName.ToUpper().EndsWith(".SQL"))
                {
                    LogWriter.Log(string.Format("{1} : Found SQL Script '{0}' to execute.", fileName, jobCount), Name, EventLogEntryType.SuccessAudit);

                    Console.WriteLine(fileName);
                    // The path starts from loc because UnPack moves files there; if the script
                    // throws, it is not deleted, and the exception fails the whole job before the
                    // zip is tidied up.
                    string scriptPath = string.Format(@"{0}/{1}", loc, fileName);
                    this.Common.ExecuteSql(scriptPath);

                    File.Delete(scriptPath);

                    LogWriter.Log(string.Format("{1} : SQL Script '{0}' executed, successfully.", fileName, jobCount), Name, EventLogEntryType.SuccessAudit);
                }
            }

            LogWriter.Log(string.Format("{0} : Processed job successfully.", jobCount), Name, EventLogEntryType.SuccessAudit);

            TidyUpFile(pathToZip, jobCount);
        }

        private void TidyUpFile(string pathToZip, int jobCount)
        {
            //clean up
            LogWriter.Log(string.Format("{1} : Tidying up... Deleting file '{0}'", pathToZip, jobCount), Name, EventLogEntryType.SuccessAudit);

            int attempt = 0;
            bool deleted = false;

            // Up to three attempts, sleeping 1, 2 and then 3 seconds before each one, so even a
            // first-time success waits one second and a total failure takes about six; the outcome
            // is only logged, never thrown.
            while (attempt < 3 && !deleted)
            {
                try
                {
                    attempt++;

                    Thread.Sleep(attempt * 1000);
                    File.Delete(pathToZip);

                    deleted = true;

                    LogWriter.Log(string.Format("{1} : Tidying up... Deletion file '{0}' complete", pathToZip, jobCount), Name, EventLogEntryType.SuccessAudit);
                }
                catch (Exception)
                {
                    LogWriter.Log(string.Format("{1} : Tidying up... Deletion of file '{0}' attempt {2} failed.", pathToZip, jobCount, attempt), Name, EventLogEntryType.Warning);
                }
            }

            if (!deleted)
            {
                LogWriter.Log(string.Format("{1} : Tidying up... Failed to delete file '{0}'!", pathToZip, jobCount), Name, EventLogEntryType.Error);
            }
        }

        private List<string> UnPack(string pathToZip, int jobCount)
        {
            // A new GUID-named folder for each call keeps the extractions of different jobs apart.
            string tempUnzip = Path.Combine(this.downloadLocation, Guid.NewGuid().ToString());
            // The shared Common still holds the previous job's names until they are cleared here.
            this.Common.AssemblyList.Clear();

            try
            {
                //if the extraction folder does not exist, create it
                if (!Directory.Exists(tempUnzip))
                {
                    Directory.CreateDirectory(tempUnzip);
                }

                LogWriter.LogInfomationMsg(string.Format("{1} : Unpacking Zip package '{0}'", pathToZip, jobCount), Name);

                using (ZipArchive archive = ZipFile.OpenRead(pathToZip))
                {
                    foreach (var entry in archive.Entries)
                    {
                        //A folder entry has no name and nothing to extract
                        if (entry.Name.Length == 0)
                        {
                            continue;
                        }

                        // Only the entry's file name is used, so every file lands directly in loc
                        // whatever folder it had in the archive.
                        FileInfo fiTemp = new FileInfo(Path.Combine(tempUnzip, entry.Name));
                        FileInfo fiTarget = new FileInfo(Path.Combine(loc, entry.Name));
                        LogWriter.Log(string.Format("{1} : Unpacking file '{0}' to Temporary location '{2}'", fiTemp.Name, jobCount, fiTemp.DirectoryName), Name, EventLogEntryType.Information);
                        entry.ExtractToFile(fiTemp.FullName, true);

                        this.Common.MoveFileToTargetDirectory(jobCount, entry, fiTemp, fiTarget);
                    }

                    archive.Dispose();
                }
            }
            finally
            {
                // Runs even when an extraction or a move throws, removing what is left in the
                // temporary folder before the exception goes on to GetNewJobs.
                if (Directory.Exists(tempUnzip))
                {
                    Directory.Delete(tempUnzip, true);
                }
            }

            // Returns Common's own list, not a copy, so it is only valid until the next UnPack
            // clears it.
            return this.Common.AssemblyList;
        }

        private void GetConfiguration()
        {
            // sourceIdentifier is inherited from the Controller base class and selects this
            // source's configuration rows.
            LogWriter.LogInfomationMsg(string.Format("Getting configuration details:\r\nShredderController: {0} \r\nSourceID: {1}", Name, sourceIdentifier.ToString()), Name);

            using (SqlDataReader sqlData = new CommonAccess().GetSourceConfiguration(sourceIdentifier))
            {
                while (sqlData.Read())
                {
                    // Setting names are matched case-insensitively, other names are ignored, and
                    // when a name is repeated the last row wins.
                    switch (sqlData.GetString(sqlData.GetOrdinal("Name")).ToUpper())
                    {
                        case "DATABASENAME":
                            practiceCode = sqlData.GetString(sqlData.GetOrdinal("Value"));
                            break;

                        case "DOWNLOADLOCATION":
                            this.DownloadLocation = sqlData.GetString(sqlData.GetOrdinal("Value"));
                            break;
                    }
                }
            }

            // The DatabaseName app setting is used only when no DATABASENAME row supplied a
            // non-blank value.
            if (string.IsNullOrWhiteSpace(practiceCode))
            {
                practiceCode = ConfigurationManager.AppSettings["DatabaseName"];
            }
        }
    }
}
