/*
 * Checks the Azure Devops Info tab, reached in both tests through Flows.Login and Flows.CamData. A
 * valid set of entries removes the tab and opens Create. Each kind of bad entry is refused with
 * its own message, while the tab stays and the validation flag stays false.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace CamAzureDeployer.Tests
{
    [Collection("ui")]
    public class DevOpsInfoTests
    {
        readonly StandIns _standIns;
        public DevOpsInfoTests(StandIns standIns) { _standIns = standIns; }

        [Fact]
        public void Validated_information_opens_the_Create_tab()
        {
            using (var d = new WizardDriver(_standIns))
            {
                Flows.Login(d);
                Flows.CamData(d);
                // The approver email box stays hidden until the approval check box is ticked.
                Assert.False(d.Visible("TBAzureAuthemail"));
                d.OnUi(() => ((CheckBox)d.C("CBAzureDevopsAddApproval")).Checked = true);
                Assert.True(d.Visible("TBAzureAuthemail") && d.Visible("lbuseremail") && d.Visible("tbazuredevopsmailinfo"));
                Flows.DevOps(d, approval: true);
                // On success the Devops tab is removed from the tab control.
                Assert.DoesNotContain("Azure Devops Info", d.TabNames());
                // The resource group box is filled with the unique name given in Cam Data.
                Assert.Equal("sample01", d.Text("TBResourceGroup"));
                Assert.True(d.Get<bool>("validateazuredevops"));
                Assert.Empty(d.Messages);
            }
        }

        [Fact]
        public void Refusals_keep_the_tab_and_Back_returns_to_Cam_Data()
        {
            using (var d = new WizardDriver(_standIns))
            {
                Flows.Login(d);
                Flows.CamData(d);
                // Each case names one field to spoil, its bad value, whether approval is on, and a
                // fragment of the expected message. The approver case needs approval on, or its
                // box would not be checked.
                var cases = new (string field, string value, bool approval, string message)[]
                {
                    ("TBAzureOwnemail", "not-an-email", false, "valid email for the owner"),
                    ("TBAzureurl", "https://dev.azure.com/nosuchorg", false, "please review the url and pat"),
                    ("TBAzurePat", "wrongpat", false, "please review the url and pat"),
                    ("TBAppName", "existingproject", false, "The azure devops project existingproject already exists"),
                    ("TBAzureOwnemail", "stranger@contoso.example", false, "The user owner does not exists"),
                    ("TBAzureAuthemail", "stranger@contoso.example", true, "The user approval does not exists"),
                    ("TBAzureurl", "https://example.com/contoso", false, "Unexpected Error"),
                };
                foreach (var c in cases)
                {
                    // All fields are reset to valid values before each case, so only one field is
                    // wrong at a time.
                    d.Type("TBAppName", "sample01");
                    d.Type("TBAzureurl", Flows.Org);
                    d.Type("TBAzurePat", Flows.Pat);
                    d.Type("TBAzureOwnemail", Flows.Owner);
                    d.Type("TBAzureAuthemail", Flows.Approver);
                    d.OnUi(() => ((CheckBox)d.C("CBAzureDevopsAddApproval")).Checked = c.approval);
                    d.Type(c.field, c.value);
                    // The timer thread adds to Messages, so it is cleared under the same lock.
                    // Clearing keeps an earlier case's message from satisfying this case's wait.
                    lock (d.Messages) d.Messages.Clear();
                    d.Click("BTConfirmAzureDevopsConfig");
                    d.WaitForMessage(c.message);
                    Assert.Contains("Azure Devops Info", d.TabNames());
                    Assert.False(d.Get<bool>("validateazuredevops"));
                }
                // The test waits for Back to be enabled before clicking it.
                d.WaitFor(() => d.C("BTConfirmAzureDevopsConfigBack").Enabled, what: "Back enabled");
                d.Click("BTConfirmAzureDevopsConfigBack");
                d.WaitFor(() => d.TabNames().Contains("Cam Data"), what: "the Cam Data tab");
                Assert.DoesNotContain("Azure Devops Info", d.TabNames());
                // Back removes the Devops tab and shows the Cam Data confirm button again.
                Assert.True(d.Visible("BTConfirmProsConfig"));
            }
        }
    }
}
