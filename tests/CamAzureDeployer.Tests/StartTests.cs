using System.IO;
using Newtonsoft.Json.Linq;
using Xunit;

namespace CamAzureDeployer.Tests
{
    [Collection("ui")]
    public class StartTests
    {
        readonly StandIns _standIns;
        public StartTests(StandIns standIns) { _standIns = standIns; }

        /// <summary>A copy of the stand-in data with one change, in a temporary file.</summary>
        public static string DataWith(System.Action<JObject> change)
        {
            var data = JObject.Parse(File.ReadAllText(StandIns.DataFile));
            change(data);
            var path = Path.Combine(Path.GetTempPath(), "standin-" + System.Guid.NewGuid().ToString("N") + ".json");
            File.WriteAllText(path, data.ToString());
            return path;
        }

        [Fact]
        public void Start_installs_files_and_shows_deployment_types()
        {
            using (var d = new WizardDriver(_standIns))
            {
                Assert.True(File.Exists(Path.Combine(d.Folder, "log4net.config")));
                Assert.True(File.Exists(Path.Combine(d.Folder, "Pipeline", "azure-pipelines.yml")));
                Assert.True(d.Visible("CBDeploymentType"));
                Assert.False(d.Visible("ErrorPowerShellModule"));
                Assert.Equal(new[] { "Start", "Debug" }, d.TabNames());
                Assert.True(File.Exists(Path.Combine(d.Folder, "CamAzureDeployer.log")));
            }
        }

        [Fact]
        public void Missing_module_shows_the_module_error()
        {
            var data = DataWith(j => j["azure"]["modules"] = new JArray("Az"));
            using (var d = new WizardDriver(_standIns, data))
            {
                Assert.True(d.Visible("ErrorPowerShellModule"));
                Assert.Contains("AzureAd is not installed", d.Text("ErrorPowerShellModule"));
                Assert.False(d.Visible("CBDeploymentType"));
            }
        }
    }
}
