/*
 * Places files extracted from a deployment archive into their target folders after a version
 * check, and runs deployed executables and SQL scripts. MoveFileToTargetDirectory compares the
 * extracted file's version with any existing file through CompareVersions. It clears the existing
 * file by deleting it, or by moving it into the recycle folder, then moves the extracted file in
 * and records its name in AssemblyList. AssemblyList persists across calls on one instance, so a
 * caller that reuses an instance clears it before each archive and reads it afterwards to learn
 * which files were actually placed.
 */
using Evmeria.Orpheus.Service.Logging;
using Microsoft.SqlServer.Management.Common;
using Microsoft.SqlServer.Management.Smo;
using System;
using System.Collections.Generic;
using System.Configuration;
using Microsoft.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Linq;
using EventLogEntryType = Evmeria.Orpheus.Service.Logging.EventLogEntryType;

namespace Evmeria.Orpheus.Regulator.SourceManager.Controller
{
    internal class Common
    {
        /// <summary>
        /// Names of the entries that MoveFileToTargetDirectory placed, in placement order; a file
        /// held back by the version check is never added.
        /// </summary>
        public List<string> AssemblyList { get; internal set; }
        private string _SourceName;
        /// <summary>
        /// Folder that receives an existing file which could not be deleted; the two-argument
        /// constructor replaces this value.
        /// </summary>
        private string _RegulatorRecycleBin = @"C:\ProgramFiles (x86)\SelvoTo\EDT\_TEMP";

        public Common(string sourceName)
        {
            this._SourceName = sourceName;
            this.AssemblyList = new List<string>();
        }

        public Common(string regulatorRecycleBin, string sourceName)
        {
            this._RegulatorRecycleBin = regulatorRecycleBin;
            this._SourceName = sourceName;
            this.AssemblyList = new List<string>();
        }

        /// <summary>
        /// Version aware copy of specified file to specified target folder
        /// </summary>
        /// <param name="entry"></param>
        /// <param name="fiTemp"></param>
        /// <param name="fi"></param>
        internal bool MoveFileToTargetDirectory(int jobCount, ZipArchiveEntry entry, FileInfo fiTemp, FileInfo fi)
        {
            // Stays false only when the target exists and is newer than the extracted file; the
            // extracted file is then left in the temporary folder and nothing is recorded.
            bool retVal = false;
            string TargetPath = fi.DirectoryName;

            if (fi.Exists)
            {
                string _TempFileVersion = FileVersionInfo.GetVersionInfo(fiTemp.FullName).FileVersion;
                string TargetFileVersion = FileVersionInfo.GetVersionInfo(fi.FullName).FileVersion;

                LogWriter.Log(string.Format("{1} : File '{0}' Exists = V{3}.  Deployment file = V{2}", fi.FullName, jobCount, _TempFileVersion, TargetFileVersion), this._SourceName, EventLogEntryType.Information);

                if (this.CompareVersions(_TempFileVersion, TargetFileVersion) >= 0)
                {
                    LogWriter.Log(string.Format("{1} : Version check : File '{2}' V{3} >= File '{0}' V{4} - Deleting original file '{0}'.", fi.FullName, jobCount, fiTemp.FullName, _TempFileVersion, TargetFileVersion), this._SourceName, EventLogEntryType.Information);

                    try
                    {
                        fi.Delete();
                        retVal = true;
                    }
                    catch (Exception exDel)
                    {
                        LogWriter.Log(string.Format("{1} : Version check : Unable to delete file '{0}' - Exception = '{2}'", fi.FullName, jobCount, exDel.ToString()), this._SourceName, EventLogEntryType.Warning);
                    }

                    //If problems deleting the file the move it to the RegulatorRecycleBin
                    if (!retVal)
                    {
                        LogWriter.Log(string.Format("{1} : Version check : File '{2}' V{3} >= File '{0}' V{4} - Moving file '{0}' to RegulatorRecycleBin.", fi.FullName, jobCount, fiTemp.FullName, _TempFileVersion, TargetFileVersion), this._SourceName, EventLogEntryType.Information);
                        // The yyyyMMdd_HHmmss suffix keeps copies parked in different seconds
                        // apart; if this move also throws, the exception leaves the method.
                        string _NewName = string.Format("{0}_{1}", entry.Name, DateTime.Now.ToString("yyyyMMdd_HHmmss"));
                        fi.MoveTo(Path.Combine(_RegulatorRecycleBin, _NewName));

                        retVal = true;
                    }
                }
            }
            else
            {
                retVal = true;
            }

            if (retVal)
            {
                LogWriter.Log(string.Format("{1} : Moving file '{0}' from '{2}' to '{3}'", fiTemp.Name, jobCount, fiTemp.DirectoryName, fi.FullName), this._SourceName, EventLogEntryType.Information);
                // The destination is the target's own folder, which must already exist; any
                // existing file there was removed above, so nothing blocks the move.
                fiTemp.MoveTo(Path.Combine(TargetPath, entry.Name));

                this.AssemblyList.Add(entry.Name);
            }
            return retVal;
        }

        public int CompareVersions(string versionA, string versionB)
        {
            Version _FileVersionA;
            if (string.IsNullOrWhiteSpace(versionA))
            {
                _FileVersionA = new Version(0, 0, 0, 0);
            }
            else if (!Version.TryParse(versionA, out _FileVersionA))
            {
                _FileVersionA = new Version(0, 0, 0, 0);
            }

            Version _FileVersionB;
            if (string.IsNullOrWhiteSpace(versionB))
            {
                _FileVersionB = new Version(0, 0, 0, 0);
            }
            else if (!Version.TryParse(versionB, out _FileVersionB))
            {
                _FileVersionB = new Version(0, 0, 0, 0);
            }

            LogWriter.Log(string.Format("About to compare Version {1} (from File Version {0}) To Version {3} (from File Version {2})", versionA, _FileVersionA.ToString(), versionB, _FileVersionB.ToString()), this._SourceName, EventLogEntryType.Information);
            return _FileVersionA.CompareTo(_FileVersionB);
        }

        /// <summary>
        /// Excutes an Executable File (*.exe)
        /// </summary>
        /// <param name="assembly"></param>
        internal void ExecuteExe(Assembly assembly)
        {
            // Starts the program from its deployment folder with no window and returns without
            // waiting; disposing the Process object does not stop the program.
            using (Process process = new Process())
            {
                process.StartInfo.FileName = Path.Combine(assembly.DeploymentLocation, assembly.Name);
                process.StartInfo.CreateNoWindow = true;
                process.Start();
            }
        }

        /// <summary>
        /// Executes a SQL Script (*.sql)
        /// </summary>
        /// <param name="filePath"></param>
        internal void ExecuteSql(string filePath)
        {
            string connectionString = ConfigurationManager.AppSettings["DBConnection"];
            string script = File.ReadAllText(filePath);

            using (SqlConnection conn = new SqlConnection(connectionString))
            {
                // SMO's ExecuteNonQuery accepts a script split into batches by GO lines, which a
                // plain SqlCommand does not; the connection string comes from the DBConnection app
                // setting.
                ServerConnection srvConn = new ServerConnection(conn);
                Server server = new Server(srvConn);
                server.ConnectionContext.ExecuteNonQuery(script);
            }
        }
    }
}
