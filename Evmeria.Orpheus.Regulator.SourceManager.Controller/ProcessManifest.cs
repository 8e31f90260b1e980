/*
 * Deploys an archive that carries a job.manifest. Process makes sure the temporary folder exists
 * and reads the manifest from the archive. It extracts every file and hands it to Common, which
 * moves it, with a version check, into the manifest's DeploymentLocation or into
 * DefaultTargetDirectory. Finally it runs the executable entries in Index order. ZipFile,
 * TempDownloadLocation, DefaultTargetDirectory, RegulatorRecycleBin and JobCount must be set
 * before Process is called, and the caller disposes the archive.
 */
using System.Text;
using System;
using System.Linq;
using System.IO;
using System.Xml.Serialization;
using System.Collections.Generic;
using System.IO.Compression;

namespace Evmeria.Orpheus.Regulator.SourceManager.Controller
{
    class ProcessManifest
    {
        /// <summary>
        /// Compared against lowercased entry names, so the manifest is found in any letter case.
        /// </summary>
        const string ManifestName = "job.manifest";
        string sourceName;

        public ProcessManifest(string name)
        {
            this.sourceName = name;
            this.Assemblies = new List<Assembly>();
        }

        public ZipArchive ZipFile { get; internal set; }
        public JobManifest Manifest { get; set; }
        public string TempDownloadLocation { get; internal set; }
        public string RegulatorRecycleBin { get; internal set; }
        public string DefaultTargetDirectory { get; internal set; }
        /// <summary>
        /// Manifest entries marked Executable that matched a file in the archive; UnPack fills this
        /// list and Process runs it.
        /// </summary>
        public List<Assembly> Assemblies { get; private set; }
        public int JobCount { get; internal set; }

        internal void Process()
        {
            if (!Directory.Exists(this.TempDownloadLocation))
            {
                Directory.CreateDirectory(this.TempDownloadLocation);
            }

            this.LoadJobManifest();

            if (this.Manifest != null)
            {
                // A new Common for each run means its AssemblyList starts empty.
                Common common = new Common(this.RegulatorRecycleBin, this.sourceName);

                this.UnPack(common);

                if (this.Assemblies.Count() > 0)
                {
                    // Ordering by Index lets the manifest set the run order whatever the archive
                    // order; equal indices keep their UnPack order because OrderBy is stable.
                    foreach (var item in this.Assemblies.OrderBy(e => e.Index))
                    {
                        if (item.Executable)
                        {
                            this.ExecuteAssembly(item);
                        }
                    }
                }
            }
        }

        private void ExecuteAssembly(Assembly assembly)
        {
            // FileType must be set, because ToUpper on null throws; ".sql", "sql" and ".SQL" all
            // become "SQL", and any other type is unpacked but never run.
            switch (assembly.FileType.ToUpper().TrimStart(new char[] { '.' }))
            {
                case "EXE":
                    new Common(this.sourceName).ExecuteExe(assembly);
                    break;

                case "SQL":
                    // The script runs from its deployment folder whether or not the version check
                    // replaced the file there.
                    new Common(this.sourceName).ExecuteSql(Path.Combine(assembly.DeploymentLocation, assembly.Name));
                    break;

                default:
                    break;
            }
        }

        private void UnPack(Common c)
        {
            foreach (ZipArchiveEntry entry in this.ZipFile.Entries)
            {
                //A folder entry has no name and nothing to extract
                if (entry.Name.Length == 0)
                {
                    continue;
                }

                string targetPath = this.DefaultTargetDirectory;
                FileInfo fiTemp = new FileInfo(Path.Combine(this.TempDownloadLocation, entry.Name));
                // Only the entry's file name is used, so folders inside the archive are flattened;
                // overwriting lets the manifest, already extracted by LoadJobManifest, be written
                // again.
                entry.ExtractToFile(fiTemp.FullName, true);

                // Names are matched case-insensitively, and the first matching manifest entry is
                // used; a blank DeploymentLocation is filled in so ExecuteAssembly can build the
                // path later.
                if (this.Manifest.Assemblies.Any(e => e.Name.ToLower() == fiTemp.Name.ToLower()))
                {
                    Assembly assembly = this.Manifest.Assemblies.First(e => e.Name.ToLower() == fiTemp.Name.ToLower());
                    if (!string.IsNullOrWhiteSpace(assembly.DeploymentLocation))
                    {
                        targetPath = assembly.DeploymentLocation;
                    }
                    else
                    {
                        //Executed from where it is placed
                        assembly.DeploymentLocation = targetPath;
                    }

                    if (assembly.Executable)
                    {
                        this.Assemblies.Add(assembly);
                    }
                }
                FileInfo fi = new FileInfo(Path.Combine(targetPath, entry.Name));

                // The manifest is extracted but never moved into a target folder.
                if (entry.Name.ToLower() != ManifestName)
                {
                    c.MoveFileToTargetDirectory(this.JobCount, entry, fiTemp, fi);
                }
            }
        }

        private void MoveFileToTargetDirectory(FileInfo fiTemp, FileInfo fi)
        {
            fiTemp.MoveTo(fi.FullName);
        }

        private void LoadJobManifest()
        {
            // First throws if the archive holds no job.manifest, which the caller checks
            // beforehand; ExtractToFile without overwrite throws if the file exists, so
            // TempDownloadLocation must be a new folder.
            this.ZipFile.Entries.First(e => e.Name.ToLower() == ManifestName).ExtractToFile(Path.Combine(this.TempDownloadLocation, ManifestName));

            var contents = File.ReadAllText(Path.Combine(this.TempDownloadLocation, ManifestName));
            // Example: a JobManifest root holding an Assemblies element with one Assembly element
            // whose attributes are Index="1" Name="setup.sql" FileType=".sql" Executable="true"
            // yields one Assembly; malformed XML makes XmlSerializer throw
            // InvalidOperationException.
            this.Manifest = this.XmlDeserializeFromString<JobManifest>(contents);
        }

        /// <summary>
        /// Serializer that converts an object to XML
        /// </summary>
        /// <param name="objectInstance"></param>
        /// <returns>XML String - Use with caution when storing XML into a Database! Field must be 
        /// a XML field in the Database! Use Base64Encode or similar to encode the string.</returns>
        public string XmlSerializeToString(object objectInstance)
        {
            // Uses the instance's runtime type, so a derived object is written with its own
            // members.
            var serializer = new XmlSerializer(objectInstance.GetType());
            var sb = new StringBuilder();

            using (TextWriter writer = new StringWriter(sb))
            {
                serializer.Serialize(writer, objectInstance);
            }

            return sb.ToString();
        }

        /// <summary>
        /// Helper Function: Deserializes XML String to a giving Type.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="objectData"></param>
        /// <returns></returns>
        public T XmlDeserializeFromString<T>(string objectData)
        {
            var serializer = new XmlSerializer(typeof(T));
            T result;

            using (TextReader reader = new StringReader(objectData))
            {
                result = (T)serializer.Deserialize(reader);
            }

            return result;
        }
    }
}
