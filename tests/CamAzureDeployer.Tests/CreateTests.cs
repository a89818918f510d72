using System.IO;
using System.Linq;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;
using Xunit;

namespace CamAzureDeployer.Tests
{
    [Collection("ui")]
    public class CreateTests
    {
        readonly StandIns _standIns;
        public CreateTests(StandIns standIns) { _standIns = standIns; }

        static readonly string[] CheckMarks = { "Check0Download", "Check1CreateApp", "Check2CreateSecret", "Check3ResGroup", "Check4AssisnPer", "check5CreateAzureProject", "check6devopsendpoint", "check7armpushed", "check8pipecreated", "check82CreateSecret", "check9ArmDeploymentCreated", "check10pushcodefunc", "check11funcpipe", "check12deployfunc", "Check9subscribe" };

        internal static void ChooseCacheFolder(WizardDriver d)
        {
            var cache = Path.Combine(d.Folder, "cache");
            Directory.CreateDirectory(cache);
            d.Click("btcachefolder");
            d.AnswerDialog(cache);
            d.WaitFor(() => d.C("lbcachefolder").Text == cache, what: "the cache folder");
        }

        static JToken DevOps(string path, string host = "dev.azure.com") { return WizardDriver.GetJson("https://" + host + "/contoso/" + path, Flows.Pat); }

        [Fact]
        public void Start_runs_every_step_and_subscribes_the_tenant()
        {
            using (var d = new WizardDriver(_standIns))
            {
                Flows.UpToCreate(d, "fullrun", "Both");
                d.Pick("CBRegions", "West Europe");
                ChooseCacheFolder(d);
                d.Click("BTStartWizard");
                d.WaitForMessage("Process Finished", 180);
                foreach (var mark in CheckMarks)
                    Assert.True(d.Visible(mark), mark);
                Assert.False(string.IsNullOrEmpty(d.Text("TBappSecret")));

                var project = DevOps("_apis/projects/fullrun");
                string projectId = (string)project["id"];
                var repos = DevOps("fullrun/_apis/git/repositories")["value"];
                Assert.Equal(new[] { "fullrun", "functions" }, repos.Select(r => (string)r["name"]).OrderBy(n => n));
                var first = DevOps("fullrun/_apis/git/repositories/" + repos.First(r => (string)r["name"] == "fullrun")["id"] + "/items?scopePath=/&recursionLevel=full")["value"].Select(i => (string)i["path"]).ToList();
                Assert.Contains("/azure-pipelines.yml", first);
                Assert.Contains("/deploymentParameters.json", first);
                var functions = DevOps("fullrun/_apis/git/repositories/" + repos.First(r => (string)r["name"] == "functions")["id"] + "/items?scopePath=/&recursionLevel=full")["value"].Select(i => (string)i["path"]).ToList();
                Assert.Equal(10, functions.Count(p => p != "/" && p.Count(ch => ch == '/') == 1 && !p.Contains(".")));
                Assert.Contains("/etl-api/host.json", functions);
                Assert.Contains("/functionsPipeline.yml", functions);
                Assert.Equal(2, DevOps("fullrun/_apis/pipelines")["value"].Count());
                Assert.Equal("BravitoDPSecrets", (string)DevOps("fullrun/_apis/distributedtask/variablegroups")["value"][0]["name"]);
                Assert.Equal(2, DevOps("_apis/serviceendpoint/endpoints")["value"].Count(e => (string)e["serviceEndpointProjectReferences"][0]["projectReference"]["id"] == projectId));
                var releases = DevOps(projectId + "/_apis/release/definitions", "vsrm.dev.azure.com")["value"].Select(r => (string)r["name"]).ToList();
                Assert.Equal(11, releases.Count);
                Assert.Contains("ContentMover", releases);
                Assert.Contains("fullrundev-io-etl-config", releases);

                var customer = WizardDriver.GetJson(StandIns.Http + "/_standin/customers/" + Flows.Tenant);
                Assert.True((bool)customer["subscribed"]);
                Assert.Equal((string)repos.First(r => (string)r["name"] == "functions")["id"], (string)customer["functionsrepoid"]);
                Assert.False(string.IsNullOrEmpty((string)customer["functionspipelineid"]));
            }
        }
    }
}
