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
            // The change is applied to the parsed JSON. A random file name keeps each copy apart,
            // and the path is handed to WizardDriver as its data file.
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
                // The log file exists as soon as the wizard has started.
                Assert.True(File.Exists(Path.Combine(d.Folder, "CamAzureDeployer.log")));
            }
        }

        [Fact]
        public void Unwritable_working_folder_is_refused_with_the_warning()
        {
            // open false keeps the driver from installing and opening a wizard, so Install runs
            // here against /proc.
            using (var d = new WizardDriver(_standIns, open: false))
            {
                // /proc is not writable, so Install must return false and show the warning, which
                // the driver's message closer records.
                Directory.SetCurrentDirectory("/proc");
                Assert.False(FileInstaller.Install());
                Assert.Contains("You must have Read/Write permission on the directory where application located: /proc", d.Messages);
            }
        }

        [Fact]
        public void Retargetable_reference_resolves_to_the_loaded_assembly_of_that_name()
        {
            // Loaded in memory only, so the runtime can find it nowhere but through the resolver.
            AssemblyResolver.Initialize();
            var loaded = System.Reflection.Emit.AssemblyBuilder.DefineDynamicAssembly(new System.Reflection.AssemblyName("Sample.Retargeted"), System.Reflection.Emit.AssemblyBuilderAccess.Run);
            Assert.Same(loaded, System.Reflection.Assembly.Load("Sample.Retargeted, Version=2.0.0.0, Culture=neutral, PublicKeyToken=null, Retargetable=Yes"));
        }

        [Fact]
        public void Missing_module_shows_the_module_error()
        {
            // Listing only Az among the installed modules leaves AzureAd missing.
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
