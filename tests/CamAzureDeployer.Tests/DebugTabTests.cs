using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;
using Xunit;

namespace CamAzureDeployer.Tests
{
    [Collection("ui")]
    public class DebugTabTests
    {
        readonly StandIns _standIns;
        public DebugTabTests(StandIns standIns) { _standIns = standIns; }

        static JToken DevOps(string org, string pat, string path, string host = "dev.azure.com") { return WizardDriver.GetJson("https://" + host + "/" + org + "/" + path, pat); }

        [Fact]
        public void Debug_buttons_create_the_application_group_and_DevOps_resources()
        {
            using (var d = new WizardDriver(_standIns))
            {
                Flows.UpToCreate(d, "debugrun");
                // The tab is selected inside OnUi because controls may only be touched from the
                // thread that owns them.
                d.OnUi(() => ((TabControl)d.C("tabControl1")).SelectedTab = (TabPage)d.C("TabPagedebug"));
                d.Click("button2");
                // Click returns before the handler runs, so the test polls until the secret box is
                // filled before it reads the id boxes.
                d.WaitFor(() => d.C("TBappSecret").Text != "", what: "the application boxes");
                // Each id, in the two boxes and in the private field, must come back as a
                // 36-character string.
                Assert.Equal(36, d.Text("TBAppid").Length);
                Assert.Equal(36, d.Text("TBappObjid").Length);
                Assert.Equal(36, d.Get<string>("_EntObjectId").Length);

                d.Click("BTCreateResource");
                d.WaitForMessage("Resource Group created and permissions assigned");

                d.Click("BTAzureDevops");
                // The private pipeline id field is only filled once the DevOps step has made the
                // pipeline, and this step gets 60 seconds.
                d.WaitFor(() => !string.IsNullOrEmpty(d.Get<string>("_azurepipelineid")), 60, "the pipeline");
                var project = DevOps("contoso", Flows.Pat, "_apis/projects/debugrun");
                // The project is looked up by the unique name given to UpToCreate, debugrun, and
                // its id must match the wizard's private field.
                Assert.Equal((string)project["id"], d.Get<string>("_azureprojectid"));
                Assert.Equal("pipeline-azure-contentmover", (string)DevOps("contoso", Flows.Pat, "debugrun/_apis/pipelines")["value"][0]["name"]);
                // Exactly two service endpoints must reference the new project's id; endpoints of
                // other projects are not counted.
                Assert.Equal(2, DevOps("contoso", Flows.Pat, "_apis/serviceendpoint/endpoints")["value"].Count(e => (string)e["serviceEndpointProjectReferences"][0]["projectReference"]["id"] == (string)project["id"]));
                // Any message box other than the resource group success, such as an error from one
                // of the buttons, fails the test.
                Assert.DoesNotContain(d.Messages, m => m != "Resource Group created and permissions assigned");
            }
        }

        [Fact]
        public void Sample_run_and_Open_Log_file()
        {
            using (var d = new WizardDriver(_standIns))
            {
                Flows.UpToCreate(d, "samplerun");
                CreateTests.ChooseCacheFolder(d);
                d.OnUi(() => ((TabControl)d.C("tabControl1")).SelectedTab = (TabPage)d.C("TabPagedebug"));
                d.Click("button1");
                JToken releases = null;
                // A failed lookup, including one made while the project id is not set yet, counts
                // as not ready rather than failing the test. The wait ends once at least one
                // release definition exists.
                d.WaitFor(() =>
                {
                    try { releases = DevOps("sampleorg", "<azure-devops-pat>", d.Get<string>("_azureprojectid") + "/_apis/release/definitions", "vsrm.dev.azure.com")["value"]; }
                    catch (Exception) { return false; }
                    return releases.Any();
                }, 90, "the sample release definition");
                Assert.Equal("samplerundev-io-etl-api", (string)releases[0]["name"]);
                Assert.Equal("functions", (string)DevOps("sampleorg", "<azure-devops-pat>", "xcpr0605p5/_apis/pipelines")["value"][0]["name"]);

                // A stand-in xdg-open, first on PATH, writes down what it was asked to open.
                var bin = Path.Combine(d.Folder, "bin");
                Directory.CreateDirectory(bin);
                // The script writes all its arguments to the file "opened" in the test folder, so
                // the test can read which path the label asked to open.
                File.WriteAllText(Path.Combine(bin, "xdg-open"), "#!/bin/sh\necho \"$@\" > \"" + Path.Combine(d.Folder, "opened") + "\"\n");
                // The execute bit is needed before the shell will run the script found on PATH.
                Process.Start("chmod", "+x " + Path.Combine(bin, "xdg-open")).WaitForExit();
                var path = Environment.GetEnvironmentVariable("PATH");
                // Prepending puts the script ahead of any other xdg-open. PATH is process-wide, so
                // the finally block restores it even when the wait times out.
                Environment.SetEnvironmentVariable("PATH", bin + ":" + path);
                try
                {
                    // A label has no PerformClick, so its protected OnClick is invoked through
                    // reflection on the UI thread to raise its Click handlers.
                    d.OnUi(() => typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(d.C("label31"), new object[] { EventArgs.Empty }));
                    d.WaitFor(() => File.Exists(Path.Combine(d.Folder, "opened")) && File.ReadAllText(Path.Combine(d.Folder, "opened")).Trim() != "", 30, "xdg-open");
                }
                finally { Environment.SetEnvironmentVariable("PATH", path); }
                // The path that must reach xdg-open is the log file in the working folder.
                Assert.Equal(Path.Combine(d.Folder, "CamAzureDeployer.log"), File.ReadAllText(Path.Combine(d.Folder, "opened")).Trim());
                Assert.Empty(d.Messages);
            }
        }

        [Fact]
        public void Suscribe_button_subscribes_the_tenant_once()
        {
            using (var d = new WizardDriver(_standIns))
            {
                Flows.UpToCreate(d, "debugsub");
                d.OnUi(() => ((TabControl)d.C("tabControl1")).SelectedTab = (TabPage)d.C("TabPagedebug"));
                d.Click("BTSuscribe");
                d.WaitForMessage("Subscription succesfull");
                var customer = WizardDriver.GetJson(StandIns.Http + "/_standin/customers/" + Flows.Tenant);
                Assert.True((bool)customer["subscribed"]);
                Assert.Equal(Flows.Pat, (string)customer["pat"]);
                Assert.Equal(Flows.Org, (string)customer["url"]);
                Assert.Equal("Standard", (string)customer["templateddeployed"]);
                // A second press for the same tenant must be refused with the failure message.
                d.Click("BTSuscribe");
                d.WaitForMessage("We could not make the subscription");
            }
        }
    }
}
