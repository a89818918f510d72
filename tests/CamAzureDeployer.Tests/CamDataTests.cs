/*
 * UI tests for the wizard's Cam Data tab. Each test signs in with Flows.Login and then works
 * through a WizardDriver built on the shared StandIns fixture. The tests load a parameters file
 * and edit the vnet dialog, break one field at a time to check each validation message, and enter
 * tenants that the customer service refuses. Each driver sits in a using block, so it is disposed
 * when its test ends.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace CamAzureDeployer.Tests
{
    /// <summary>
    /// xUnit runs tests that share a collection one after another. This keeps the UI tests from
    /// driving forms in parallel.
    /// </summary>
    [Collection("ui")]
    public class CamDataTests
    {
        readonly StandIns _standIns;
        /// <summary>
        /// xUnit passes in the StandIns instance that the "ui" collection provides as a fixture.
        /// </summary>
        public CamDataTests(StandIns standIns) { _standIns = standIns; }

        [Fact]
        public void Load_from_file_vnet_settings_and_customer_Go_open_Azure_Devops_Info()
        {
            using (var d = new WizardDriver(_standIns))
            {
                Flows.Login(d);
                // The load button opens a file dialog, and AnswerDialog supplies the sample file's
                // path to it.
                d.Click("BtLoadconfigjson");
                d.AnswerDialog(Path.Combine(StandIns.Repo, "stubs", "sample-parameters.json"));
                // The test waits for the tenant id to appear before asserting anything, because
                // the other fields are checked only once the load has filled this one.
                d.WaitFor(() => d.C("TBProsTenantid").Text == Flows.Tenant, what: "the loaded tenant id");
                Assert.Equal("Both", d.Text("CBProsFeature"));
                Assert.Equal("https://dev.azure.com/contoso", d.Text("TBAzureurl"));
                d.Pick("CBProsTenantDomain", "sampletenant.example");

                d.Click("btvnet");
                var dialog = d.OpenForm(f => f is VnetConfig);
                Assert.Equal("10.0.0.0", d.Text("TBVnetPrefix", dialog));
                d.Type("TBVnetPrefix", "10.300.0.0", dialog);
                d.Click("btok", dialog);
                d.WaitFor(() => d.C("lberror", dialog).Text.Contains("valid IP"), what: "the vnet error");
                Assert.True(d.OnUi(() => dialog.Visible));
                d.Type("TBVnetPrefix", "10.8.0.0", dialog);
                d.Type("TBVnetMask", "16", dialog);
                d.Type("TBVnetName", "CustomerVnet", dialog);
                d.Click("btok", dialog);
                d.WaitFor(() => dialog.IsDisposed || !dialog.Visible, what: "the vnet dialog to close");
                Assert.Equal("10.8.0.0/16", d.Get<vnetdata>("vnetdata").vnetprefixs);

                // Confirming replaces the Cam Data tab with Azure Devops Info. The app name and
                // endpoint come from the loaded file, and the vnet name is written to the log.
                d.Click("BTConfirmProsConfig");
                d.WaitFor(() => d.TabNames().Contains("Azure Devops Info"), what: "the Azure Devops Info tab");
                Assert.DoesNotContain("Cam Data", d.TabNames());
                Assert.Equal("sample01", d.Text("TBAppName"));
                Assert.Equal(StandIns.Http + "/io", d.Get<string>("_awsendpoint"));
                Assert.Contains("vnet vnetname -> CustomerVnet", File.ReadAllText(Path.Combine(d.Folder, "CamAzureDeployer.log")));
            }
        }

        [Fact]
        public void Form_rules_each_stop_Next_with_their_message()
        {
            using (var d = new WizardDriver(_standIns))
            {
                Flows.Login(d);
                // Each tuple breaks exactly one field on top of a valid fill, paired with a
                // fragment of the lberror text it must produce. Note that a malformed tenant id
                // such as "short-id" is expected to give the "can not be empty" message.
                var cases = new (string field, string value, string message)[]
                {
                    ("TBProsTenantid", "short-id", "Tenant id can not be empty"),
                    ("TBProsEncripKey", "tooshort", "Encripted key"),
                    ("TBProssecret", "", "Secret key can not be empty"),
                    ("TBProsUniqueName", "Sample01", "uppercase"),
                    ("TBProsUniqueName", "ab", "at least 3 characters"),
                    ("TBProsUniqueName", "averylongname", "maximun of 11"),
                    ("TBProsUniqueName", "has space", "nor have spaces"),
                    ("TBProsLogin", "admin user", "Admin Login"),
                    ("TBProsPassword", "", "Admin Passwords"),
                };
                foreach (var c in cases)
                {
                    // The form is refilled on every pass, so only the field under test is ever
                    // invalid.
                    Flows.FillCamData(d);
                    d.Type(c.field, c.value);
                    d.Click("BTConfirmProsConfig");
                    d.WaitFor(() => d.C("lberror").Visible && d.C("lberror").Text.Contains(c.message), what: c.message);
                    // Cam Data still being listed shows that Next was refused.
                    Assert.Contains("Cam Data", d.TabNames());
                }
                Flows.FillCamData(d);
                // A combo box cannot be emptied by typing, so its selection is cleared directly on
                // the UI thread.
                d.OnUi(() => ((ComboBox)d.C("CBProsFeature")).SelectedIndex = -1);
                d.Click("BTConfirmProsConfig");
                d.WaitFor(() => d.C("lberror").Text.Contains("Features can not be empty"), what: "the feature rule");
            }
        }

        [Fact]
        public void Partial_and_broken_files_load_what_they_can()
        {
            using (var d = new WizardDriver(_standIns))
            {
                Flows.Login(d);
                var partial = Path.Combine(d.Folder, "partial.json");
                // The file holds only the tenant id and Features. Those two load, and the first
                // missing required value, the encrypted key, heads the error list.
                File.WriteAllText(partial, "{'parameters':{'BravitoTenantId':{'value':'" + Flows.Tenant + "'},'Features':{'value':'ETL'}}}");
                d.Click("BtLoadconfigjson");
                d.AnswerDialog(partial);
                d.WaitFor(() => d.C("lberror").Visible, what: "the load errors");
                Assert.Equal(Flows.Tenant, d.Text("TBProsTenantid"));
                Assert.Equal("ETL", d.Text("CBProsFeature"));
                Assert.StartsWith("Errors in json file : Encripted key", d.Text("lberror"));

                var broken = Path.Combine(d.Folder, "broken.json");
                // This JSON is cut off mid-object, so the load fails as a whole and a message box
                // is shown instead of field errors.
                File.WriteAllText(broken, "{ 'parameters': ");
                d.Click("BtLoadconfigjson");
                d.AnswerDialog(broken);
                d.WaitForMessage("Error in the json file");
            }
        }

        [Fact]
        public void Customer_service_refusals_keep_Cam_Data_and_Back_returns_to_Start()
        {
            using (var d = new WizardDriver(_standIns))
            {
                Flows.Login(d);
                // There are three refusals: a known tenant with a wrong secret, an already
                // subscribed tenant, and an unknown tenant id. Each message starts with "Tenant is
                // not valid" and goes on to the reason.
                var cases = new (string tenant, string secret, string message)[]
                {
                    (Flows.Tenant, "WrongSecretForTheSampleTenant000", "Tenant exists but secret is not valid"),
                    ("b2c3d4e5-f6a7-4b8c-9d0e-1f2a3b4c5d6e", "S3cretKeyForTheSubscribedTenant2", "Tenant Already Subscribed"),
                    ("ffffffff-f6a7-4b8c-9d0e-1f2a3b4c5d6e", Flows.Secret, "not found for domain"),
                };
                foreach (var c in cases)
                {
                    Flows.FillCamData(d, tenant: c.tenant, secret: c.secret);
                    d.Click("BTConfirmProsConfig");
                    Assert.StartsWith("Tenant is not valid", d.WaitForMessage(c.message));
                    Assert.Contains("Cam Data", d.TabNames());
                    Assert.DoesNotContain("Azure Devops Info", d.TabNames());
                }
                // Back from Cam Data removes that tab and shows Start with its Next button again.
                d.Click("BTConfirmProsConfigBack");
                d.WaitFor(() => d.TabNames().Contains("Start"), what: "the Start tab");
                Assert.DoesNotContain("Cam Data", d.TabNames());
                Assert.True(d.Visible("BTNextCamInfo"));
            }
        }
    }
}
