/*
 * Lets a user replace the Azure DevOps PAT stored for an existing subscription in two stages,
 * using state held by the parent Wizard. Picking a tenant domain looks up an endpoint in the
 * wizard's account map. Validate checks the tenant id and secret against the endpoint and, if they
 * are accepted, locks the credential fields and reveals the PAT box with Update and Cancel. Update
 * then sends the locked credentials, the domain and the new PAT in one request. One progress bar
 * and label serve both calls, and every outcome is reported through lberror and the wizard's log.
 */
using log4net;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Net.Http;
using System.Windows.Forms;

namespace CamAzureDeployer
{
    public partial class UpdatePat : Form
    {
        /// <summary>
        /// The owning wizard, which supplies the log, the domain list, the domain-to-endpoint map
        /// and the endpoint that both AwsHelper instances are built from.
        /// </summary>
        private Wizard _parent;

        public UpdatePat(Wizard parent)
        {

            InitializeComponent();
            // _parent must be set before the handler is wired and the list is bound, because
            // binding can select an item and run the domain handler, which reads _parent.
            _parent = parent;
            // Mono raises no TextChanged when a DropDownList's selection changes, so the endpoint
            // also follows the selection.
            CBProsTenantDomain.SelectedIndexChanged += CBProsTenantDomain_TextChanged;
            CBProsTenantDomain.DataSource = _parent.lis;
            tbinfo.Text = "Please before updating your Azure Devops PAT be sure that this is needed and it was requested by your Belrorix representative. " + Environment.NewLine +
                "To create the new PAT follow the instructions as indicated in the documentation for this product.";
            tbinfo.Enabled = false;
            _parent.log.Info("Entering in pat update feature");
        }

        /// <summary>
        /// Stage one. The PAT controls stay hidden until this handler accepts the credentials. Its
        /// own catch is the only handler for its exceptions.
        /// </summary>
        private async void btvalidate_Click(object sender, EventArgs e)
        {
            try
            {
                // A tenant id shorter than 36 characters or a secret shorter than 32 is rejected
                // before any network call.
                if (string.IsNullOrWhiteSpace(TBProsTenantid.Text) || TBProsTenantid.Text.Length < 36 || string.IsNullOrWhiteSpace(TBProssecret.Text) || TBProssecret.Text.Length < 32)
                {
                    this.lberror.Text = "Tenand id and secrect can not be empty and Tenant id must have at least 36 characteres and secrect atleast 32 characters";
                }
                else
                {
                    this.lberror.Text = "";
                    // The button stays disabled unless validation fails or throws. After a
                    // successful check the credential fields are locked, so the PAT update uses
                    // exactly the values that were validated.
                    btvalidate.Enabled = false;
                    progressBar1.Visible = true;
                    lbprogressbar.Visible = true;
                    // The Marquee style is set only here. The update handler reuses the bar and
                    // keeps this style.
                    this.progressBar1.MarqueeAnimationSpeed = 30;
                    this.progressBar1.Style = ProgressBarStyle.Marquee;
                    lbprogressbar.Text = "Please wait we are validating the information";

                    //validate that the customer information exists
                    AwsHelper aws = new AwsHelper(_parent.Awsendpoint);
                    // Only the id, secret and domain are assigned at this stage. pat is not
                    // assigned.
                    AwsHelper.suscriptionclass post = new AwsHelper.suscriptionclass();
                    post.garvizaTenantid = this.TBProsTenantid.Text;
                    post.garvizaSecret = this.TBProssecret.Text;
                    // If no domain is selected, SelectedItem is null and this call throws. The
                    // catch below then re-enables Validate.
                    post.prostenantdomain = this.CBProsTenantDomain.SelectedItem.ToString();
                    this._parent.log.Info($"Tenant id to update -> {this.TBProsTenantid.Text}");
                    this._parent.log.Info("Secret -> ****");
                    this._parent.log.Info($"Domain -> {this.CBProsTenantDomain.SelectedItem.ToString()}");
                    bool res = await aws.ValidateCustomer(post);
                    // The PAT controls are revealed only when ValidateCustomer returns false and
                    // Alreaysuscribed is set on the helper. Every other combination goes to the
                    // else branch.
                    if (!res && aws.Alreaysuscribed)
                    {
                        //mostrar opcion de insert de pat
                        this.lbpat.Visible = true;
                        this.TBAzurePat.Visible = true;
                        this.btupdate.Visible = true;
                        btcancel.Visible = true;
                        TBProsTenantid.Enabled = false;
                        TBProssecret.Enabled = false;
                        CBProsTenantDomain.Enabled = false;
                        btvalidate.Enabled = false;
                        this._parent.log.Info($"Information is valid, we can update the PAT");
                    }
                    else
                    {
                        // The credential fields were never locked on this path, so the user can
                        // correct them and try again.
                        btvalidate.Enabled = true;
                        this.lberror.Text = "That tenant id is not suscribed to automatic updates. Please first run the wizard";
                        _parent.log.Error(this.lberror.Text);
                    }


                }






            }
            catch (Exception ex)
            {
                // Any exception ends here, including a failed request or a null domain selection.
                // Validate is re-enabled and the fields keep their state.
                this._parent.log.Error($"Unexpected error 787a -> {ex.Message}");
                btvalidate.Enabled = true;
                MessageBox.Show("Unexpected error, please send the log to the support center");
            }
            finally
            {
                // This runs on every path, including the early length rejection, where the bar was
                // never shown.
                progressBar1.Visible = false;
                lbprogressbar.Visible = false;
            }
        }

        /// <summary>
        /// Stores the endpoint for the chosen domain in _parent._awsendpoint, taken from
        /// _accountsinfo. It is attached to both TextChanged and SelectedIndexChanged, so one
        /// selection can run it twice with the same result.
        /// </summary>
        private void CBProsTenantDomain_TextChanged(object sender, EventArgs e)
        {
            try
            {
                if (!string.IsNullOrWhiteSpace(this.CBProsTenantDomain.SelectedItem.ToString()))
                {
                    // If the lookup or a null selection throws, the previous endpoint stays in
                    // place, and the failure is only logged and shown.
                    _parent._awsendpoint = _parent._accountsinfo[this.CBProsTenantDomain.SelectedItem.ToString()];
                    _parent.log.Info($"Aws endpoint - > {_parent._awsendpoint}");
                }
            }
            catch (Exception ex)
            {
                _parent.log.Error($"Unexpected error 7s87a -> {ex.Message}");
                MessageBox.Show("Error loading the endpoint information, please send the log to the support center");
            }
        }

        private async void btupdate_Click(object sender, EventArgs e)
        {
            try
            {
                // Only the length is checked. For example, a 9-character PAT is rejected and a
                // 10-character one is sent.
                if (string.IsNullOrWhiteSpace(TBAzurePat.Text) || TBAzurePat.Text.Length < 10)
                {
                    this.lberror.Text = "Pat Token can not be empty and id must have at least 10 characteres";
                }
                else
                {
                    this.lberror.Text = "";
                    this._parent.log.Info("User start the update of the PAT");
                    // No later path re-enables these three controls, whether the update succeeds,
                    // fails or throws, so each validated session allows one update attempt.
                    btcancel.Enabled = false;
                    TBAzurePat.Enabled = false;
                    btupdate.Enabled = false;

                    progressBar1.Visible = true;
                    lbprogressbar.Visible = true;
                    lbprogressbar.Text = "Please wait we are updating the PAT !";


                    // The credentials come from the fields Validate locked, so they match what was
                    // checked.
                    AwsHelper aws = new AwsHelper(_parent.Awsendpoint);
                    AwsHelper.suscriptionclass post = new AwsHelper.suscriptionclass();
                    post.garvizaTenantid = TBProsTenantid.Text;
                    post.garvizaSecret = TBProssecret.Text;
                    post.prostenantdomain = this.CBProsTenantDomain.SelectedItem.ToString();
                    post.pat = this.TBAzurePat.Text;
                    bool res = await aws.UpdateAzureDevopsPat(post);
                    if (res)
                    {
                        this.lberror.Text = "That tenant Azure devops PAT token was updated";
                        this._parent.log.Info($"Update successfull !");
                    }
                    else
                    {
                        this.lberror.Text = "That tenant id is not suscribed to automatic updates. Please first run the wizard";
                        _parent.log.Error(this.lberror.Text);
                    }







                }






            }
            catch (Exception ex)
            {
                this._parent.log.Error($"Unexpected error s7s87a -> {ex.Message}");
                MessageBox.Show("Unexpected Error when updating the info. Please send the log to the support center");
            }
            finally
            {
                progressBar1.Visible = false;
                lbprogressbar.Visible = false;
            }
        }

        /// <summary>
        /// Closes the form without undoing anything sent earlier. The cancel is logged at error
        /// level.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            this._parent.log.Error($"User cancell the update !!");
            Close();
        }
    }
}
