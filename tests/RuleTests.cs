/*
 * Checks, with no server, how Common.CompareVersions orders version strings and how
 * ProcessManifest reads a manifest's Assembly attributes.
 */
using Evmeria.Orpheus.Regulator.SourceManager.Controller;
using Xunit;

namespace Evmeria.Orpheus.Tests
{
    /// <summary>
    /// The rules the installs rest on that need no server: the version rule and the manifest's XML.
    /// </summary>
    public class RuleTests
    {
        [Theory]
        [InlineData("", "0.0.0.1", -1)]
        [InlineData("not a version", "0.0.0.0", 0)]
        [InlineData("1.2.0.0", "1.10.0.0", -1)]
        [InlineData("2.0.0.0", "2.0.0.0", 0)]
        [InlineData("2.0.0.1", "2.0.0.0", 1)]
        public void CompareVersionsTreatsEmptyAndUnparsableAsZeroAndComparesNumerically(string versionA, string versionB, int expected)
        {
            int result = new Common("tests").CompareVersions(versionA, versionB);

            // Only the sign is asserted, so any negative or positive result passes.
            Assert.Equal(expected, System.Math.Sign(result));
        }

        [Fact]
        public void ManifestAttributesAreReadIntoAssemblies()
        {
            string xml = "<JobManifest><Assemblies>"
                + "<Assembly Index=\"2\" Name=\"setup.sh\" FileType=\"exe\" DeploymentLocation=\"/opt/target\" Executable=\"true\" Overwrite=\"true\" />"
                + "<Assembly Index=\"1\" Name=\"Lib.dll\" FileType=\"dll\" />"
                + "</Assemblies></JobManifest>";

            JobManifest manifest = new ProcessManifest("tests").XmlDeserializeFromString<JobManifest>(xml);

            Assert.Equal(2, manifest.Assemblies.Count);
            // Assemblies keep document order rather than Index order, so Index 2 comes first.
            Assembly exe = manifest.Assemblies[0];
            Assert.Equal((2, "setup.sh", "exe", "/opt/target", true, true), (exe.Index, exe.Name, exe.FileType, exe.DeploymentLocation, exe.Executable, exe.Overwrite));
            Assembly dll = manifest.Assemblies[1];
            // Attributes that Lib.dll leaves out read as null and false.
            Assert.Equal((1, "Lib.dll", null, false), (dll.Index, dll.Name, dll.DeploymentLocation, dll.Executable));
        }
    }
}
