/*
 * Runs the deployed SourceManager controller end to end against the SqlServerStandIn process,
 * which is given the SQLite file that Query reads, and the RegulatorStandIn process, which serves
 * job zips from a folder. Each test builds a ControllerRun, adds job zips and files to pre-place,
 * and calls Start once. Start writes configuration rows, starts both processes, deploys and runs
 * the program, and stops the processes when it returns. Statuses, Query and VersionInProgramFolder
 * then read what the run left, and Dispose deletes the work and program folders.
 */
using Microsoft.Data.Sqlite;
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
using System.Reflection.Emit;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using Xunit;

namespace Evmeria.Orpheus.Tests
{
    /// <summary>
    /// The controller's jobs, each run from the program's start against both stand-ins.
    /// </summary>
    public class SourceManagerTests
    {
        [Fact]
        public void ConfigurationRowsGiveThePracticeCodeAndDownloadFolderElseTheDatabaseNameSetting()
        {
            using (ControllerRun run = new ControllerRun())
            {
                // With DATABASENAME set to P1, that practice code is logged and both folders are
                // created, the recycle folder from the RegulatorRecycleBin setting.
                string output = run.Start(("DATABASENAME", "P1"), ("DOWNLOADLOCATION", run.Download));

                Assert.Contains("About GetJobs for Practice: P1", output);
                Assert.True(Directory.Exists(run.Download));
                Assert.True(Directory.Exists(run.RecycleBin));
            }

            using (ControllerRun run = new ControllerRun())
            {
                // With no DATABASENAME row, the practice code comes from the DatabaseName setting,
                // which Start deploys as FALLBACK.
                string output = run.Start(("DOWNLOADLOCATION", run.Download));

                Assert.Contains("About GetJobs for Practice: FALLBACK", output);
            }
        }

        [Fact]
        public void FetchSavesEachZipInTheDownloadFolderAndReportsItDownloaded()
        {
            using (ControllerRun run = new ControllerRun())
            {
                byte[] zip = run.AddJob("fetched", ("job.manifest", Encoding.UTF8.GetBytes("<JobManifest />")));

                run.Start(("DATABASENAME", "P1"), ("DOWNLOADLOCATION", run.Download));

                // The saved zip must equal the served bytes, and even a manifest with no
                // assemblies still ends Installed.
                Assert.Equal(zip, File.ReadAllBytes(Path.Combine(run.Download, "fetched.zip")));
                Assert.Equal(new[] { "Downloaded", "Installed" }, run.Statuses().Select(e => e.Status));
            }
        }

        [Fact]
        public void PackageWithoutManifestIsInstalledUnderTheVersionRuleAndItsSqlRun()
        {
            using (ControllerRun run = new ControllerRun())
            {
                // Each placed file pairs with a packaged one. Newer goes from 1.0 to 2.0, Older is
                // 3.0 against 2.0, and Equal has the same 2.0 under another assembly name, so a
                // replacement shows in the name.
                run.PlaceInProgramFolder("Newer.dll", Library("Newer", "1.0.0.0"));
                run.PlaceInProgramFolder("Older.dll", Library("Older", "3.0.0.0"));
                run.PlaceInProgramFolder("Equal.dll", Library("Before", "2.0.0.0"));
                run.AddJob("package",
                    ("Newer.dll", Library("Newer", "2.0.0.0")),
                    ("Older.dll", Library("Older", "2.0.0.0")),
                    ("Equal.dll", Library("After", "2.0.0.0")),
                    ("data.sql", Encoding.UTF8.GetBytes("CREATE TABLE Deployed (Name nvarchar(50));\nGO\nINSERT INTO Deployed VALUES ('package');\n")));

                run.Start(("DATABASENAME", "P1"), ("DOWNLOADLOCATION", run.Download));

                Assert.Equal("2.0.0.0", run.VersionInProgramFolder("Newer.dll"));
                Assert.Equal("3.0.0.0", run.VersionInProgramFolder("Older.dll"));
                Assert.Equal("After", AssemblyName.GetAssemblyName(Path.Combine(run.ProgramFolder, "Equal.dll")).Name);
                // The GO line splits data.sql into two batches, and the row can exist only if the
                // CREATE batch ran first.
                Assert.Equal(new[] { "package" }, run.Query("SELECT Name FROM Deployed"));
                Assert.False(File.Exists(Path.Combine(run.Download, "package.zip")));
                Assert.Equal(new[] { "Downloaded", "Installed" }, run.Statuses().Select(e => e.Status));
            }
        }

        [Fact]
        public void PackageWithManifestDeploysToEachLocationAndRunsExecutablesInIndexOrder()
        {
            using (ControllerRun run = new ControllerRun())
            {
                string target = Path.Combine(run.Work, "target");
                Directory.CreateDirectory(target);
                // The Indexes are written out of order, and create.sql's FileType is ".SQL". The
                // rows second and third can only appear if that type still counts as SQL and the
                // executables run by Index: create, then insert, then third.
                string manifest = "<JobManifest><Assemblies>"
                    + string.Format("<Assembly Index=\"2\" Name=\"insert.sql\" FileType=\"sql\" DeploymentLocation=\"{0}\" Executable=\"true\" />", target)
                    + string.Format("<Assembly Index=\"3\" Name=\"run.sh\" FileType=\"exe\" DeploymentLocation=\"{0}\" Executable=\"true\" />", target)
                    + string.Format("<Assembly Index=\"1\" Name=\"create.sql\" FileType=\".SQL\" DeploymentLocation=\"{0}\" Executable=\"true\" />", target)
                    + "<Assembly Index=\"4\" Name=\"Tool.dll\" FileType=\"dll\" />"
                    + "<Assembly Index=\"5\" Name=\"third.sql\" FileType=\"sql\" Executable=\"true\" />"
                    + "</Assemblies></JobManifest>";
                run.AddJob("manifest",
                    ("job.manifest", Encoding.UTF8.GetBytes(manifest)),
                    ("insert.sql", Encoding.UTF8.GetBytes("INSERT INTO Ordered VALUES ('second');")),
                    ("run.sh", Encoding.UTF8.GetBytes("#!/bin/sh\necho ran > \"$(dirname \"$0\")/ran.txt\"\n")),
                    ("create.sql", Encoding.UTF8.GetBytes("CREATE TABLE Ordered (Name nvarchar(50));")),
                    ("Tool.dll", Library("Tool", "1.0.0.0")),
                    ("third.sql", Encoding.UTF8.GetBytes("INSERT INTO Ordered VALUES ('third');")));

                run.Start(("DATABASENAME", "P1"), ("DOWNLOADLOCATION", run.Download));

                Assert.Equal(new[] { "second", "third" }, run.Query("SELECT Name FROM Ordered"));
                // Entries with a DeploymentLocation are copied there. Tool.dll and third.sql have
                // none and land in the program folder.
                Assert.True(File.Exists(Path.Combine(target, "create.sql")));
                Assert.True(File.Exists(Path.Combine(run.ProgramFolder, "Tool.dll")));
                Assert.True(File.Exists(Path.Combine(run.ProgramFolder, "third.sql")));
                // run.sh writes ran.txt beside itself, which needs the run bit that AddJob sets.
                // The test waits up to ten seconds rather than expecting the file when the program
                // returns.
                Assert.True(SpinWait.SpinUntil(() => File.Exists(Path.Combine(target, "ran.txt")), 10000));
                Assert.Equal(new[] { "Downloaded", "Installed" }, run.Statuses().Select(e => e.Status));
            }
        }

        [Fact]
        public void FailingJobsAreReportedWithTheirLoggedErrorAndTheNextJobStillInstalls()
        {
            using (ControllerRun run = new ControllerRun())
            {
                // The first job is not a zip and the second job's SQL names a missing table, so
                // only the third should install.
                run.AddJob("1-corrupt", null);
                run.AddJob("2-failing-sql", ("fail.sql", Encoding.UTF8.GetBytes("INSERT INTO Missing VALUES (1);")));
                run.AddJob("3-good", ("good.sql", Encoding.UTF8.GetBytes("CREATE TABLE Good (Name nvarchar(50));\nGO\nINSERT INTO Good VALUES ('3-good');\n")));

                string output = run.Start(("DATABASENAME", "P1"), ("DOWNLOADLOCATION", run.Download));

                // Takes the leading number of each output line that SourceManager logs at Error
                // with Failed to install.
                string[] errorEntries = Regex.Matches(output, @"^(\d+) [\d-]+ [\d:]+ Error \[SourceManager\] .*Failed to install", RegexOptions.Multiline)
                    .Select(e => e.Groups[1].Value).ToArray();
                Assert.Equal(2, errorEntries.Length);
                (string Status, string LogItemID)[] statuses = run.Statuses();
                // Each failing job gives Downloaded then Error, and the good job gives Downloaded
                // then Installed.
                Assert.Equal(new[] { "Downloaded", "Error", "Downloaded", "Error", "Downloaded", "Installed" }, statuses.Select(e => e.Status));
                // Each Error status must carry the number of its own logged error line, in the
                // same order.
                Assert.Equal(errorEntries, new[] { statuses[1].LogItemID, statuses[3].LogItemID });
                Assert.Equal(new[] { "3-good" }, run.Query("SELECT Name FROM Good"));
            }
        }

        /// <summary>
        /// A managed library of the given assembly name and file version.
        /// </summary>
        private static byte[] Library(string name, string fileVersion)
        {
            PersistedAssemblyBuilder builder = new PersistedAssemblyBuilder(new AssemblyName(name), typeof(object).Assembly);
            // Only the AssemblyFileVersion attribute carries fileVersion, and the module is empty,
            // so files differ only by file version and assembly name.
            builder.SetCustomAttribute(new CustomAttributeBuilder(typeof(AssemblyFileVersionAttribute).GetConstructor(new[] { typeof(string) }), new object[] { fileVersion }));
            builder.DefineDynamicModule(name);
            using (MemoryStream stream = new MemoryStream())
            {
                builder.Save(stream);
                return stream.ToArray();
            }
        }
    }

    /// <summary>
    /// A folder with a jobs folder for the Regulator stand-in, a database for the SQL Server stand-in,
    /// and the controller deployed to a folder of its own.
    /// </summary>
    internal sealed class ControllerRun : IDisposable
    {
        /// <summary>
        /// AddJob files every zip under this code, so a run that falls back to FALLBACK sees no
        /// jobs.
        /// </summary>
        private const string PracticeCode = "P1";

        public readonly string Work = Processes.NewFolder();
        public string ProgramFolder { get; private set; }
        public string Download => Path.Combine(this.Work, "download");
        public string RecycleBin => Path.Combine(this.Work, "recycle");
        private string Jobs => Path.Combine(this.Work, "jobs");
        private string Database => Path.Combine(this.Work, "orpheus.db");
        /// <summary>
        /// Start writes these after deployment and before the program runs.
        /// </summary>
        private readonly List<(string Name, byte[] Data)> placed = new List<(string Name, byte[] Data)>();

        /// <summary>
        /// Puts a zip of the given entries (every file with its run bit) into the practice's jobs folder; no entries gives a corrupt zip.
        /// </summary>
        public byte[] AddJob(string name, params (string Name, byte[] Data)[] entries)
        {
            string folder = Path.Combine(this.Jobs, PracticeCode);
            Directory.CreateDirectory(folder);
            using (MemoryStream stream = new MemoryStream())
            {
                // A null array, as AddJob(name, null) passes, gives bytes that are not a zip. An
                // empty array still gives a valid zip with no entries.
                if (entries == null)
                {
                    stream.Write(Encoding.UTF8.GetBytes("not a zip"));
                }
                else
                {
                    // The bytes are read only after this block because the archive writes its
                    // central directory when it is disposed. leaveOpen keeps the stream usable
                    // until then.
                    using (ZipArchive zip = new ZipArchive(stream, ZipArchiveMode.Create, true))
                    {
                        foreach ((string Name, byte[] Data) entry in entries)
                        {
                            ZipArchiveEntry zipEntry = zip.CreateEntry(entry.Name);
                            // The upper 16 bits of the external attributes hold a Unix file mode,
                            // and this mode carries the run bit the run.sh test relies on.
                            zipEntry.ExternalAttributes = Convert.ToInt32("100755", 8) << 16;
                            using (Stream entryStream = zipEntry.Open())
                            {
                                entryStream.Write(entry.Data);
                            }
                        }
                    }
                }
                File.WriteAllBytes(Path.Combine(folder, name + ".zip"), stream.ToArray());
                return stream.ToArray();
            }
        }

        /// <summary>
        /// A file to be in the program's folder before it starts.
        /// </summary>
        public void PlaceInProgramFolder(string name, byte[] data)
        {
            this.placed.Add((name, data));
        }

        /// <summary>
        /// Starts both stand-ins with the source's configuration rows, runs the deployed program once and returns its output.
        /// </summary>
        public string Start(params (string Name, string Value)[] rows)
        {
            Directory.CreateDirectory(this.Jobs);
            string rowsFile = Path.Combine(this.Work, "rows.sql");
            // Each pair becomes a row for source 1, which matches the deployed SourceID.
            File.WriteAllLines(rowsFile, rows.Select(e => string.Format("INSERT INTO SourceConfiguration VALUES (1, '{0}', '{1}');", e.Name, e.Value)));
            int sqlPort = Processes.FreePort();
            int httpsPort = Processes.FreePort();
            // The same pem path goes to the RegulatorStandIn process and, as SSL_CERT_FILE, to the
            // program that calls it over https.
            string pem = Path.Combine(this.Work, "regulator.pem");

            // Both processes are disposed when the program returns, so they live for this one run
            // only.
            using (new StandIn("stubs/SqlServer", "SqlServerStandIn", sqlPort.ToString(), this.Database,
                Path.Combine(Processes.Root, "Evmeria.Orpheus.Service/CommonData/SourceConfiguration.sql"), rowsFile))
            using (new StandIn("stubs/Regulator", "RegulatorStandIn", this.Jobs, httpsPort.ToString(), Processes.FreePort().ToString(), pem))
            {
                // DatabaseName is the fallback practice code. The https RepositoryServiceUrl
                // reaches SoapEndpoint's secure form, which checks a user name and password.
                this.ProgramFolder = Processes.Deploy("Evmeria.Orpheus.Regulator.SourceManager.Controller", "Evmeria.Orpheus.Regulator.SourceManager.Controller", new Dictionary<string, string>
                {
                    { "ControllerName", "SourceManager" },
                    { "SourceID", "1" },
                    { "DBConnection", string.Format("Server=127.0.0.1,{0};Database=Orpheus;User Id=sa;Password=orpheus;Encrypt=False", sqlPort) },
                    { "DatabaseName", "FALLBACK" },
                    { "RegulatorRecycleBin", this.RecycleBin },
                    { "RepositoryServiceUrl", string.Format("https://localhost:{0}/Repository.svc", httpsPort) },
                });
                // Written after Deploy, so these files replace any deployed file with the same
                // name.
                foreach ((string Name, byte[] Data) file in this.placed)
                {
                    File.WriteAllBytes(Path.Combine(this.ProgramFolder, file.Name), file.Data);
                }
                return Processes.Run(this.ProgramFolder, "Evmeria.Orpheus.Regulator.SourceManager.Controller", new Dictionary<string, string> { { "SSL_CERT_FILE", pem } });
            }
        }

        /// <summary>
        /// The statuses the Regulator stand-in recorded, in order.
        /// </summary>
        public (string Status, string LogItemID)[] Statuses()
        {
            // Each line is split on tabs, and the second and third fields are the status and
            // LogItemID.
            return File.ReadAllLines(Path.Combine(this.Jobs, "status.txt")).Select(e => e.Split('\t')).Select(e => (e[1], e[2])).ToArray();
        }

        /// <summary>
        /// The first column of a query's rows in the SQLite file.
        /// </summary>
        public string[] Query(string sql)
        {
            // Pooling is off so that no pooled connection keeps the file open when Dispose deletes
            // the folder.
            using (SqliteConnection connection = new SqliteConnection(string.Format("Data Source={0};Pooling=False", this.Database)))
            {
                connection.Open();
                SqliteCommand command = new SqliteCommand(sql, connection);
                List<string> values = new List<string>();
                using (SqliteDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        values.Add(reader.GetString(0));
                    }
                }
                return values.ToArray();
            }
        }

        public string VersionInProgramFolder(string name)
        {
            return System.Diagnostics.FileVersionInfo.GetVersionInfo(Path.Combine(this.ProgramFolder, name)).FileVersion;
        }

        public void Dispose()
        {
            // ProgramFolder stays null until Start deploys, so a run that never started deletes
            // only the work folder.
            foreach (string folder in new[] { this.Work, this.ProgramFolder })
            {
                if (folder != null)
                {
                    Directory.Delete(folder, true);
                }
            }
        }
    }
}
