/*
 * Runs the deployer's Azure steps from the wizard form. Choosing a deployment type builds the
 * template URL, and the login handler then downloads that ARM template, signs in to Azure and
 * fills the region and tenant lists on a worker thread. The wizard handler checks the inputs,
 * signs in a second time, checks that it is the same user, and can download function packages
 * before running wizard(). The Azure DevOps chain runs crearproyecto, createAzureEndPoint,
 * createfirstPush and createPipeline in that order, and each step reads form fields the step
 * before it set, such as _azureprojectid, the endpoint name and ids, and _error. File templates
 * are read through getfileinthisapp, which passes their text on in the shared _fileloaded field.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Net.Http;
using System.Net;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using CamAzureDeployer.Properties;
using System.Security.Cryptography;
using log4net;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Net.Http.Headers;
using System.Reflection;
using System.IO.Compression;

namespace CamAzureDeployer
{
    public partial class Wizard : Form
    {
        /// <summary>
        /// Login handler. It needs a deployment type, hides every control that belongs to a later
        /// stage and shows a marquee progress bar. It then downloads the template and logs in on a
        /// worker thread. Inside that thread, controls are changed only through
        /// SetControlPropertyThreadSafe and SetText. The outcome comes back to the UI thread
        /// through the captured locals success and error.
        /// </summary>
        private async void BTLogin_Click(object sender, EventArgs e)
        {
            try
            {
                // go becomes true only when the combo has a selected item and that item's text is
                // not blank. Otherwise the else branch shows a prompt and nothing else runs.
                bool go = false;
                bool success = false;
                string error = "";
                if (CBDeploymentType.SelectedItem != null)
                {
                    if (!string.IsNullOrWhiteSpace(CBDeploymentType.SelectedItem.ToString()))
                    {
                        go = true;
                    }

                }

                if (go)
                {
                    SetControlPropertyThreadSafe(btUpdateAzuredevopsPat, "Visible", false);
                    SetControlPropertyThreadSafe(lbupdateAzureDevoppat, "Visible", false);
                    BTNextCamInfo.Visible = false;
                    CBDeploymentType.Enabled = false;
                    // The configuration tab is taken out of the tab control for the whole login;
                    // nothing in this method puts it back.
                    tabControl1.TabPages.Remove(TabPageCamConfiguration);


                    LbRegions.Visible = false;
                    CBRegions.Visible = false;
                    LBTenants.Visible = false;
                    LBSubscriptions.Visible = false;
                    lbtenantslabel.Visible = false;
                    lbsubscriptionslabel.Visible = false;
                    lbnosubscriptions.Visible = false;
                    lbARMTemplate.Visible = false;
                    // Stores the current stage in the shared process field; the wizard handler
                    // sets the same field to "wizard".
                    process = "login";

                    BTLogin.Enabled = false;
                    progressBar1.Visible = true;
                    lbwait.Visible = true;
                    progressBar1.MarqueeAnimationSpeed = 30;
                    progressBar1.Style = ProgressBarStyle.Marquee;


                    // Awaiting Task.Run keeps the UI thread free while the download and sign-in
                    // run. Because the handler is async void on a WinForms form, the code after
                    // the await resumes on the UI thread.
                    await Task.Run(async () =>
                   {


                       log.Info("ARM Template from " + _urlgit);

                       SetText("Downloading ARM Template, please wait !");
                       // The helper is created once and kept across clicks. Other handlers test it
                       // for null to tell whether a login has happened.
                       if (azurehelper == null)
                           azurehelper = new AzureHelper();

                       // Removing the handler before adding it keeps repeated login clicks from
                       // subscribing Azurehelper_ProcessCompleted more than once; removing a
                       // handler that is not attached does nothing.
                       azurehelper.ProcessCompleted -= Azurehelper_ProcessCompleted;
                       azurehelper.ProcessCompleted += Azurehelper_ProcessCompleted;

                       SetControlPropertyThreadSafe(TBDebug, "Text", _urlgit);

                       log.Info("Starting Login in Azure");
                       // _urlgit is built when a deployment type is chosen. A blank result counts
                       // as a failure, and the return leaves success false, so the message after
                       // the await reports it.
                       _ArmTemplate = await azurehelper.GetLastARMTemplate(_urlgit);
                       if (string.IsNullOrWhiteSpace(_ArmTemplate))
                       {
                           error = "Error downloading ARM Template " + azurehelper.Error;
                           log.Error(error);
                           return;
                       }

                       SetControlPropertyThreadSafe(lbARMTemplate, "Visible", true);

                       log.Info("ARM template succesfully downloaded");

                       SetText("Login in progress, please wait !");
                       // login() reports success as a bool, and the signed-in account is read from
                       // the helper only after it returns true.
                       if (azurehelper.login())
                       {
                           // The first signed-in account is stored so the wizard's second login
                           // can be compared against it.
                           _azureUserLogged = azurehelper.AzureUserLogged;

                           log.Info("Azure login successfull with account " + _azureUserLogged);

                           SetControlPropertyThreadSafe(LbAzureUserLogged, "Text", "User logged: " + _azureUserLogged);

                           // getregions has to run before azurehelper.regions is read further down
                           // for the region list.
                           azurehelper.getregions();
                           log.Info("Regions loaded");

                           tenants = azurehelper.getSubscriptions();
                           log.Info("Subscriptions loaded");

                           // The tenant list box is bound from azurehelper.tenants, which is read
                           // after getSubscriptions has run.
                           tenants = azurehelper.tenants;
                           // Only display names are bound, sorted alphabetically, so later code
                           // has to map a selected name back to its region or tenant.
                           SetControlPropertyThreadSafe(CBRegions, "DataSource", azurehelper.regions.Select(x => x.DisplayName).OrderBy(q => q).ToList());
                           SetControlPropertyThreadSafe(LBTenants, "DataSource", tenants.Select(x => x.Name).OrderBy(q => q).ToList());
                           // The login button is enabled again so the user can log in once more.
                           // The deployment type combo stays disabled after a successful login.
                           SetControlPropertyThreadSafe(BTLogin, "Enabled", true);
                           SetControlPropertyThreadSafe(LBTenants, "Visible", true);
                           SetControlPropertyThreadSafe(lbtenantslabel, "Visible", true);
                           SetControlPropertyThreadSafe(LBSubscriptions, "Visible", true);
                           SetControlPropertyThreadSafe(lbsubscriptionslabel, "Visible", true);
                           SetControlPropertyThreadSafe(lbnosubscriptions, "Visible", true);
                           SetControlPropertyThreadSafe(LbRegions, "Visible", true);
                           SetControlPropertyThreadSafe(CBRegions, "Visible", true);

                           SetControlPropertyThreadSafe(progressBar1, "Visible", false);
                           SetControlPropertyThreadSafe(lbwait, "Visible", false);

                           log.Info("Subscriptions and tenants loaded!");


                           // This is set only after every list and label has been updated; any
                           // path that returns before this point ends in the failure message
                           // below.
                           success = true;




                       }
                       else
                       {
                           // The helper's Error text is captured here so the UI thread can show it
                           // once the task ends.
                           error = "Error in login ->" + azurehelper.Error;
                           log.Error(error);

                       }
                   });


                    // success is set only at the end of the successful login path. Every failure
                    // inside the task that returns lands here and re-enables the login and
                    // deployment-type controls; an exception does so in the catch below.
                    if (!success)
                    {
                        SetControlPropertyThreadSafe(BTLogin, "Enabled", true);
                        SetControlPropertyThreadSafe(CBDeploymentType, "Enabled", true);
                        // This runs on the UI thread after the await and puts the error gathered
                        // inside the task into the message.
                        MessageBox.Show("Something went wrong " + error);
                    }
                }
                else
                {
                    MessageBox.Show("Please select a deployment type before log in.");
                }
            }
            catch (Exception ex)
            {
                // Exceptions thrown inside the task come back through the await and land here, so
                // the login controls are enabled again in this case too.
                log.Error(" Unexpected Error in " + MethodBase.GetCurrentMethod().Name + " " + ex.Message);
                SetControlPropertyThreadSafe(BTLogin, "Enabled", true);
                SetControlPropertyThreadSafe(CBDeploymentType, "Enabled", true);

                // Only exception messages that contain "It seems like" are shown to the user word
                // for word; every other exception gets a generic message.
                if (ex.Message.Contains("It seems like"))
                    MessageBox.Show("Error in login -> " + ex.Message);
                else
                    MessageBox.Show("Error please try later");
            }
            finally
            {
                // The finally block hides the progress indicators on every path, including the
                // early "select a deployment type" prompt.
                SetControlPropertyThreadSafe(progressBar1, "Visible", false);
                SetControlPropertyThreadSafe(lbwait, "Visible", false);

            }
        }

        /// <summary>
        /// The chosen deployment type picks the ARM template downloaded at login.
        /// </summary>
        private void CBDeploymentType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A cleared selection leaves the current template name and URL as they were.
            if (CBDeploymentType.SelectedItem == null)
                return;
            // The URL is the settings location followed by the item text and ".json". For example,
            // the item "Basic" with location "base/" gives "base/Basic.json". No separator is
            // inserted, so the setting has to end with one.
            _ArmTemplateNameSelected = CBDeploymentType.SelectedItem.ToString();
            _urlgit = Settings.Default.ArmTemplateLocation + _ArmTemplateNameSelected + ".json";
            log.Info("Deployment type selected " + _ArmTemplateNameSelected);
            BTLogin.Enabled = true;
        }

        /// <summary>
        /// Opens the UpdatePat dialog modally, owned by this form, and passes the form in so the
        /// dialog can reach it.
        /// </summary>
        private void btUpdateAzuredevopsPat_Click(object sender, EventArgs e)
        {
            new UpdatePat(this).ShowDialog(this);
        }

        /// <summary>
        /// Encodes the text's UTF-8 bytes as Base64; for example "ab" becomes "YWI=". It is used
        /// for the DevOps Basic authorization token and for file contents pushed as base64encoded.
        /// </summary>
        public static string Base64Encode(string plainText)
        {
            var plainTextBytes = System.Text.Encoding.UTF8.GetBytes(plainText);
            return System.Convert.ToBase64String(plainTextBytes);
        }

        /// <summary>
        /// Wizard handler. It resets the package counter, hides all nine step check marks and locks
        /// the inputs. It then runs validation, the second login, the same-user check, the optional
        /// function download and wizard() on a worker thread.
        /// </summary>
        private async void BTCreateAzureApp_Click(object sender, EventArgs e)
        {
            try
            {

            
                // The package counter starts again from zero on every run.
                packagesSended = 0;
                log.Info("Staring Wizard deployment");
                process = "wizard";
                BTStartWizardBack.Enabled = false;
                BTStartWizard.Enabled = false;
                Check1CreateApp.Visible = false;
                Check2CreateSecret.Visible = false;
                Check3ResGroup.Visible = false;
                Check4AssisnPer.Visible = false;
                check5CreateAzureProject.Visible = false;
                check6devopsendpoint.Visible = false;
                check7armpushed.Visible = false;
                check8pipecreated.Visible = false;
                Check9subscribe.Visible = false;
                CBExistingRG.Enabled = false;
                CBRegions.Enabled = false;
                // A null helper means the login handler has never run. Each early return unlocks
                // the same four controls it locked above.
                if (azurehelper == null)
                {
                    MessageBox.Show("Please login first");
                    BTStartWizardBack.Enabled = BTStartWizard.Enabled = CBExistingRG.Enabled = CBRegions.Enabled = true;
                    return;
                }
                // Textbox values are copied into fields on the UI thread before Task.Run, so the
                // worker code reads the fields and not the controls.
                _TBAppName = TBAppName.Text;

                _TBAzurePat = TBAzurePat.Text;
                _TBAzurePatPush = TBAzurePatPush.Text;

                // A cache folder must be chosen before the wizard can start.
                if (string.IsNullOrWhiteSpace(_cachefolder))
                {
                    MessageBox.Show("Please select the cache directory firstl");
                    BTStartWizardBack.Enabled = BTStartWizard.Enabled = CBExistingRG.Enabled = CBRegions.Enabled = true;
                    return;
                }

                // The same remove-then-add pattern keeps Azh_AlertEmited subscribed exactly once
                // on azh across repeated runs.
                azh.AlertEmited -= Azh_AlertEmited;
                azh.AlertEmited += Azh_AlertEmited;


                await Task.Run(async () =>
                {


                    // Marks the download step as started before validation. It is marked again
                    // below when the function download really begins.
                    start(step.Check0Download);
                    // validateInfo leaves its reason in _error on failure, and the else branch at
                    // the end shows that reason.
                    bool res = await validateInfo();

                    if (res)
                    {
                        log.Info("Starting background process Wizard");

                        log.Info("Starting 2nd Login");
                        // A second Azure AD sign-in for the chosen tenant; the account it reports
                        // must match the one from the first login.
                        res = azurehelper.loginAzureAd(_tenantid);
                        if (!res)
                        {
                            log.Error("Error in second login");
                            // On this failure only the existing-resource-group checkbox is enabled
                            // again, and the progress bars are turned off.
                            SetControlPropertyThreadSafe(CBExistingRG, "Enabled", true);
                            offallwizardprogressbar();
                            MessageBox.Show("Error in login");
                            return;
                        }

                        log.Info("Login successfull with " + azurehelper.AzureUserLogged);



                        // Accounts are compared as plain strings, so the same user reported with a
                        // different spelling counts as a mismatch and stops the wizard.
                        if (_azureUserLogged != azurehelper.AzureUserLogged)
                        {

                            string error = "Sorry you have not logged in with the same user. On your first login you used  " + _azureUserLogged + " On the last login you logged with the account " + azurehelper.AzureUserLogged;
                            log.Error(error);
                            MessageBox.Show(error);
                            offallwizardprogressbar();
                            return;
                        }

                        // The updatezips setting decides whether the function packages are
                        // downloaded before wizard() runs; when it is false, wizard() runs
                        // straight away.
                        if (Settings.Default.updatezips)
                        {
                            //Download the code functions from github
                            log.Info("Starting function code download from github");


                            start(step.Check0Download);
                            bool rest = await DownloadAllFunctionZips();
                            if (!rest)
                            {
                                log.Error("Error while processing the files from github");
                                MessageBox.Show("Error while processing files from github");
                                offallwizardprogressbar();

                                return;
                            }

                            log.Info("finish function code download from github");
                            // The download check mark is shown as completed only when the download
                            // succeeds; on failure the progress bars are turned off and the method
                            // returns.
                            completed(step.Check0Download);
                        }
                        else
                        {
                            log.Info("Download funtions zip set to false.");
                        }
                        // wizard() is called synchronously, so it runs on the same worker thread
                        // as this task.
                        wizard();
                    }
                    else
                    {
                        // When validation fails, the four controls locked at the start are
                        // unlocked again before the validation error is shown.
                        offallwizardprogressbar();

                        SetControlPropertyThreadSafe(BTStartWizardBack, "Enabled", true);
                        SetControlPropertyThreadSafe(BTStartWizard, "Enabled", true);
                        SetControlPropertyThreadSafe(CBExistingRG, "Enabled", true);
                        SetControlPropertyThreadSafe(CBRegions, "Enabled", true);

                        MessageBox.Show("Error in the validation " + _error);
                    }
                });
            }
            catch (Exception ex)
            {
                log.Error(" Unexpected Error in " + MethodBase.GetCurrentMethod().Name + " " + ex.Message);
                MessageBox.Show("Unexpected Error code 78hkhas" + ex.Message);
            }
        }

        private void BTCreateResource_Click(object sender, EventArgs e)
        {
            try
            {
                if (azurehelper == null)
                {
                    MessageBox.Show("First you need to login");
                    return;
                }

                // The resource group gets the application name from the app-name textbox.
                _resourceGroup = TBAppName.Text;

                // The subscription is selected first, so both the new group and the role
                // assignment go to that subscription.
                azurehelper.SetSubscription(_subscriptionid);
                // When existing-resource-group is checked, creation is skipped and only the Owner
                // role is assigned on the named group.
                if (!CBExistingRG.Checked)
                {

                    azurehelper.CreateRG(_resourceGroup, _selectedLocation);
                }
                // _EntObjectId is the service principal id set by button2_Click_1, so that button
                // has to run before this one.
                azurehelper.setPermissionsRG(_EntObjectId, "Owner", _resourceGroup);

                MessageBox.Show("Resource Group created and permissions assigned");
            }
            catch (Exception ex)
            {
                log.Error(" Unexpected Error in " + MethodBase.GetCurrentMethod().Name + " " + ex.Message);
                MessageBox.Show("Error when creating the Resource Group");
            }
        }

        /// <summary>
        /// Runs the wizard's first two steps on their own: the second sign-in, the Azure AD
        /// application with its secret, and its service principal.
        /// </summary>
        private void button2_Click_1(object sender, EventArgs e)
        {
            if (azurehelper == null)
            {
                MessageBox.Show("First you need to login");
                return;
            }
            // The second sign-in has to succeed before any application can be created in the
            // tenant.
            if (!azurehelper.loginAzureAd(_tenantid))
            {
                MessageBox.Show("Error in login");
                return;
            }
            if (!azurehelper.CreateAzureAdApplicationAndSecret(TBAppName.Text))
            {
                MessageBox.Show("Error Creating Azure AD Application " + azurehelper.Error);
                return;
            }
            // The new application's ids and secret are kept in fields for the endpoint step and
            // shown in the textboxes.
            _AppObjectid = azurehelper.AppObjectid;
            _AppId = azurehelper.AppId;
            _Secret = azurehelper.Secret;
            TBAppid.Text = _AppId;
            TBappObjid.Text = _AppObjectid;
            TBappSecret.Text = _Secret;
            // The subscription is set before the principal is created for the application id.
            azurehelper.SetSubscription(_subscriptionid);
            _EntObjectId = azurehelper.createAzADPrincipal(_AppId);
            // The helper returns the empty GUID string when it cannot create the principal. Only a
            // message is shown, and _EntObjectId keeps that value.
            if (_EntObjectId == Guid.Empty.ToString())
                MessageBox.Show("We could not create the Azure principal, please try again " + azurehelper.Error);
        }

        /// <summary>
        /// Looks up the DevOps project by name to get its id, then posts two service endpoints: an
        /// AzureRM one that uses the service principal key and a Generic one with username and
        /// password. It returns true only when both posts succeed. It stores the endpoint name and
        /// both ids for the pipeline and release steps.
        /// </summary>
        private async Task<bool> createAzureEndPoint()
        {
            // _error is cleared so that a failure in the lookup leaves only this call's message in
            // it.
            _error = "";
            HttpMethod method = new HttpMethod("POST");
            using var client = new HttpClient();
            // The DevOps personal access token goes into Basic auth with an empty user name. For
            // example, the token "abc" becomes ":abc", which encodes to "OmFiYw==".
            string token = Base64Encode(":" + _TBAzurePat);
            client.DefaultRequestHeaders.Add("Authorization", "Basic  " + token);

            try

            {
                client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
                // Looks up the project by the application name under the organization URL typed
                // into TBAzureurl.
                var aenviar = TBAzureurl.Text + "/_apis/projects/" + _TBAppName + "?api-version=6.0";
                var response = await client.GetAsync(aenviar);
                if (response.IsSuccessStatusCode)
                {
                    var info = response.Content.ReadAsStringAsync().Result;
                    JObject result = JObject.Parse(info);
                    // The looked-up id overwrites _azureprojectid. This is why a project that
                    // already existed in crearproyecto still gets its id here.
                    _azureprojectid = result["id"].ToString();
                }
                else
                {
                    var info = response.Content.ReadAsStringAsync().Result;
                    dynamic reseror = JsonConvert.DeserializeObject(info);
                    JObject result = JObject.Parse(info);
                    // When the error body is not JSON or has no message property, parsing or
                    // indexing throws and the catch returns false.
                    _error = result["message"].ToString();
                    MessageBox.Show("We could not create the Azure Endpoint!!");
                    return false;
                }

            }
            catch (Exception ex)
            {
                log.Error(" Unexpected Error in " + MethodBase.GetCurrentMethod().Name + " " + ex.Message);
                MessageBox.Show("Unexpected error report 89n2as code to support");

                return false;
            }
            #region creation
            try
            {


                // Both endpoint ids are cleared first, so after a failure they never keep the
                // values from an earlier run.
                _AzuredevopsEndpointARM = "";
                _AzuredevopsEndpointGeneric = "";
                // The endpoint name ends with a fourteen-digit local timestamp, from year down to
                // second. The pipeline YAML refers to the endpoint by this name.
                _AzuredevopsEndpointName = "Bravito_ContentMover_" + DateTime.Now.ToString("yyyyMMddHHmmss");

                // AzureRM endpoint body, scoped to the subscription and shared with the project
                // found above by its id and name. It authenticates with the application id and
                // secret from the Azure AD step.
                string temp = "{'data':{'subscriptionId':'" + _subscriptionid + "','subscriptionName':'" + _subscriptionName + "','environment':'AzureCloud','scopeLevel':'Subscription','creationMode':'Manual'}," +
                    "'name':'" + _AzuredevopsEndpointName + "','type':'AzureRM','url':'https://management.azure.com/'," +
                    "'authorization':{'parameters':{'tenantid':'" + _tenantid + "','serviceprincipalid':'" + _AppId + "','authenticationType':'spnKey'," +
                    "'serviceprincipalkey':'" + _Secret + "'},'scheme':'ServicePrincipal'},'isShared':false,'isReady':true,'serviceEndpointProjectReferences':[" +
                    "{'projectReference':{'id':'" + _azureprojectid + "','name':'" + _TBAppName + "'},'name':'" + _AzuredevopsEndpointName + "'}]}";

                // Both endpoint posts go to this same URL, with the client and headers set up
                // above.
                var aenviar = TBAzureurl.Text + "/_apis/serviceendpoint/endpoints?api-version=6.0";
                HttpContent content = new StringContent(temp, Encoding.UTF8, "application/json");
                var request = new HttpRequestMessage(method, aenviar) { Content = content };
                var response = await client.SendAsync(request);
                if (response.IsSuccessStatusCode)
                {
                    var info = response.Content.ReadAsStringAsync().Result;
                    JObject result = JObject.Parse(info);
                    // The id, not the name, is what the release definition template receives.
                    _AzuredevopsEndpointARM = result["id"].ToString();
                }
                else
                {
                    var info = response.Content.ReadAsStringAsync().Result;
                    dynamic reseror = JsonConvert.DeserializeObject(info);
                    JObject result = JObject.Parse(info);
                    log.Error("Azure endpoint creation failed!! " + result["message"].ToString());
                    MessageBox.Show("Azure endpoint creation failed!! " + result["message"].ToString());
                    return false;
                }


                // The Generic endpoint is named "G" plus the same name. The pipeline placeholder
                // #{GazureResourceManagerConnection}# is filled with that name, so the two have to
                // match. Its URL is _awsendpoint with "/report" added.
                string endpoingeneric = "{'data':{},'name':'G" + _AzuredevopsEndpointName + "','type':'Generic','url':'" + _awsendpoint + "/report'," +
                    "'authorization':{'parameters':{'username':'" + _TBProsTenantid + "','password':'" + _TBProssecret + "'},'scheme':'UsernamePassword'}," +
                    "'isShared':false,'isReady':true,'serviceEndpointProjectReferences':[{'projectReference':{'id':'" + _azureprojectid + "','name':'" + _TBAppName + "'}," +
                    "'name':'G" + _AzuredevopsEndpointName + "'}]}";
                HttpContent contentg = new StringContent(endpoingeneric, Encoding.UTF8, "application/json");
                var requestg = new HttpRequestMessage(method, aenviar) { Content = contentg };
                var responseg = await client.SendAsync(requestg);
                if (responseg.IsSuccessStatusCode)
                {
                    var info = responseg.Content.ReadAsStringAsync().Result;
                    JObject result = JObject.Parse(info);
                    _AzuredevopsEndpointGeneric = result["id"].ToString();
                    // This is the only path that returns true; both endpoint ids are set by now.
                    return true;
                }
                else
                {
                    var info = responseg.Content.ReadAsStringAsync().Result;
                    dynamic reseror = JsonConvert.DeserializeObject(info);
                    JObject result = JObject.Parse(info);
                    log.Error("Azure Generic endpoint creation failed!! " + result["message"].ToString());
                    MessageBox.Show("Azure Generic endpoint creation failed!! " + result["message"].ToString());

                }
            }
            catch (Exception ex)
            {
                log.Error(" Unexpected Error in " + MethodBase.GetCurrentMethod().Name + " " + ex.Message);


                return false;
            }
            // Reached only when the Generic endpoint post fails after the AzureRM endpoint was
            // already created.
            return false;
            #endregion
        }


        /// <summary>
        /// Creates the DevOps project through azh and keeps its id. When the project already
        /// exists, the error is shown but the method still returns true so the chain goes on. In
        /// that case _azureprojectid is not set here and is filled by the lookup in
        /// createAzureEndPoint.
        /// </summary>
        private async Task<bool> crearproyecto()
        {
            try
            {
                try
                {


                    _error = "";
                    bool res = await azh.NewProject(_TBAppName);

                    if (res)
                    {
                        // A successful call with no loaded project still counts as a failure,
                        // because the later steps need the id.
                        if (azh.LoadedProject == null)
                        {
                            _error = "The project id was not retrieved.";
                            return false;

                        }
                        _azureprojectid = azh.LoadedProject.projectid;
                        return true;
                    }
                    else
                    {

                        _error = azh.Error;
                        // The "already exists" match depends on the wording of the helper's error
                        // text.
                        if (_error.Contains("already exists"))
                        {

                            MessageBox.Show("Azure project already exists, please select a different name!!");
                            return true;
                        }
                        else
                        {
                            MessageBox.Show("Azure project creation failed!!");
                            return false;
                        }
                    }
                }
                catch (Exception ex)
                {
                    log.Error(" Unexpected Error in " + MethodBase.GetCurrentMethod().Name + " " + ex.Message);
                    _error = ex.Message;
                    return false;
                }
            }
            catch (Exception ex)
            {
                log.Error(" Unexpected Error in " + MethodBase.GetCurrentMethod().Name + " " + ex.Message);
                MessageBox.Show("Unexpected error report to support code 7nk82haksd");
                return false;
            }
        }

        /// <summary>
        /// Reads the pipeline YAML and the parameters template and fills their placeholders. The
        /// ARM template and the parameters are Base64 encoded, and the three files are pushed to
        /// the project's first repository as one commit. It needs the project id, endpoint name,
        /// vnetdata and the downloaded template from earlier steps.
        /// </summary>
        private async Task<bool> createfirstPush()
        {
            try
            {
                string lines;
                string azuredeploy;
                string parameters;
                try
                {
                    if (!getfileinthisapp(@"Pipeline\azure-pipelines.yml"))
                    {
                        _error = "The pipeline file is empty or not found";
                        return false;
                    }
                    lines = this._fileloaded;
                    // The YAML goes into the push body as a single-quoted raw-text JSON string, so
                    // backslashes and quotes are escaped and real line breaks are turned into the
                    // two characters backslash and n.
                    lines = lines.Replace("\\", "\\\\").Replace("'", "\\'");
                    lines = lines.Replace("\n", "\\n");


                    // This check runs after escaping; a file of only whitespace was already
                    // rejected by getfileinthisapp.
                    if (string.IsNullOrWhiteSpace(lines))
                    {
                        _error = "The pipeline file is empty";
                        return false;
                    }

                    // The connection placeholders get endpoint names, not ids, in the same "G"
                    // naming the endpoint step used. #{region}# gets _CBProsTenantDomain.
                    lines = lines.Replace("#{azureResourceManagerConnection}#", _AzuredevopsEndpointName).Replace("#{GazureResourceManagerConnection}#", "G" + _AzuredevopsEndpointName)
                        .Replace("#{tenantid}#", _TBProsTenantid).Replace("#{subscriptionId}#", _subscriptionid)
                        .Replace("#{resourceGroupName}#", _resourceGroup).Replace("#{region}#", _CBProsTenantDomain);



                    //Adjust the content of the ARM template.
                    azuredeploy = Base64Encode(_ArmTemplate);

                    // Base64 of a blank template is empty, so this catches a login that never
                    // stored a template.
                    if (string.IsNullOrWhiteSpace(azuredeploy))
                    {
                        _error = "The azuredeploy file is empty";
                        return false;
                    }

                    if (!getfileinthisapp(@"Pipeline\deploymentParameters.json"))
                    {
                        _error = "The deploymentParameters file is empty or not found";
                        return false;
                    }
                    parameters = _fileloaded;
                    if (string.IsNullOrWhiteSpace(parameters))
                    {
                        _error = "The Parameters file is empty";
                        return false;
                    }

               
                    // is_production is lowercased, so "True" becomes "true". The virtual network
                    // names and prefixes come from vnetdata.
                    parameters = parameters.Replace("#{is_production}#", _CBProsIsprod.ToLower()).Replace("#{vnetName}#", vnetdata.vnetname)
                        .Replace("#{vnetAddressPrefix}#", vnetdata.vnetprefixs).Replace("#{subnet1Prefix}#", vnetdata.subnet1prefixs)
                        .Replace("#{subnet1Name}#", vnetdata.subnet1Name).Replace("#{subnet2Prefix}#", vnetdata.subnet2prefixs)
                        .Replace("#{subnet2Name}#", vnetdata.subnet2Name);

                    // Encoding the parameters means their quotes and line breaks need no escaping
                    // inside the single-quoted push body, which declares them base64encoded.
                    parameters = Base64Encode(parameters);
                }
                catch (Exception ex)
                {
                    log.Error(" Unexpected Error in " + MethodBase.GetCurrentMethod().Name + " " + ex.Message);
                    _error = "The pipeline could not be read " + ex.Message;
                    return false;
                }
                #region firstPush of the solution
                //Paquete1. Push del codigo del pipeline dentro del proyecto ya creado. Azure project DevOps
                //https://docs.microsoft.com/en-us/rest/api/azure/devops/git/pushes/create?view=azure-devops-rest-6.0
                HttpMethod method = new HttpMethod("POST");
                using var client = new HttpClient();
                string token = Base64Encode(":" + _TBAzurePat);
                client.DefaultRequestHeaders.Add("Authorization", "Basic  " + token);
                client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
                // Lists the repositories of the project by id and takes the first entry as the
                // push target. An empty list makes the [0] index throw, and the outer catch
                // returns false.
                var aenviar = TBAzureurl.Text + "/" + _azureprojectid + "/_apis/git/repositories?api-version=6.0";
                var response = await client.GetAsync(aenviar);
                if (response.IsSuccessStatusCode)
                {
                    var info = response.Content.ReadAsStringAsync().Result;
                    JObject result = JObject.Parse(info);
                    _azurerepoId = result["value"][0]["id"].ToString();
                    _azurerepoName = result["value"][0]["name"].ToString();
                }
                else
                {
                    var info = response.Content.ReadAsStringAsync().Result;
                    dynamic reseror = JsonConvert.DeserializeObject(info);
                    JObject result = JObject.Parse(info);
                    _error = result["message"].ToString();
                    MessageBox.Show("We could not get the repo Id !!");
                    return false;
                }

                // One ref update on refs/heads/master and one commit that adds three files at the
                // repository root. The YAML goes in as rawtext, and the other two files go in as
                // base64encoded.
                string temp = "{'refUpdates':[" +
                    "{'name':'refs/heads/master','oldObjectId':'0000000000000000000000000000000000000000'}]," +
                    "'commits':[{'comment':'First Commit, include pipeline definition and ARM template'," +
                    "'changes':[" +
                    "{'changeType':'add','item':{'path':'/azure-pipelines.yml'},'newContent':{'content':'" + lines + "','contentType':'rawtext'}}," +
                    "{'changeType':'add','item':{'path':'/azureDeploy.json'},'newContent':{'content':'" + azuredeploy + "','contentType':'base64encoded'}}," +
                    "{'changeType':'add','item':{'path':'/deploymentParameters.json'},'newContent':{'content':'" + parameters + "','contentType':'base64encoded'}}" +
                    "]}]}";
                // The push URL uses the repository id found above, under the organization URL.
                aenviar = TBAzureurl.Text + "/_apis/git/repositories/" + _azurerepoId + "/pushes?api-version=6.0";
                method = new HttpMethod("POST");
                HttpContent content = new StringContent(temp, Encoding.UTF8, "application/json");
                var request = new HttpRequestMessage(method, aenviar) { Content = content };
                response = await client.SendAsync(request);
                if (response.IsSuccessStatusCode)
                {

                    return true;
                }
                else
                {
                    var info = response.Content.ReadAsStringAsync().Result;
                    dynamic reseror = JsonConvert.DeserializeObject(info);
                    JObject result = JObject.Parse(info);
                    _error = result["message"].ToString();
                    // A Bad Request whose message says "already exists" is treated as success, so
                    // a rerun against an existing repository moves on to the pipeline step.
                    if (response.StatusCode == HttpStatusCode.BadRequest)
                    {
                        if (_error.Contains("already exists"))
                        {

                            MessageBox.Show("Azure project already exists, please select a different name!!");
                            return true;
                        }
                        else
                        {
                            MessageBox.Show("Azure first push failed");
                            return false;
                        }
                    }
                    else
                    {
                        MessageBox.Show("Azure first push failed!!");
                        return false;
                    }


                }
                #endregion
            }
            catch (Exception ex)
            {
                log.Error(" Unexpected Error in " + MethodBase.GetCurrentMethod().Name + " " + ex.Message);




                return false;
            }
        }
        /// <summary>
        /// Runs the DevOps chain in order: project, endpoints, first push, pipeline. It stops at
        /// the first step that returns false; each step's message box or _error has already
        /// reported why.
        /// </summary>
        private async void BTAzureDevops_Click(object sender, EventArgs e)
        {




            bool res = await crearproyecto();
            if (!res)
                return;

            res = await createAzureEndPoint();
            if (!res)
            {
                return;
            }
            res = await createfirstPush();
            if (!res)
                return;

            res = await createPipeline();



        }

        /// <summary>
        /// Reads a file under _RootFolderPath into the shared _fileloaded field and returns true
        /// only for non-blank text. No separator is inserted, so the folder path has to end with
        /// one. Callers read _fileloaded right after the call.
        /// </summary>
        private bool getfileinthisapp(string file)
        {
            try
            {
                _fileloaded = File.ReadAllText(_RootFolderPath + file);

                if (!string.IsNullOrWhiteSpace(_fileloaded))
                    return true;
                return false;
            }
            catch (Exception ex)
            {
                log.Error(" Unexpected Error in " + MethodBase.GetCurrentMethod().Name + " " + ex.Message);
                // On any read error the buffer is cleared, so a caller never picks up the text of
                // the previous file.
                _fileloaded = "";
                _error = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// Builds and posts the release definition. The template is chosen by the approval flag.
        /// The "Azure Pipelines" queue id is fetched if azh does not hold one yet, the owner id
        /// and, with approval, the approver id are looked up by email, and the placeholders are
        /// filled before the definition is created.
        /// </summary>
        private async Task<bool> createReleaseDef()
        {
            try
            {
                try
                {
                    string releasedef = "";
                    if (_AzureDevopsRelasewithApproval)
                        releasedef = @"Pipeline\ReleaseDefinition.json";
                    else
                        releasedef = @"Pipeline\ReleaseDefinitionNoapproval.json";
                    if (!getfileinthisapp(releasedef))
                    {
                        _error = "The Release definition file is empty or not found";
                        return false;
                    }
                    string lines = this._fileloaded;
                    lines = lines.Replace("'", "'");


                    if (string.IsNullOrWhiteSpace(lines))
                    {
                        _error = "The Release definition file is empty";
                        return false;
                    }

                    #region Release Definition prod

                    // The queue is fetched only once; azh keeps it, so later calls reuse it.
                    if (azh.AzuredevopsQueue == null)
                    {
                        bool ress = await azh.GetQuedId(_azureprojectid, "Azure Pipelines");
                        if (!ress)
                        {
                            _error = "Could not get the Queue id";
                            log.Error("Error getting azure Devops Queue id " + azh.Error);
                            return false;
                        }

                    }
                    log.Info("Azure Devops Queue Id for release -> " + azh.AzuredevopsQueue.id.ToString());
                    log.Info("Getting Azure owner user information ");
                    // Both ids start at "0". Without approval the approver stays "0", and the
                    // no-approval template receives that value.
                    string idusuerown = "0";
                    string idusuerApp = "0";
                    bool res = await azh.GetUserDevops(TBAzureOwnemail.Text);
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
           


                    // The release template gets the endpoint ids, while the pipeline YAML gets the
                    // endpoint names. _azurepipelineid and _AzureDevopsVariableGroupId have to be
                    // set before this runs.
                    lines = lines.Replace("#{name}#", "ContentMover")
                        .Replace("#{AzureDOUserIdOwn}#", idusuerown)
                        .Replace("#{AzureDOUserIdApp}#", idusuerApp)
                        .Replace("#{AgentName}#", "windows-latest")
                        .Replace("#{queueId}#", azh.AzuredevopsQueue.id.ToString())
                        .Replace("#{azureResourceManagerConnection}#", _AzuredevopsEndpointARM)
                        .Replace("#{subscriptionId}#", _subscriptionid)
                        .Replace("#{resourceGroupName}#", _resourceGroup)
                        .Replace("#{GazureResourceManagerConnection}#", _AzuredevopsEndpointGeneric)
                        .Replace("#{tenantid}#", _TBProsTenantid)
                        .Replace("#{region}#", _CBProsTenantDomain)

                        .Replace("#{artifactId}#", _azurepipelineid)
                        .Replace("#{projectid}#", _azureprojectid)
                        .Replace("#{project}#", _TBAppName)
                        .Replace("#{AzureDevopsVariableGroupId}#", _AzureDevopsVariableGroupId)
                        ;



                    log.Info("Creating Azure Release definition ");
                    // On failure the reason stays in azh.Error and is only logged; _error is not
                    // set on this path.
                    res = await azh.createReleaseDefinition(lines);
                    if (!res)
                    {
                        log.Error("Error Creating Azure Release definition " + azh.Error);
                        return false;
                    }
                    else
                    {
                        log.Info("Azure Release definition created. Release id -> " + azh.ReleaseId.ToString());

                    }

                    return true;

                    #endregion




                }
                catch (Exception ex)
                {
                    // The inner catch sets _error and does not log, so the outer catch runs only
                    // for exceptions thrown outside the inner block.
                    _error = "The pipeline could not be read " + ex.Message;
                    return false;
                }
            }
            catch (Exception ex)
            {
                log.Error(" Unexpected Error in " + MethodBase.GetCurrentMethod().Name + " " + ex.Message);


                return false;

            }




        }

    }
}
