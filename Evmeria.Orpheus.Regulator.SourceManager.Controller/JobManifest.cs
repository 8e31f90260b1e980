/*
 * XML shape of job.manifest: a JobManifest root whose Assemblies element holds Assembly elements,
 * each describing one archive file through attributes.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Evmeria.Orpheus.Regulator.SourceManager.Controller
{
    [System.Serializable]
    public class JobManifest
    {
        public List<Assembly> Assemblies = new List<Assembly>();
    }

    public class Assembly
    {
        [XmlAttribute]
        public int Index { get; set; }

        [XmlAttribute]
        public string Name { get; set; }

        [XmlAttribute]
        public string FileType { get; set; }

        [XmlAttribute]
        public string DeploymentLocation { get; set; }

        /// <summary>
        /// Only matched entries marked Executable are run after unpacking, in Index order.
        /// </summary>
        [XmlAttribute]
        public bool Executable { get; set; }

        [XmlAttribute]
        public bool Overwrite { get; set; }
    }
}
