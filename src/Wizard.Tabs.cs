/*
 * Event handlers and helpers for a tabbed WinForms deployment wizard. They walk the user from
 * tenant and subscription selection, through a customer configuration form checked by a remote
 * service, to Azure DevOps settings and a final deployment tab. Moving forward adds the next
 * TabPage to tabControl1 and removes the current one, so usually only the active step is present.
 * Handlers copy control text into shared form fields (_subscriptionid, _CBProsTenantDomain,
 * _TBAzurePat and others) that later steps read, so each step's values must be confirmed before
 * the next step's calls run. Two Azure DevOps helpers create a YAML pipeline through the REST API
 * and a release definition from a token-replaced JSON template, and they report failure through
 * _error and a false result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Management.Automation;
using System.Management.Automation.Runspaces;
using System.Security.Cryptography;
using System.IO;
using System.Net.Http;
using log4net;
using System.Net;
using System.Net.NetworkInformation;
using Microsoft.Win32;
using System.Configuration;
using Newtonsoft.Json;
using System.Dynamic;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;
using System.Drawing;
using System.Reflection;

namespace CamAzureDeployer
{
    public partial class Wizard : Form
    {

        /// <summary>
        /// Builds a release definition from a bundled JSON template and submits it. Any failed step
        /// returns false, with _error set or the problem logged. Example: with approval off, the
        /// NoApproval template is loaded and #{AzureDOUserIdApp}# becomes "0", because no approver
        /// is looked up.
        /// </summary>
        private async Task<Boolean> createFuntionReleaseDef(string releaseName, string azurepipelineid, string functionname, string zipname)
        {
            try
            {
                string releasedef = "";
                // The approval checkbox picks which template is loaded. The same flag later
                // decides whether an approver id is fetched, so the template and the ids always
                // match.
                if (_AzureDevopsRelasewithApproval)
                    releasedef = "Pipeline\\ReleaseDefinitionfunctions.json";
                else
                    releasedef = "Pipeline\\ReleaseDefinitionfunctionsNoapproval.json";

                if (!getfileinthisapp(releasedef))
                {
                    _error = "The Release definition file is empty or not found";
                    return false;
                }
                string lines = _fileloaded;
                lines = lines.Replace("'", "\'");
                
                // A whitespace-only template is rejected here with its own _error text, separately
                // from the not-found case above.
                if (String.IsNullOrWhiteSpace(lines))
                {
                    _error = "The Release definition file is empty";
                    return false;
                }

                // The queue lookup runs only while azh.AzuredevopsQueue is null. An already set
                // queue is reused, and the log line below reads its id either way.
                if (azh.AzuredevopsQueue==null)
                {
                    var res2 = await azh.GetQuedId(_azureprojectid, "Azure Pipelines");
                    if (!res2)
                    {
                        _error = "Could not get the Queue id";
                        log.Error("Error getting azure Devops Queue id " + azh.Error);
                        return false;
                    }
                }
                log.Info("Azure Devops Queue Id for release -> " + azh.AzuredevopsQueue.id.ToString());
                log.Info("Getting Azure owner user information ");
                // Both ids start as "0" so the template tokens always receive a value. The
                // approver id stays "0" when approval is off.
                string idusuerown = "0";
                string idusuerApp = "0";
                // The owner is resolved from the e-mail in TBAzureOwnemail. A failed lookup aborts
                // before any template token is replaced.
                var res = await azh.GetUserDevops(TBAzureOwnemail.Text);
                if (res)
                {
                    idusuerown = azh.AzuredevopsUser.Id;
                    log.Info("Azure devops owner user information Ok -> " + idusuerown);
                }
                else
                {
                    log.Error("Error getting Azure Devops user info " + azh.Error);
                    _error = "Could not get the owner user";
                    return false;
                }
                if (_AzureDevopsRelasewithApproval)
                {
                    log.Info("Getting Azure approval user information ");
                    // The approver id is read from the same azh.AzuredevopsUser.Id property as the
                    // owner's, after this second lookup. The owner id was saved in idusuerown
                    // beforehand.
                    res = await azh.GetUserDevops(TBAzureAuthemail.Text);
                    if (res)
                    {
                        idusuerApp = azh.AzuredevopsUser.Id;
                        log.Info("Azure devops approver user information Ok -> " + idusuerApp);
                    }
                    else
                    {
                        log.Error("Error getting Azure Devops user info " + azh.Error);
                        _error = "Could not get the approver user";
                        return false;
                    }
                }

               
                // Placeholders of the form #{token}# are replaced by chained string replacements.
                // A token missing from the template is skipped, and a template token with no
                // matching Replace stays literally in the submitted JSON.
                lines = lines.Replace("#{name}#", releaseName).Replace("#{AzureDOUserIdOwn}#", idusuerown).Replace("#{AzureDOUserIdApp}#", idusuerApp);
                // Values come from earlier wizard steps. The agent is fixed to "windows-latest",
                // #{region}# receives the chosen tenant domain rather than an Azure region,
                // #{project}# gets the app name, and both #{zipname}# and #{releaseNameFormat}#
                // get the zip name.
                lines = lines.Replace("#{AgentName}#", "windows-latest").Replace("#{queueId}#", azh.AzuredevopsQueue.id.ToString()).Replace("#{azureResourceManagerConnection}#", _AzuredevopsEndpointARM).Replace("#{subscriptionId}#", _subscriptionid).Replace("#{resourceGroupName}#", _resourceGroup).Replace("#{GazureResourceManagerConnection}#", _AzuredevopsEndpointGeneric).Replace("#{tenantid}#", _TBProsTenantid).Replace("#{region}#", _CBProsTenantDomain).Replace("#{artifactId}#", azurepipelineid).Replace("#{projectid}#", _azureprojectid).Replace("#{project}#", _TBAppName).Replace("#{functionName}#", functionname).Replace("#{zipname}#", zipname).Replace("#{releaseNameFormat}#", zipname);

               


                // LoadedProject is set to the current project id just before
                // createReleaseDefinition is awaited with the filled-in JSON.
                azh.LoadedProject = new project { projectid = _azureprojectid };
                log.Info("Creating Azure Release definition ");
                res = await azh.createReleaseDefinition(lines);
                if (res)
                {
                    log.Info("Azure Release definition created. Release id -> " + azh.ReleaseId.ToString());
                    return true;

                }
                else
                {
                    // The helper's error text goes to the log only; _error keeps its earlier value
                    // on this path.
                    log.Error("Error Creating Azure Release definition " + azh.Error);
                    return false;
                }
                
             }
            catch (Exception ex)
            {
                // Any exception from the lookups, the template handling or the submission is
                // reported as a read failure, with its message in _error.
                _error = "The pipeline could not be read " + ex.Message;
                return false;
            }
        }



        /// <summary>
        /// The subscription that the wizard's last step and the Debug tab's button send.
        /// </summary>
        private AwsHelper.suscriptionclass subscriptionPost()
        {
            // Collects identifiers from form controls and from fields set in earlier steps: repo
            // and project ids, functions repo and pipeline ids, the tenant domain and the ARM
            // template name.
            AwsHelper.suscriptionclass post = new AwsHelper.suscriptionclass();
            post.garvizaTenantid = TBProsTenantid.Text;
            post.url = TBAzureurl.Text;
            post.reponame = _azurerepoName;
            post.repoid = _azurerepoId;
            post.functionsrepoid = _functionsazurerepoId;
            post.functionspipelineid = _functionsazurepipelineid;
            // projectName gets the repository name, the same value as reponame.
            post.projectName = _azurerepoName;
            post.projectid = _azureprojectid;
            post.prostenantdomain = _CBProsTenantDomain;
            post.templateddeployed = _ArmTemplateNameSelected;
            log.Info("Subscribing to automatic updates");
            // The object is serialized to the log before garvizaSecret and pat are assigned, so
            // those two fields are unset in the logged JSON.
            log.Info(JsonConvert.SerializeObject(post));
            post.garvizaSecret = TBProssecret.Text;
            post.pat = _TBAzurePatPush;
            return post;
        }

        /// <summary>
        /// Sends the subscriptionPost object to the endpoint in _awsendpoint, which
        /// TenantDomain_TextChanged sets from the tenant domain. A false result is logged and
        /// shown, and a thrown exception gets a generic failure box.
        /// </summary>
        private async void BTSuscribe_Click(object sender, EventArgs e)
        {
            try
            {
                AwsHelper aws = new AwsHelper(_awsendpoint);
                if (!await aws.SuscribeUpdate(subscriptionPost()))
                {
                    log.Error("Error aws call ->" + aws.Error);
                    MessageBox.Show("We could not make the subscription please share log file to Bravito support team ");
                    return;
                }
                log.Info("Subscription succesfull");
                MessageBox.Show("Subscription succesfull");
            }
            catch (Exception ex)
            {
                log.Error(" Unexpected Error in " + MethodBase.GetCurrentMethod().Name + " " + ex.Message);
                MessageBox.Show("Subscription failed!!");
            }
        }

        /// <summary>
        /// Creates a YAML pipeline named pipeline-azure-contentmover in the current project through
        /// the Azure DevOps REST API. The pipeline points at /azure-pipelines.yml in the repo given
        /// by _azurerepoId and _azurerepoName, and the new pipeline id is stored in
        /// _azurepipelineid.
        /// </summary>
        private async Task<Boolean> createPipeline()
        {
            try
            {
                // _error is cleared first, so after a failure it holds only this call's message,
                // or stays empty when an exception was thrown.
                _error = "";
                using HttpClient client = new HttpClient();
                // Basic authentication with a personal access token uses an empty user name, so
                // the encoded text is ":" followed by the token.
                string token = Base64Encode(":" + _TBAzurePat);
                client.DefaultRequestHeaders.Add("Authorization", "Basic  " + token);
                client.DefaultRequestHeaders.Accept.Add(new
                    System.Net.Http.Headers.MediaTypeWithQualityHeaderValue("application/json"));

                // The request body is built by string concatenation, so the repository id and name
                // are inserted exactly as stored.
                string temp = "{'folder':null,'name':'pipeline-azure-contentmover','configuration':{'type':'yaml','path':'/azure-pipelines.yml','repository':{'id':'" + _azurerepoId + "','name':'" + _azurerepoName + "','type':'azureReposGit'}}}";
                // The target is {TBAzureurl}/{project id}/_apis/pipelines?api-version=6.0, built
                // from the organization URL typed by the user.
                string aenviar = TBAzureurl.Text + "/" + _azureprojectid + "/_apis/pipelines?api-version=6.0";
                HttpMethod method = new HttpMethod("POST");
                HttpContent content = new StringContent(temp, Encoding.UTF8, "application/json");
                var request = new HttpRequestMessage(method, aenviar)
                {
                    Content = content,
                };
                HttpResponseMessage response = await client.SendAsync(request);
                if (response.IsSuccessStatusCode)
                {
                    string info = response.Content.ReadAsStringAsync().Result;
                    // The response body is parsed as a dynamic JObject, and its id property
                    // becomes the pipeline id.
                    dynamic respo = JObject.Parse(info);
                    _azurepipelineid = respo.id;
                    return true;
                }
                else
                {
                    string info = response.Content.ReadAsStringAsync().Result;
                    // Error bodies are parsed as JSON and their message property is kept in
                    // _error. A body that is not JSON throws here, ends in the catch and returns
                    // false.
                    JObject result = JObject.Parse(info);
                    this._error = result["message"].ToString();
                    if (response.StatusCode == HttpStatusCode.BadRequest)
                    {
                        // A 400 whose message contains "already exists" is taken as success. The
                        // method returns true after the message box, and _azurepipelineid keeps
                        // whatever it held before.
                        if (this._error.Contains("already exists"))
                        {
                            MessageBox.Show("Azure project already exists, please select a different name!!");
                            return true;
                        }
                        else
                        {
                            MessageBox.Show("Azure pipeline creation failed");
                        }
                    }
                    else
                    {
                        MessageBox.Show("Azure pipeline creation failed!!");
                    }
                    return false;
                }
            }
            catch (Exception ex)
            {
                log.Error(" Unexpected Error in " + MethodBase.GetCurrentMethod().Name + " " + ex.Message);
                return false;
            }
        }
       
        /// <summary>
        /// Finds the tenant whose Name matches the list text (the first one when names repeat) and
        /// stores it as _selectedtenant for the subscription handler. It then shows the tenant's id
        /// and domain and fills the subscription list.
        /// </summary>
        private void LBTenants_SelectedIndexChanged(object sender, EventArgs e)
        {
           try
            {
                string tenantname = ((ListBox)sender).Text;
                AzureHelper.Tenant q = tenants.Where(x => x.Name == tenantname).FirstOrDefault();
                _selectedtenant = q;
                _tenantid = q.Id;
                _tenantdomain = q.domain;
                TBTenantid.Text = _tenantid;
                TBTenantDomain.Text = _tenantdomain;
                // A tenant whose subscription list is null or empty shows lbnosubscriptions and
                // clears the list, so none can be picked for it.
                if (q.subscriptions != null)
                {
                    if (q.subscriptions.Count > 0)
                    {
                        lbnosubscriptions.Visible = false;
                        LBSubscriptions.DataSource = q.subscriptions.Select(x => x.Name).ToList();
                    }
                    else
                    {
                        lbnosubscriptions.Visible = true;
                        LBSubscriptions.DataSource = null;
                    }
                }
                else
                {
                    lbnosubscriptions.Visible = true;
                    LBSubscriptions.DataSource = null; 
                }
            }
            catch (Exception ex)
            {
                log.Error(" Unexpected Error in " + MethodBase.GetCurrentMethod().Name + " " + ex.Message);
                MessageBox.Show("Error contact Support");
            }
        }

        /// <summary>
        /// Resolves the chosen name within _selectedtenant's subscriptions. Only an enabled match
        /// sets _subscriptionid and shows the Next button, and BTNextCamInfo_Click requires that
        /// id.
        /// </summary>
        private void LBSubscriptions_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                string subs = ((ListBox)sender).Text;
                AzureHelper.subscription q = _selectedtenant.subscriptions.Where(x => x.Name == subs).FirstOrDefault();
                if (q != null)
                {
                    // For a disabled subscription only Next is turned off. _subscriptionid keeps
                    // any earlier selection.
                    if (q.State == "Disabled")
                    {
                        BTNextCamInfo.Enabled = false;
                        MessageBox.Show("Suscription Disabled, please select another");
                    }
                    else
                    {
                        _subscriptionid = q.Id;
                        _subscriptionName = q.Name;
                        TBsuscriptionId.Text = _subscriptionid;
                        TBSubscriptionName.Text = _subscriptionName;
                        BTNextCamInfo.Visible = true;
                        BTNextCamInfo.Enabled = true;
                    }
                }
                else
                {
                    // No match clears both ids and hides Next, so BTNextCamInfo_Click's non-empty
                    // check fails.
                    _subscriptionid = "";
                    _subscriptionName = "";
                    BTNextCamInfo.Visible = false;
                }
            }
            catch (Exception ex)
            {
                log.Error(" Unexpected Error in " + MethodBase.GetCurrentMethod().Name + " " + ex.Message);
                MessageBox.Show("Unexpected error! ");
            }
        }

        private void CBRegions_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // The region text is stored in _selectedLocation and echoed into TBRegion.
                string region = ((ComboBox)sender).Text;
                TBRegion.Text = region;
                _selectedLocation = region;
                log.Info("Selected region for Deployment -> " + _selectedLocation);
            }
            catch (Exception ex)
            {
                log.Error(" Unexpected Error in " + MethodBase.GetCurrentMethod().Name + " " + ex.Message);
                MessageBox.Show("Unexpected error report hs72has code to support");
            }
        }

        /// <summary>
        /// Validates the customer form, copies its values into fields, then asks the remote service
        /// through AwsHelper.ValidateCustomer. Only a positive answer moves the wizard on to the
        /// Azure DevOps tab.
        /// </summary>
        private async void BTConfirmProsConfig_Click(object sender, EventArgs e)
        {
            try
            {
                // The inputs are logged before validation, so they appear in the log even when the
                // form is rejected. The password and secret are not among them.
                log.Info("Tenantid -> " + TBProsTenantid.Text);
                log.Info("Feature -> " + CBProsFeature.Text);
                log.Info("isProduction -> " + CBProsIsprod.Text);
                log.Info("Env Stage -> " + CBProsEnv.Text);
                log.Info("UniqueName -> " + TBProsUniqueName.Text);
                log.Info("Top LD -> " + CBProsTopLevelDom.Text);
                log.Info("Admin Login -> " + TBProsLogin.Text);
                log.Info("Tenant Domain -> " + CBProsTenantDomain.Text);
                log.Info("vnet vnetname -> " + vnetdata.vnetname);
                log.Info("vnet vnetmask -> " + vnetdata.vnetmask);
                log.Info("vnet vnetprefixs -> " + vnetdata.vnetprefixs);
                log.Info("vnet subnet1Name -> " + vnetdata.subnet1Name);
                log.Info("vnet subnet1mask -> " + vnetdata.subnet1mask);
                log.Info("vnet subnet1prefixs -> " + vnetdata.subnet1prefixs);
                log.Info("vnet subnet2Name -> " + vnetdata.subnet2Name);
                log.Info("vnet subnet2mask -> " + vnetdata.subnet2mask);
                log.Info("vnet subnet2prefixs -> " + vnetdata.subnet2prefixs);

                // Called directly so that _awsendpoint matches the current tenant domain before
                // the AwsHelper below is built from it.
                TenantDomain_TextChanged(null, null);
                BTConfirmProsConfigBack.Enabled = false;
                lberror.Text = "";
                lberror.Visible = false;
                // On failure, validateTenantform has already written the reason into lberror,
                // which only needs to be made visible here.
                if (!validateTenantform())
                {
                    lberror.Visible = true;
                    return;
                }
                BTConfirmProsConfig.Enabled = false;
            
                _CBProsTenantDomain = CBProsTenantDomain.Text;
                log.Info("Domain selected " + _CBProsTenantDomain);
                _TBProsTenantid = TBProsTenantid.Text;
                _TBProsEncripKey = TBProsEncripKey.Text;
                _TBProssecret = TBProssecret.Text;
                _CBProsFeature = CBProsFeature.Text;
                _CBProsIsprod = CBProsIsprod.Text;
                _CBProsEnv = CBProsEnv.Text;
                _TBProsUniqueName = TBProsUniqueName.Text;
                _CBProsTopLevelDom = CBProsTopLevelDom.Text;
                _TBProsLogin = TBProsLogin.Text;
                _TBProsPassword = TBProsPassword.Text;
                
                

                tabControl1.SelectedIndex = 2;
                
                
                BTStartWizard.Enabled = true;

                // The unique name seeds both the app name and the resource group name. The DevOps
                // step later copies TBAppName into _TBAppName.
                TBAppName.Text= _TBProsUniqueName;
                TBResourceGroup.Text = _TBProsUniqueName;
                

                
                AwsHelper aws = new AwsHelper(_awsendpoint);
                // This post mirrors subscriptionPost but omits the functions repo and pipeline ids
                // and is not logged.
                AwsHelper.suscriptionclass post = new AwsHelper.suscriptionclass();
                post.garvizaTenantid = TBProsTenantid.Text;
                post.garvizaSecret = TBProssecret.Text;
                post.url = TBAzureurl.Text;
                post.pat = _TBAzurePatPush;
                post.reponame = _azurerepoName;
                post.repoid = _azurerepoId;
                post.projectName = _azurerepoName;
                post.projectid = _azureprojectid;
                post.prostenantdomain = _CBProsTenantDomain;
                post.templateddeployed = _ArmTemplateNameSelected;

                log.Info("Validating Cam info in Ws ");
                var res = await aws.ValidateCustomer(post);
                if (res)
                {
                    log.Info("Cam info validated, WS responded with go! ");
                    bool found = false;
                    // The loop checks tab names so the DevOps tab is added only once. The customer
                    // tab is then removed, leaving the new step visible.
                    foreach (TabPage row in tabControl1.TabPages)
                    {
                        if (row.Name == "TabPageAzureDevopsConfig")
                        {
                            found = true;
                        }
                    }
                    if (!found)
                        tabControl1.TabPages.Add(TabPageAzureDevopsConfig);

                    tabControl1.SelectedTab = TabPageAzureDevopsConfig;
                    tabControl1.TabPages.Remove(TabPageCamConfiguration);
                    log.Info("Loading Azure Devops Page");
                    

                }
                else
                {
                    // On rejection the DevOps tab is removed if present, so the user cannot move
                    // past a tenant the service refused.
                    bool found = false;
                    foreach (TabPage row in tabControl1.TabPages)
                    {
                        if (row.Name == "TabPageAzureDevopsConfig")
                        {
                            found = true;
                        }
                    }
                    if (found)
                        tabControl1.TabPages.Remove(TabPageAzureDevopsConfig);
                    log.Error("Error validating Bravito Tenant " + aws.Error);
                    MessageBox.Show("Tenant is not valid: Error: " + aws.Error + " Please contact your customer support ejecutive");
                }
            }
            catch (Exception ex)
            {
                log.Error(" Unexpected Error in " + MethodBase.GetCurrentMethod().Name + " " + ex.Message);
                BTConfirmProsConfig.Enabled = true;
                MessageBox.Show("Error while validating, please contact support code 78h2a");
            }
            finally
            {
                // Both buttons are re-enabled after every outcome, including the early return for
                // an invalid form.
                BTConfirmProsConfig.Enabled = true;
                BTConfirmProsConfigBack.Enabled = true;
            }
        }

        /// <summary>
        /// The chosen tenant domain selects the customer-service endpoint.
        /// </summary>
        private void TenantDomain_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // _accountsinfo is indexed by the domain text. A blank domain leaves _awsendpoint
                // unchanged, and so does a lookup that throws, since the catch only logs and
                // reports it.
                if (!string.IsNullOrWhiteSpace(CBProsTenantDomain.Text))
                {
                    _awsendpoint = _accountsinfo[CBProsTenantDomain.Text];
                    log.Info("Aws endpoint - > " + _awsendpoint);
                }
            }
            catch (Exception ex)
            {
                log.Error("Unexpected error loading the endpoint -> " + ex.Message);
                MessageBox.Show("Error loading the endpoint information, please send the log to the support center");
            }
        }

        private void btvnet_Click(object sender, EventArgs e)
        {
            // The dialog is modal with this form as owner, so the handler returns only after it
            // closes.
            new VnetConfig(this).ShowDialog(this);
        }

        private void BTConfirmProsConfigBack_Click(object sender, EventArgs e)
        {
            ShowTab(TabPageLogin, TabPageCamConfiguration);
            log.Info("Loading Start Page");
        }

        /// <summary>
        /// Copies the app name and both PATs into fields, then awaits validateAzureDevopsInfo. On
        /// success the resource group box takes the app name and the wizard tab replaces the DevOps
        /// tab.
        /// </summary>
        private async void BTConfirmAzureDevopsConfig_Click(object sender, EventArgs e)
        {
            try
            {
                // Both buttons stay off while the check is awaited, so a second click cannot start
                // a parallel validation; finally turns them back on.
                BTConfirmAzureDevopsConfig.Enabled = false;
                BTConfirmAzureDevopsConfigBack.Enabled = false;
                _TBAppName = TBAppName.Text;
                _TBAzurePat = TBAzurePat.Text;
                _TBAzurePatPush = TBAzurePatPush.Text;
                log.Info("Validating Azure Devops info. Url -> " + TBAzureurl.Text + " App Name -> " + _TBAppName);
                if (await validateAzureDevopsInfo())
                {
                    TBResourceGroup.Text = _TBAppName;
                    ShowTab(TabPageWizard, TabPageAzureDevopsConfig);
                    log.Info("Loading Create Page");
                }
                else
                {
                    log.Error("Error validating Azure Devops info " + _error);
                    MessageBox.Show("Error in the validation " + _error);
                }
            }
            finally
            {
                BTConfirmAzureDevopsConfig.Enabled = true;
                BTConfirmAzureDevopsConfigBack.Enabled = true;
            }
        }

        private void TBAzureOwnemail_Leave(object sender, EventArgs e)
        {
        }

        private void TBAzureAuthemail_Leave(object sender, EventArgs e)
        {
        }

        private void BTConfirmAzureDevopsConfigBack_Click(object sender, EventArgs e)
        {
            ShowTab(TabPageCamConfiguration, TabPageAzureDevopsConfig);
            log.Info("Loading Cam Page");
        }

        private void CBAzureDevopsAddApproval_CheckedChanged(object sender, EventArgs e)
        {
            // This flag chooses the release template and whether the approver e-mail is looked up
            // in createFuntionReleaseDef. The approver controls are shown only while it is on.
            _AzureDevopsRelasewithApproval = CBAzureDevopsAddApproval.Checked;
            TBAzureAuthemail.Visible = _AzureDevopsRelasewithApproval;
            lbuseremail.Visible = _AzureDevopsRelasewithApproval;
            tbazuredevopsmailinfo.Visible = _AzureDevopsRelasewithApproval;
        }

        private void btcachefolder_Click(object sender, EventArgs e)
        {
            using (var dialog = new FolderBrowserDialog())
            {
                // A cancelled dialog leaves _cachefolder and its label unchanged.
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    _cachefolder = dialog.SelectedPath;
                    lbcachefolder.Text = _cachefolder;
                    log.Info("Cache folder -> " + _cachefolder);
                }
            }
        }

        private void BTStartWizardBack_Click(object sender, EventArgs e)
        {
            ShowTab(TabPageAzureDevopsConfig, TabPageWizard);
            log.Info("Loading Azure Devops Page");
        }

        /// <summary>
        /// Shows a tab instead of the current one, adding it back at the end if a handler took it
        /// out, as the forward handlers do (an inserted first tab is not shown on Mono).
        /// </summary>
        private void ShowTab(TabPage show, TabPage hide)
        {
            if (!tabControl1.TabPages.Contains(show))
                tabControl1.TabPages.Add(show);
            tabControl1.SelectedTab = show;
            tabControl1.TabPages.Remove(hide);
        }

        /// <summary>
        /// Switches the wizard tab between creating a new resource group (region list plus a
        /// disabled name box) and enrolling an existing one, whose names are listed off the UI
        /// thread.
        /// </summary>
        private async void CBExistingRG_CheckedChanged(object sender, EventArgs e)
        {
            log.Info("Selected deployment to existing RG -> " + CBExistingRG.Checked.ToString());
            if (CBExistingRG.Checked)
            {
                log.Info("Configuration set to deploy to Existing RG");

                LbRegions.Text = "RG Region";
                LbLoadingRG.Visible = true;
                TBResourceGroup.Visible = false;
                // Navigation is off while the listing runs, and the worker's success path turns it
                // back on.
                BTStartWizardBack.Enabled = false;
                BTStartWizard.Enabled = false;
                CBRegions.Visible = false;
                try
                {
                    // The work runs on a thread-pool thread, so every control change goes through
                    // SetControlPropertyThreadSafe. An exception thrown inside surfaces at the
                    // await and is handled by the catch below.
                    await Task.Run(async () =>
                    {
                        azurehelper.SetSubscription(_subscriptionid);
                        List<AzureHelper.ResourceGroup> rg = azurehelper.getResourceGroups();
                        // With a list of names as DataSource, CBResourceGroup's SelectedValue is
                        // the name string, which CBResourceGroup_SelectedIndexChanged reads.
                        SetControlPropertyThreadSafe(CBResourceGroup, "DataSource", rg.Select(x => x.Name).ToList<string>());
                        SetControlPropertyThreadSafe(TBResourceGroup, "Enabled", true);
                        SetControlPropertyThreadSafe(label30, "Text", "Enroll existing Resource Group");
                        SetControlPropertyThreadSafe(CBRegions, "Visible", false);
                        SetControlPropertyThreadSafe(LbExistingRGRegion, "Visible", true);
                        SetControlPropertyThreadSafe(CBResourceGroup, "Visible", true);
                        SetControlPropertyThreadSafe(LbLoadingRG, "Visible", false);
                        SetControlPropertyThreadSafe(BTStartWizardBack, "Enabled", true);
                        SetControlPropertyThreadSafe(BTStartWizard, "Enabled", true);
                        log.Info("RG succesfully loaded!");
                    });
                }
                catch (Exception ex)
                {
                    // A failed listing (getResourceGroups gives null) turns navigation back on.
                    log.Error("Error loading the Resource Groups " + ex.Message);
                    LbLoadingRG.Visible = false;
                    BTStartWizardBack.Enabled = true;
                    BTStartWizard.Enabled = true;
                    MessageBox.Show("We could not load the Resource Groups, please try again");
                }

            }
            else
            {
                log.Info("Configuration set to deploy to new RG");
                LbRegions.Text = "Select a Region";
                CBResourceGroup.Visible = false;
                LbExistingRGRegion.Visible = false;
                CBRegions.Visible = true;

                // For a new group the name box is shown but disabled; it holds the name copied in
                // from earlier steps.
                TBResourceGroup.Enabled = false;
                TBResourceGroup.Visible = true;
                label30.Text = "Create Resource Group";
            }
        }

        /// <summary>
        /// Stores the chosen group name in _resourceGroup, which later fills #{resourceGroupName}#
        /// in the release template. It also shows that group's region by matching its Location
        /// against azurehelper.regions.
        /// </summary>
        private void CBResourceGroup_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                ComboBox cb=(ComboBox) sender;
                _resourceGroup = cb.SelectedValue.ToString();
                // selected[0] is the first group with this name in azurehelper.rgs. No match, or a
                // location with no region entry, throws, and the catch reports it.
                List<AzureHelper.ResourceGroup> selected = azurehelper.rgs.Where(y => y.Name == _resourceGroup).ToList();
                AzureHelper.region re = azurehelper.regions.Where(x => x.Location == selected[0].Location).FirstOrDefault();
                SetControlPropertyThreadSafe(LbExistingRGRegion, "Text", re.DisplayName);
                log.Info("Deployment to existing RG SET - > " + _resourceGroup );
                log.Info("Deployment to region - > " + re.DisplayName);
            }
            catch (Exception ex)
            {
                log.Error(" Unexpected Error in " + MethodBase.GetCurrentMethod().Name + " " + ex.Message);
                MessageBox.Show("Unexpected error! ");
            }
        }

       

        /// <summary>
        /// Moves from the login tab to the customer tab only once a subscription id is set. The tab
        /// is added back if an earlier step removed it.
        /// </summary>
        private void BTNextCamInfo_Click(object sender, EventArgs e)
        {
            if (!string.IsNullOrWhiteSpace(_subscriptionid))
            {
                bool found = false;
                foreach (TabPage row in tabControl1.TabPages)
                {
                    if (row.Name == "TabPageCamConfiguration")
                    {
                        found = true;
                    }
                }
                if (!found)
                    tabControl1.TabPages.Add(TabPageCamConfiguration);

                tabControl1.SelectedTab = TabPageCamConfiguration;
                tabControl1.TabPages.Remove(TabPageLogin);
                log.Info("Loading Cam Page");
            }
        }

        private void tabControl1_Selected(object sender, TabControlEventArgs e)
        {
        }

        /// <summary>
        /// Loads a parameters JSON into the customer and DevOps fields, reading each value as
        /// parameters.&lt;Name&gt;.value.
        /// </summary>
        private void BtLoadconfigjson_Click(object sender, EventArgs e)
        {
            System.IO.StreamReader reader = null;
            try
            {
                log.Info("Loading data for CAM from Json");
                openFileDialog1.ShowDialog();
                // The reader is closed in finally rather than through using, so it is released
                // even when parsing fails.
                reader = new System.IO.StreamReader(openFileDialog1.OpenFile());
                string json = reader.ReadToEnd();
                dynamic dynJson = JObject.Parse(json);
                // Each field has its own try, so a missing or unreadable parameter leaves only
                // that control unchanged while the rest still load.
                try { TBProsTenantid.Text = dynJson.parameters.BravitoTenantId.value; }catch(Exception ex) { }

                try { TBProsEncripKey.Text = dynJson.parameters.BravitoEncryptedKey.value; } catch (Exception ex) { }
                try { TBProssecret.Text = dynJson.parameters.BravitoSecretKey.value; } catch (Exception ex) { }
                try { CBProsIsprod.Text = dynJson.parameters.IsProduction.value; } catch (Exception ex) { }
                try { CBProsEnv.Text = dynJson.parameters.EnvironmentStage.value; } catch (Exception ex) { }
                try { CBProsTopLevelDom.Text = dynJson.parameters.TopLevelDomain.value; } catch (Exception ex) { }
                try { TBProsLogin.Text = dynJson.parameters.administratorLogin.value; } catch (Exception ex) { }
                try { TBProsUniqueName.Text = dynJson.parameters.InstanceUniqueName.value; } catch (Exception ex) { }
                try { TBProsPassword.Text = dynJson.parameters.administratorLoginPassword.value; } catch (Exception ex) { }
                try { CBProsFeature.Text = dynJson.parameters.Features.value; } catch (Exception ex) { }

                try { TBAzureurl.Text = dynJson.parameters.azuredevopsurl.value; } catch (Exception ex) { }
                try { TBAzurePat.Text = dynJson.parameters.AzurePat.value; } catch (Exception ex) { }
                try { TBAzurePatPush.Text = dynJson.parameters.AzurePatPush.value; } catch (Exception ex) { }
                // A single azuredevopsemail value fills both the approver and the owner e-mail
                // boxes.
                try { TBAzureAuthemail.Text = dynJson.parameters.azuredevopsemail.value; TBAzureOwnemail.Text = TBAzureAuthemail.Text; } catch (Exception ex) { }
                
      

            }
            catch (Newtonsoft.Json.JsonReaderException exJson)
            {
                log.Error("Error in loading cam info from json" + exJson.Message);
                MessageBox.Show("Error in the json file, please review that your file is a well-formatted json file Error-> " + exJson.Message);
            }
            catch (Exception ex)
            {
                log.Error(" Unexpected Error in " + MethodBase.GetCurrentMethod().Name + " " + ex.Message);
                log.Error("Error in loading cam info from json 2" + ex.Message);
                MessageBox.Show("Error");
            }
            finally
            {

                // Validation runs after every load attempt, whether it succeeded or not. The first
                // failing rule's message is wrapped with a hint to fix the file or the form.
                if (!validateTenantform())
                {
                    lberror.Text = "Errors in json file : " + lberror.Text+" \nCheck your json file correct the errors and load it again, or correct the values in the form";
                    lberror.Visible = true;
                }
                else
                {
                    lberror.Visible = false;
                }
                if (reader != null)
                {
                    reader.Close();
                    reader.Dispose();
                    reader = null;
                }
            }


        }

        /// <summary>
        /// Checks the customer form rule by rule and stops at the first failure, writing its
        /// message into lberror and the log. It returns true only when every rule passes.
        /// </summary>
        private bool validateTenantform()
        {
            // The length checks count characters only: any 36-character tenant id passes, whatever
            // its format.
            if (string.IsNullOrWhiteSpace(TBProsTenantid.Text)|| TBProsTenantid.Text.Length<36)
            {
                lberror.Text = "Tenant id can not be empty and needs to have at least 36 characters.";
                log.Error("Error validating form CAM data" + lberror.Text);
                return false;
            }

            if (string.IsNullOrWhiteSpace(TBProsEncripKey.Text) || TBProsEncripKey.Text.Length < 32)
            {
                lberror.Text = "Encripted key can not be empty and needs to have at least 32 characters";
                log.Error("Error validating form CAM data" + lberror.Text);
                return false;
            }
            if (string.IsNullOrWhiteSpace(TBProssecret.Text) || TBProssecret.Text.Length < 32)
            {
                lberror.Text = "Secret key can not be empty and needs to have at least 32 characters";
                log.Error("Error validating form CAM data" + lberror.Text);
                return false;
            }
            // The feature text must be an entry of fea and must not be blank. The environment and
            // top-level domain checks below follow the same pattern with env and dom.
            if (!fea.Contains(CBProsFeature.Text) || string.IsNullOrWhiteSpace(CBProsFeature.Text))
            {
                lberror.Text = "Features can not be empty. Valid options are ETL, Content Sync or Both";
                log.Error("Error validating form CAM data" + lberror.Text);
                return false;
            }
            // Only the exact lowercase strings "true" and "false" pass; "True" fails.
            if (CBProsIsprod.Text != "true" && CBProsIsprod.Text != "false")
            {
                lberror.Text = "Is Production can not be empty and valid options are true or false";
                log.Error("Error validating form CAM data" + lberror.Text);
                return false;
            }

            if (!env.Contains(CBProsEnv.Text) || string.IsNullOrWhiteSpace(CBProsEnv.Text))
            {
                lberror.Text = "Environment can not be empty and valid options are dev,qa,stg,prod";
                log.Error("Error validating form CAM data" + lberror.Text);
                return false;
            }
            // Worked examples for the unique name: "ab" fails (under 3 characters), "myapp01"
            // passes the length and space checks, a 12-character name fails the next check, and
            // "MyApp" fails the uppercase scan.
            if (string.IsNullOrWhiteSpace(TBProsUniqueName.Text) || TBProsUniqueName.Text.Contains(" ") || TBProsUniqueName.Text.Length<3)
            {
                lberror.Text = "Instance Unique Name can not be empty nor have spaces. Name should be at least 3 characters and have a maximun of 11 characters";
                log.Error("Error validating form CAM data" + lberror.Text);
                return false;
            }
            if (TBProsUniqueName.Text.Length > 11)
            {
                lberror.Text = "Instance Unique Name can not be empty nor have spaces. Name should be at least 3 characters and have a maximun of 11 characters";
                log.Error("Error validating form CAM data" + lberror.Text);
                return false;
            }
            // i holds the length and j walks every character from 0; the first uppercase letter
            // ends validation. Digits and hyphens are not uppercase, so they pass.
            for (int i= TBProsUniqueName.Text.Length,j = 0; j < i; j++)
            {
               if( Char.IsUpper(TBProsUniqueName.Text.ElementAt(j)))
                {
                    lberror.Text = "The Instance Unique name can not have uppercase letters";
                    log.Error("Error validating form CAM data" + lberror.Text);
                    return false;
                }
            }
            if (!dom.Contains(CBProsTopLevelDom.Text)|| string.IsNullOrWhiteSpace(CBProsTopLevelDom.Text))
            {
                lberror.Text = "Top Level Domain can not be empty and valid options are io,eu,com,co.uk";
                log.Error("Error validating form CAM data" + lberror.Text);
                return false;
            }

            // Login and password must both be non-blank and contain no space character.
            if ( string.IsNullOrWhiteSpace(TBProsLogin.Text) || TBProsLogin.Text.Contains(" "))
            {
                lberror.Text = "Admin Login can not be empty and should not contains spaces";
                log.Error("Error validating form CAM data" + lberror.Text);
                return false;
            }

            if (string.IsNullOrWhiteSpace(TBProsPassword.Text) || TBProsPassword.Text.Contains(" "))
            {
                lberror.Text = "Admin Passwords can not be empty and should not contains spaces";
                log.Error("Error validating form CAM data" + lberror.Text);
                return false;
            }
            // The tenant domain is checked last, so an empty domain is reported only after every
            // other rule passes.
            if (string.IsNullOrWhiteSpace(CBProsTenantDomain.Text))
            {
                lberror.Text = "Tenant Domain can not be empty";
                log.Error("Error validating form CAM data" + lberror.Text);
                return false;
            }
            log.Info("Success validating form CAM data");
            return true;
        }
    }
}
