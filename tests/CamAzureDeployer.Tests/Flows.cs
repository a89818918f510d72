/*
 * Replays the wizard's tabs in a user's order, Start login, then Cam Data, then Azure Devops Info,
 * so tests can begin at a later tab. Each step fills or picks controls by field name, clicks the
 * tab's confirm button and waits for the next tab to appear, so the following step finds its
 * controls. The steps must run in that order, as UpToCreate runs them.
 */
using System.Windows.Forms;
using Xunit;

namespace CamAzureDeployer.Tests
{
    /// <summary>The user's path through the tabs, for tests that start further on.</summary>
    public static class Flows
    {
        /// <summary>
        /// These are the sample values the flows type by default; tests that pass other values can
        /// trigger refusals.
        /// </summary>
        public const string Tenant = "a1b2c3d4-e5f6-4a7b-8c9d-0e1f2a3b4c5d";
        public const string Secret = "S3cretKeyForTheSampleTenant00001";
        public const string Org = "https://dev.azure.com/contoso";
        public const string Pat = "contosopat0123456789abcdefghij";
        public const string Owner = "owner@contoso.example";
        public const string Approver = "approver@contoso.example";

        public static void Login(WizardDriver d, string type = "Standard")
        {
            // Pick selects by exact item text, so these names must match the list entries exactly.
            d.Pick("CBDeploymentType", type);
            d.Click("BTLogin");
            d.WaitFor(() => d.C("LBTenants").Visible, what: "the tenants list");
            d.Pick("LBTenants", "Contoso");
            d.Pick("LBSubscriptions", "Contoso Production");
            d.Click("BTNextCamInfo");
            d.WaitFor(() => System.Linq.Enumerable.Contains(d.TabNames(), "Cam Data"), what: "the Cam Data tab");
        }

        /// <summary>
        /// Only types and picks without confirming, so a test can change a field before pressing
        /// confirm itself.
        /// </summary>
        public static void FillCamData(WizardDriver d, string unique = "sample01", string feature = "Both", string tenant = Tenant, string secret = Secret)
        {
            d.Type("TBProsTenantid", tenant);
            d.Type("TBProsEncripKey", "EncryptedKeyForTheSampleTenant01");
            d.Type("TBProssecret", secret);
            d.Pick("CBProsFeature", feature);
            d.Pick("CBProsIsprod", "false");
            d.Pick("CBProsEnv", "dev");
            d.Type("TBProsUniqueName", unique);
            d.Pick("CBProsTopLevelDom", "io");
            d.Type("TBProsLogin", "azureadmin");
            d.Type("TBProsPassword", "Adm1nPassw0rd!");
            d.Pick("CBProsTenantDomain", "sampletenant.example");
        }

        public static void CamData(WizardDriver d, string unique = "sample01", string feature = "Both")
        {
            FillCamData(d, unique, feature);
            d.Click("BTConfirmProsConfig");
            d.WaitFor(() => System.Linq.Enumerable.Contains(d.TabNames(), "Azure Devops Info"), what: "the Azure Devops Info tab");
        }

        /// <summary>
        /// The Devops tab must already be shown, as CamData leaves it.
        /// </summary>
        public static void DevOps(WizardDriver d, bool approval = false)
        {
            d.Type("TBAzureurl", Org);
            d.Type("TBAzurePat", Pat);
            d.Type("TBAzurePatPush", Pat);
            d.Type("TBAzureOwnemail", Owner);
            if (approval)
            {
                // The approver address is typed only after the check box is ticked, because
                // ticking it shows the box.
                d.OnUi(() => ((CheckBox)d.C("CBAzureDevopsAddApproval")).Checked = true);
                d.Type("TBAzureAuthemail", Approver);
            }
            d.Click("BTConfirmAzureDevopsConfig");
            d.WaitFor(() => System.Linq.Enumerable.Contains(d.TabNames(), "Create"), what: "the Create tab");
        }

        /// <summary>
        /// The unique name becomes the Devops project and resource group name, so tests pass their
        /// own name to keep their resources apart.
        /// </summary>
        public static void UpToCreate(WizardDriver d, string unique = "sample01", string feature = "Both", bool approval = false)
        {
            Login(d);
            CamData(d, unique, feature);
            DevOps(d, approval);
        }
    }
}
