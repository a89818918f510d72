/*
 * End-to-end tests of the wizard's Create tab. Most tests reach the tab through Flows.UpToCreate,
 * choose a cache folder and press Start. They then check the step check marks and what the run
 * left behind, read back as JSON from Azure DevOps REST paths and from the customer records under
 * StandIns.Http. Two tests call AzureDevopshelper directly and invoke the Wizard's non-public
 * PushAllfiles through reflection. One test switches the shared pushfunctions setting off and
 * restores it in a finally block, so later tests see the default again.
 */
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

        /// <summary>
        /// The marks are listed in step order. Existing_group_steps_1_to_4 relies on the first five
        /// (download, create app, create secret, resource group and permissions) via Take(5).
        /// </summary>
        static readonly string[] CheckMarks = { "Check0Download", "Check1CreateApp", "Check2CreateSecret", "Check3ResGroup", "Check4AssisnPer", "check5CreateAzureProject", "check6devopsendpoint", "check7armpushed", "check8pipecreated", "check82CreateSecret", "check9ArmDeploymentCreated", "check10pushcodefunc", "check11funcpipe", "check12deployfunc", "Check9subscribe" };

        /// <summary>
        /// This creates a "cache" folder under the driver's folder, answers the folder dialog with
        /// it, and waits until the label shows the chosen path. It is internal static so that other
        /// test classes can reuse it.
        /// </summary>
        internal static void ChooseCacheFolder(WizardDriver d)
        {
            var cache = Path.Combine(d.Folder, "cache");
            Directory.CreateDirectory(cache);
            d.Click("btcachefolder");
            d.AnswerDialog(cache);
            d.WaitFor(() => d.C("lbcachefolder").Text == cache, what: "the cache folder");
        }

        /// <summary>
        /// This builds an organisation-level URL from a host and a relative path and fetches it
        /// with the PAT. Release definitions need the vsrm host, so callers pass it there.
        /// </summary>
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
                // A full run takes many steps, so this wait is given a longer limit than the
                // default.
                d.WaitForMessage("Process Finished", 180);
                foreach (var mark in CheckMarks)
                    Assert.True(d.Visible(mark), mark);
                Assert.False(string.IsNullOrEmpty(d.Text("TBappSecret")));

                var project = DevOps("_apis/projects/fullrun");
                string projectId = (string)project["id"];
                var repos = DevOps("fullrun/_apis/git/repositories")["value"];
                // Names are sorted so the comparison does not depend on the order the repositories
                // are listed in.
                Assert.Equal(new[] { "fullrun", "functions" }, repos.Select(r => (string)r["name"]).OrderBy(n => n));
                var first = DevOps("fullrun/_apis/git/repositories/" + repos.First(r => (string)r["name"] == "fullrun")["id"] + "/items?scopePath=/&recursionLevel=full")["value"].Select(i => (string)i["path"]).ToList();
                Assert.Contains("/azure-pipelines.yml", first);
                Assert.Contains("/deploymentParameters.json", first);
                var functions = DevOps("fullrun/_apis/git/repositories/" + repos.First(r => (string)r["name"] == "functions")["id"] + "/items?scopePath=/&recursionLevel=full")["value"].Select(i => (string)i["path"]).ToList();
                // This counts root-level folders: paths other than "/" with exactly one slash and
                // no dot. For example, "/etl-api" counts, "/etl-api/host.json" has two slashes and
                // "/functionsPipeline.yml" has a dot, so neither of those counts. Ten function
                // folders are expected.
                Assert.Equal(10, functions.Count(p => p != "/" && p.Count(ch => ch == '/') == 1 && !p.Contains(".")));
                Assert.Contains("/etl-api/host.json", functions);
                Assert.Contains("/functionsPipeline.yml", functions);
                Assert.Equal(2, DevOps("fullrun/_apis/pipelines")["value"].Count());
                Assert.Equal("BravitoDPSecrets", (string)DevOps("fullrun/_apis/distributedtask/variablegroups")["value"][0]["name"]);
                // Service endpoints are listed for the whole organisation, so only those whose
                // first project reference is this run's project are counted.
                Assert.Equal(2, DevOps("_apis/serviceendpoint/endpoints")["value"].Count(e => (string)e["serviceEndpointProjectReferences"][0]["projectReference"]["id"] == projectId));
                // Release definitions live on the vsrm host and are addressed by project id rather
                // than by name.
                var releases = DevOps(projectId + "/_apis/release/definitions", "vsrm.dev.azure.com")["value"].Select(r => (string)r["name"]).ToList();
                Assert.Equal(11, releases.Count);
                Assert.Contains("ContentMover", releases);
                Assert.Contains("fullrundev-io-etl-config", releases);

                // The customer record must now be marked subscribed and hold the functions
                // repository id and pipeline id that the run produced.
                var customer = WizardDriver.GetJson(StandIns.Http + "/_standin/customers/" + Flows.Tenant);
                Assert.True((bool)customer["subscribed"]);
                Assert.Equal((string)repos.First(r => (string)r["name"] == "functions")["id"], (string)customer["functionsrepoid"]);
                Assert.False(string.IsNullOrEmpty((string)customer["functionspipelineid"]));
            }
        }

        [Fact]
        public void Existing_group_steps_1_to_4_fill_the_Debug_boxes()
        {
            using (var d = new WizardDriver(_standIns))
            {
                Flows.UpToCreate(d, "rgtaken");
                // Ticking Existing Resource Group on the UI thread swaps in the resource group
                // list, which is awaited next.
                d.OnUi(() => ((CheckBox)d.C("CBExistingRG")).Checked = true);
                d.WaitFor(() => d.C("CBResourceGroup").Visible, what: "the resource group list");
                d.Pick("CBResourceGroup", "existing-rg");
                // Choosing a group fills in its region label, here the region of existing-rg.
                Assert.Equal("North Europe", d.Text("LbExistingRGRegion"));
                ChooseCacheFolder(d);
                d.Click("BTStartWizard");
                d.WaitForMessage("Process Finished", 180);
                // With an existing group only the first five marks are checked, since those steps
                // fill the Debug boxes.
                foreach (var mark in CheckMarks.Take(5))
                    Assert.True(d.Visible(mark), mark);
                Assert.Equal(d.Get<string>("_AppId"), d.Text("TBAppid"));
                // 36 is the length of a GUID in its hyphenated form.
                Assert.Equal(36, d.Text("TBappObjid").Length);
                Assert.False(string.IsNullOrEmpty(d.Text("TBappSecret")));
                Assert.Equal("existing-rg", d.Get<string>("_resourceGroup"));
                // The permission step logs the enterprise object id together with the group it
                // assigned rights in.
                Assert.Contains("Success setting permissions for the App with id " + d.Get<string>("_EntObjectId") + " in the RG existing-rg", File.ReadAllText(Path.Combine(d.Folder, "CamAzureDeployer.log")));
            }
        }

        [Fact]
        public void Start_refuses_an_incomplete_choice_and_Back_returns()
        {
            using (var d = new WizardDriver(_standIns))
            {
                Flows.UpToCreate(d, "refused");
                ChooseCacheFolder(d);
                // Clearing the region makes validation fail before any step runs.
                d.OnUi(() => ((ComboBox)d.C("CBRegions")).SelectedIndex = -1);
                d.Click("BTStartWizard");
                d.WaitForMessage("Error in the validation Please select a Region");
                // After a refusal the tab's controls are enabled again, which the next edits need.
                d.WaitFor(() => new[] { "BTStartWizard", "CBRegions", "CBExistingRG" }.All(c => d.C(c).Enabled), what: "Start, the region list and Existing Resource Group enabled");
                d.OnUi(() => ((CheckBox)d.C("CBExistingRG")).Checked = true);
                d.WaitFor(() => d.C("CBResourceGroup").Visible && d.C("BTStartWizard").Enabled, what: "the resource group list");
                // This clears the group choice so the existing-group branch of validation is hit.
                d.OnUi(() => ((ComboBox)d.C("CBResourceGroup")).SelectedIndex = -1);
                d.Click("BTStartWizard");
                d.WaitForMessage("Error in the validation Please select the existing Resource Group");
                // The app creation mark stays hidden, which shows that no step ran.
                Assert.False(d.Visible("Check1CreateApp"));
                d.WaitFor(() => d.C("BTStartWizardBack").Enabled, what: "Back enabled");
                // Back goes step by step: Create to Azure Devops Info, then to Cam Data, then to
                // Start. Each step removes the tab it left.
                d.Click("BTStartWizardBack");
                d.WaitFor(() => d.TabNames().Contains("Azure Devops Info"), what: "the Azure Devops Info tab");
                Assert.DoesNotContain("Create", d.TabNames());
                Assert.True(d.Visible("BTConfirmAzureDevopsConfig"));
                d.Click("BTConfirmAzureDevopsConfigBack");
                d.WaitFor(() => d.TabNames().Contains("Cam Data"), what: "the Cam Data tab");
                Assert.True(d.Visible("BTConfirmProsConfig"));
                d.Click("BTConfirmProsConfigBack");
                d.WaitFor(() => d.TabNames().Contains("Start"), what: "the Start tab");
                Assert.True(d.Visible("BTNextCamInfo"));
            }
            using (var d = new WizardDriver(_standIns))
            {
                Flows.UpToCreate(d, "nocache");
                // No cache folder was chosen, so Start stops with a message. Once one is chosen,
                // the same session can run.
                d.Click("BTStartWizard");
                d.WaitForMessage("Please select the cache directory");
                d.WaitFor(() => new[] { "BTStartWizard", "BTStartWizardBack", "CBRegions", "CBExistingRG" }.All(c => d.C(c).Enabled), what: "the tab enabled again");
                ChooseCacheFolder(d);
                d.Click("BTStartWizard");
                d.WaitForMessage("Process Finished", 180);
                Assert.True(d.Visible("Check1CreateApp"));
            }
            // The saved data names a different Azure AD account, and Start refuses because the
            // current login does not match it.
            var otherAccount = StartTests.DataWith(j => j["azure"]["azureAdAccount"] = "someone@else.example");
            using (var d = new WizardDriver(_standIns, otherAccount))
            {
                Flows.UpToCreate(d, "otheruser");
                ChooseCacheFolder(d);
                d.Click("BTStartWizard");
                Assert.Contains("On the last login you logged with the account someone@else.example", d.WaitForMessage("Sorry you have not logged in with the same user"));
                Assert.False(d.Visible("Check1CreateApp"));
            }
        }

        [Fact]
        public void Approval_feature_and_push_settings_shape_what_is_created()
        {
            try
            {
                // The setting is shared, so it is restored in finally even when an assertion
                // fails.
                CamAzureDeployer.Properties.Settings.Default.pushfunctions = false;
                using (var d = new WizardDriver(_standIns))
                {
                    Flows.UpToCreate(d, "etlrun", "ETL", approval: true);
                    ChooseCacheFolder(d);
                    d.Click("BTStartWizard");
                    d.WaitForMessage("Process Finished", 180);
                    // The push-code mark still shows even though pushing is switched off.
                    Assert.True(d.Visible("check10pushcodefunc"));
                    string projectId = (string)DevOps("_apis/projects/etlrun")["id"];
                    var releases = DevOps(projectId + "/_apis/release/definitions", "vsrm.dev.azure.com")["value"];
                    // The ETL feature yields eight release definitions, against eleven for Both.
                    Assert.Equal(8, releases.Count());
                    // The approver is looked up by name through the user entitlements filter. The
                    // first pre-deploy approval of every release's first environment must name
                    // that user.
                    var approver = WizardDriver.GetJson("https://vsaex.dev.azure.com/contoso/_apis/UserEntitlements?$filter=name eq '" + Flows.Approver + "'", Flows.Pat)["items"][0]["id"];
                    Assert.All(releases, r => Assert.Equal((string)approver, (string)r.SelectToken("environments[0].preDeployApprovals.approvals[0].approver.id")));
                    var repo = DevOps("etlrun/_apis/git/repositories")["value"].First(r => (string)r["name"] == "functions");
                    var items = DevOps("etlrun/_apis/git/repositories/" + repo["id"] + "/items?scopePath=/&recursionLevel=full")["value"].Select(i => (string)i["path"]);
                    // With pushfunctions off, the functions repository holds only its root and the
                    // pipeline file.
                    Assert.Equal(new[] { "/", "/functionsPipeline.yml" }, items);
                }
            }
            finally
            {
                CamAzureDeployer.Properties.Settings.Default.pushfunctions = true;
            }
            using (var d = new WizardDriver(_standIns))
            {
                Flows.UpToCreate(d, "csrun", "Content Sync");
                ChooseCacheFolder(d);
                d.Click("BTStartWizard");
                d.WaitForMessage("Process Finished", 180);
                string projectId = (string)DevOps("_apis/projects/csrun")["id"];
                var releases = DevOps(projectId + "/_apis/release/definitions", "vsrm.dev.azure.com")["value"];
                // Content Sync yields these five definitions. Without approval, every first
                // pre-deploy approval is automated.
                Assert.Equal(new[] { "ContentMover", "csrundev-io-contentsync-api", "csrundev-io-contentsync-process", "csrundev-io-contentsync-retry", "csrundev-io-etl-config" }, releases.Select(r => (string)r["name"]).OrderBy(n => n));
                Assert.All(releases, r => Assert.True((bool)r.SelectToken("environments[0].preDeployApprovals.approvals[0].isAutomated")));
                var parameters = DevOps("csrun/_apis/git/repositories")["value"].First(r => (string)r["name"] == "csrun");
                Assert.Contains("/deploymentParameters.json", DevOps("csrun/_apis/git/repositories/" + parameters["id"] + "/items?scopePath=/&recursionLevel=full")["value"].Select(i => (string)i["path"]));
            }
        }

        [Fact]
        public void A_step_the_stand_in_refuses_stops_the_run()
        {
            using (var d = new WizardDriver(_standIns))
            {
                Flows.UpToCreate(d, "raced");
                ChooseCacheFolder(d);
                // Someone else creates the project between the validation and Start.
                using (var c = new System.Net.Http.HttpClient())
                {
                    // Basic authentication with an empty user name and the PAT as the password,
                    // base64-encoded.
                    c.DefaultRequestHeaders.Add("Authorization", "Basic " + System.Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(":" + Flows.Pat)));
                    var body = new System.Net.Http.StringContent("{'name':'raced','capabilities':{'versioncontrol':{'sourceControlType':'Git'}}}");
                    // Creating "raced" up front makes the wizard's project step fail after
                    // validation has already passed.
                    Assert.True(c.PostAsync(Flows.Org + "/_apis/projects?api-version=6.0", body).Result.IsSuccessStatusCode);
                }
                d.Click("BTStartWizard");
                d.WaitForMessage("Something went wrong", 120);
                Assert.Contains("Azure project creation failed!!", d.Messages);
                // Steps up to permissions completed, and the project step's mark stays hidden.
                Assert.True(d.Visible("Check4AssisnPer"));
                Assert.False(d.Visible("check5CreateAzureProject"));
                // After the failure, Start and Back are enabled again so the user can retry or
                // leave.
                d.WaitFor(() => d.C("BTStartWizard").Enabled && d.C("BTStartWizardBack").Enabled, what: "Start and Back enabled");
            }
        }

        [Fact]
        public void Project_and_repository_lookups_load_only_what_exists()
        {
            using (var d = new WizardDriver(_standIns, open: false))
            {
                var azh = new AzureDevopshelper(Flows.Org, Flows.Pat);
                // The stand-in's existing project, like one made without a description, has none.
                Assert.True(azh.GetProject("existingproject").Result);
                Assert.Equal("existingproject", azh.LoadedProject.Name);
                Assert.True(azh.GetRepoId("existingproject").Result);
                // Looking up a repository that does not exist returns false and leaves RepoId as
                // Guid.Empty.
                Assert.False(azh.GetRepoId("functions").Result);
                Assert.Equal(System.Guid.Empty, azh.RepoId);
            }
        }

        [Fact]
        public void PushAllfiles_splits_a_folder_into_pushes_under_the_size_limit()
        {
            using (var d = new WizardDriver(_standIns))
            {
                var azh = new AzureDevopshelper(Flows.Org, Flows.Pat);
                // The same project, repository and last-commit calls come before createPush in the
                // second half of this test.
                Assert.True(azh.NewProject("batching").Result);
                Assert.True(azh.GetRepoId("batching").Result);
                Assert.True(azh.GetLastCommit("batching", azh.RepoId.ToString()).Result);
                var unzip = Path.Combine(d.Folder, "funcunzips");
                Directory.CreateDirectory(Path.Combine(unzip, "big"));
                Directory.CreateDirectory(Path.Combine(unzip, "small"));
                // The "big" folder holds two files of 10,000,000 bytes and "small" holds one tiny
                // file. The big folder is expected to go out in two pushes ("_0" and "_last") and
                // the small one in one, three commits in all.
                File.WriteAllBytes(Path.Combine(unzip, "big", "a.bin"), new byte[10000000]);
                File.WriteAllBytes(Path.Combine(unzip, "big", "b.bin"), new byte[10000000]);
                File.WriteAllText(Path.Combine(unzip, "small", "host.json"), "{}");
                // PushAllfiles reads the helper and the unzip folder from private wizard fields,
                // so these are set first.
                d.Set("azh", azh);
                d.Set("_FuncFolderPathUnzipfunc", unzip);
                // PushAllfiles is a non-public instance method, hence these binding flags.
                var push = typeof(Wizard).GetMethod("PushAllfiles", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
                // The method is invoked on the UI thread, and the Task<bool> it returns is awaited
                // with Result.
                Assert.True(d.OnUi(() => (System.Threading.Tasks.Task<bool>)push.Invoke(d.Wizard, null)).Result);
                var commits = DevOps("batching/_apis/git/repositories/" + azh.RepoId + "/commits")["value"].Select(c => (string)c["comment"]).ToList();
                Assert.Equal(3, commits.Count);
                Assert.Single(commits, c => c.StartsWith("Push wizard big_") && c.EndsWith("_0"));
                Assert.Single(commits, c => c.StartsWith("Push wizard big_") && c.EndsWith("_last"));
                Assert.Single(commits, c => c.StartsWith("Push wizard small_") && c.EndsWith("_last"));
                var items = DevOps("batching/_apis/git/repositories/" + azh.RepoId + "/items?scopePath=/&recursionLevel=full")["value"].Select(i => (string)i["path"]);
                // An ordinal sort gives a fixed expected order for the paths.
                Assert.Equal(new[] { "/", "/big", "/big/a.bin", "/big/b.bin", "/small", "/small/host.json" }, items.OrderBy(p => p, System.StringComparer.Ordinal));

                // Someone else pushes meanwhile, so the next push is refused and PushAllfiles fails.
                var other = new AzureDevopshelper(Flows.Org, Flows.Pat);
                Assert.True(other.GetProject("batching").Result && other.GetRepoId("batching").Result && other.GetLastCommit("batching", other.RepoId.ToString()).Result);
                Assert.True(other.createPush("Someone else", "/other.txt", "b3RoZXI=").Result);
                // The refused push makes PushAllfiles return false and leaves the service's
                // message in azh.Error.
                Assert.False(d.OnUi(() => (System.Threading.Tasks.Task<bool>)push.Invoke(d.Wizard, null)).Result);
                Assert.Contains("has already been updated by another client", azh.Error);
            }
        }
    }
}
