/*
 * Drives the UpdatePat dialog end to end through a WizardDriver. One test takes a subscribed
 * tenant from validation to a stored new PAT. The other walks the refusals (short tenant id, no
 * domain chosen, unsubscribed tenant, short PAT) and then cancels. Each step types into or clicks
 * named controls and waits on label text or visibility, and the stored PAT is read back as JSON
 * over HTTP to confirm what was written or left alone.
 */
using Xunit;

namespace CamAzureDeployer.Tests
{
    /// <summary>
    /// Tests in the same xUnit collection run one at a time, so UI drivers sharing "ui" never
    /// overlap.
    /// </summary>
    [Collection("ui")]
    public class UpdatePatTests
    {
        /// <summary>
        /// This tenant id is 36 characters, which meets the minimum length enforced by the rule
        /// checked in Refusals_and_Cancel.
        /// </summary>
        const string Subscribed = "b2c3d4e5-f6a7-4b8c-9d0e-1f2a3b4c5d6e";
        const string SubscribedSecret = "S3cretKeyForTheSubscribedTenant2";
        readonly StandIns _standIns;
        public UpdatePatTests(StandIns standIns) { _standIns = standIns; }

        /// <summary>
        /// Clicks the wizard's button, then finds the opened form that is an UpdatePat; callers
        /// pass the returned dialog to every later lookup so control names resolve inside it.
        /// </summary>
        static UpdatePat Open(WizardDriver d)
        {
            d.Click("btUpdateAzuredevopsPat");
            return (UpdatePat)d.OpenForm(f => f is UpdatePat);
        }

        [Fact]
        public void Subscribed_tenant_gets_its_new_PAT()
        {
            using (var d = new WizardDriver(_standIns))
            {
                var dialog = Open(d);
                d.Type("TBProsTenantid", Subscribed, dialog);
                d.Type("TBProssecret", SubscribedSecret, dialog);
                // A domain must be selected before Validate, since Refusals_and_Cancel shows that
                // an unset domain ends in the unexpected-error message.
                d.OnUi(() => ((System.Windows.Forms.ComboBox)d.C("CBProsTenantDomain", dialog)).SelectedItem = "sampletenant.example");
                // Confirms the wizard targets the StandIns HTTP address, so the read-back below
                // checks the same store the dialog writes to.
                Assert.Equal(StandIns.Http + "/io", d.Wizard.Awsendpoint);
                d.Click("btvalidate", dialog);
                // The test polls because the Update button appears only some time after a
                // successful validation.
                d.WaitFor(() => d.C("btupdate", dialog).Visible, what: "the Update button");
                Assert.True(d.Visible("TBAzurePat", dialog));
                d.Type("TBAzurePat", "newpat0123456789", dialog);
                d.Click("btupdate", dialog);
                d.WaitFor(() => d.C("lberror", dialog).Text == "That tenant Azure devops PAT token was updated", what: "the update");
                // Reading the customer record back proves the PAT was persisted, not merely
                // reported in the label.
                Assert.Equal("newpat0123456789", (string)WizardDriver.GetJson(StandIns.Http + "/_standin/customers/" + Subscribed)["pat"]);
            }
        }

        [Fact]
        public void Refusals_and_Cancel()
        {
            using (var d = new WizardDriver(_standIns))
            {
                var dialog = Open(d);
                // "short" is under the 36-character minimum, so validation refuses it with the
                // length message.
                d.Type("TBProsTenantid", "short", dialog);
                d.Type("TBProssecret", SubscribedSecret, dialog);
                d.Click("btvalidate", dialog);
                d.WaitFor(() => d.C("lberror", dialog).Text.StartsWith("Tenand id and secrect can not be empty and Tenant id must have at least 36"), what: "the length rule");

                // With no domain chosen the validation throws; Validate stays usable for a retry.
                d.Type("TBProsTenantid", Flows.Tenant, dialog);
                d.Type("TBProssecret", Flows.Secret, dialog);
                d.OnUi(() => ((System.Windows.Forms.ComboBox)d.C("CBProsTenantDomain", dialog)).SelectedIndex = -1);
                d.Click("btvalidate", dialog);
                d.WaitForMessage("Unexpected error, please send the log to the support center");
                d.WaitFor(() => d.C("btvalidate", dialog).Enabled, what: "Validate enabled again");
                d.OnUi(() => ((System.Windows.Forms.ComboBox)d.C("CBProsTenantDomain", dialog)).SelectedItem = "sampletenant.example");

                d.Type("TBProsTenantid", Flows.Tenant, dialog);
                d.Type("TBProssecret", Flows.Secret, dialog);
                d.Click("btvalidate", dialog);
                // Flows.Tenant passes the length rule but is refused as not subscribed, so Update
                // must stay hidden.
                d.WaitFor(() => d.C("lberror", dialog).Text.StartsWith("That tenant id is not suscribed"), what: "the not subscribed refusal");
                Assert.False(d.Visible("btupdate", dialog));

                d.Type("TBProsTenantid", Subscribed, dialog);
                d.Type("TBProssecret", SubscribedSecret, dialog);
                d.Click("btvalidate", dialog);
                d.WaitFor(() => d.C("btupdate", dialog).Visible, what: "the Update button");
                // A PAT this short is refused before anything is saved.
                d.Type("TBAzurePat", "short", dialog);
                d.Click("btupdate", dialog);
                d.WaitFor(() => d.C("lberror", dialog).Text.StartsWith("Pat Token can not be empty"), what: "the PAT rule");
                // The refused update leaves the record at its earlier PAT.
                Assert.Equal("oldpat0123456789", (string)WizardDriver.GetJson(StandIns.Http + "/_standin/customers/" + Subscribed)["pat"]);

                d.Click("btcancel", dialog);
                // Cancel may either dispose the form or just hide it; either one counts as closed.
                d.WaitFor(() => dialog.IsDisposed || !dialog.Visible, what: "the dialog to close");
            }
        }
    }
}
