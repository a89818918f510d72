/*
 * Checks the Start tab. Choosing a deployment type sets the template URL, and logging in lists
 * tenants and subscriptions and loads the ARM template. Picking a tenant fills its id and domain,
 * and moving on replaces Start with Cam Data. Separate tests check the refusals: a disabled
 * subscription, no deployment type, a template that cannot be downloaded, and a failed login.
 */
using Xunit;

namespace CamAzureDeployer.Tests
{
    [Collection("ui")]
    public class StartTabTests
    {
        readonly StandIns _standIns;
        public StartTabTests(StandIns standIns) { _standIns = standIns; }

        [Fact]
        public void Login_lists_tenants_and_subscriptions_then_opens_Cam_Data()
        {
            using (var d = new WizardDriver(_standIns))
            {
                d.Pick("CBDeploymentType", "Premium");
                // The template URL follows the chosen type before any login.
                Assert.EndsWith("/templates/Premium.json", d.Get<string>("_urlgit"));
                d.Click("BTLogin");
                d.WaitFor(() => d.C("LBTenants").Visible, what: "the tenants list");
                Assert.True(d.Visible("lbARMTemplate"));
                Assert.Contains("Premium", d.Get<string>("_ArmTemplate"));
                Assert.Equal("User logged: admin@contoso.example", d.Text("LbAzureUserLogged"));
                Assert.Equal(3, d.OnUi(() => ((System.Windows.Forms.ComboBox)d.C("CBRegions")).Items.Count));

                // A tenant without subscriptions shows the no-subscriptions label.
                d.Pick("LBTenants", "Fabrikam");
                Assert.True(d.Visible("lbnosubscriptions"));
                d.Pick("LBTenants", "Contoso");
                Assert.Equal("7f1c2d3e-4a5b-4c6d-8e9f-0a1b2c3d4e5f", d.Text("TBTenantid"));
                Assert.Equal("contoso.example", d.Text("TBTenantDomain"));
                d.Pick("LBSubscriptions", "Contoso Production");
                Assert.True(d.Visible("BTNextCamInfo"));
                d.Click("BTNextCamInfo");
                d.WaitFor(() => System.Linq.Enumerable.Contains(d.TabNames(), "Cam Data"), what: "the Cam Data tab");
                // Start is removed once login is done, while Debug stays.
                Assert.Equal(new[] { "Debug", "Cam Data" }, d.TabNames());
            }
        }

        [Fact]
        public void Disabled_subscription_is_refused()
        {
            using (var d = new WizardDriver(_standIns))
            {
                d.Pick("CBDeploymentType", "Standard");
                d.Click("BTLogin");
                d.WaitFor(() => d.C("LBTenants").Visible, what: "the tenants list");
                d.Pick("LBTenants", "Contoso");
                d.Pick("LBSubscriptions", "Contoso Old");
                d.WaitForMessage("Suscription Disabled");
                // The Next button stays disabled after a disabled subscription is picked.
                Assert.False(d.OnUi(() => d.C("BTNextCamInfo").Enabled));
            }
        }

        [Fact]
        public void Login_refusals()
        {
            using (var d = new WizardDriver(_standIns))
            {
                d.Pick("CBDeploymentType", "Standard");
                // Clearing the selection after a pick leaves no type chosen, which Login must
                // refuse.
                d.OnUi(() => ((System.Windows.Forms.ComboBox)d.C("CBDeploymentType")).SelectedIndex = -1);
                d.Click("BTLogin");
                d.WaitForMessage("Please select a deployment type before log in.");

                d.Pick("CBDeploymentType", "Standard");
                // Pointing the private template URL at a file the server lacks makes the download
                // fail.
                d.Set("_urlgit", StandIns.Http + "/templates/Missing.json");
                d.Click("BTLogin");
                Assert.Contains("Error downloading ARM Template", d.WaitForMessage("Something went wrong"));
                // The tenants list stays hidden after a failed download.
                Assert.False(d.Visible("LBTenants"));
            }
            var noAccount = StartTests.DataWith(j => j["azure"]["account"] = "");
            using (var d = new WizardDriver(_standIns, noAccount))
            {
                d.Pick("CBDeploymentType", "Standard");
                d.Click("BTLogin");
                Assert.Contains("Login Fail", d.WaitForMessage("Something went wrong"));
                Assert.Equal("Login Failed", d.Text("lbwarning"));
                // Login is enabled again after the failure, so the user can retry.
                Assert.True(d.OnUi(() => d.C("BTLogin").Enabled));
            }
        }
    }
}
