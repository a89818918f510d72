/*
 * Runs a guided deployment from a Windows Forms wizard. On load it reads the tenant-domain
 * endpoints and lists from settings, hides the later tabs and checks the PowerShell modules.
 * wizard() then creates the Azure AD application and principal, the resource group and its Owner
 * role, and the Azure DevOps project, endpoints, repo, pipeline, variable group and release
 * definition. wizardfunctions() adds the functions repo, its pipeline and one release definition
 * per function app, and a subscription call through AwsHelper ends the run. The steps share azh,
 * which validateAzureDevopsInfo builds and validates first, and report failures through _error.
 * DownloadAllFunctionZips must run before PushAllfiles, because it sets the folder PushAllfiles
 * reads.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using log4net;
using Microsoft.CSharp;
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Reflection;
using System.Security.Cryptography.X509Certificates;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Windows.Forms;
namespace CamAzureDeployer
{
    public partial class Wizard : Form
    {
        /// <summary>
        /// Form logger; its file appender's path is read on load into _Logfilename.
        /// </summary>
        public ILog log = LogManager.GetLogger(typeof(Wizard));
        /// <summary>
        /// Azure DevOps helper shared by the validation, push and pipeline steps; after each call
        /// the caller reads results such as RepoId, Pipelineid, VariableGroupId or Error from it.
        /// </summary>
        private AzureDevopshelper azh;
        /// <summary>
        /// Used by wizard() for the Azure AD application, principal, subscription, resource group
        /// and role assignment; the module check on load uses a separate new AzureHelper instance
        /// instead.
        /// </summary>
        private AzureHelper azurehelper;
        private List<AzureHelper.Tenant> tenants;
        private AzureHelper.Tenant _selectedtenant;
        // Allowed values of the Cam Data tab's feature, environment and top-level domain lists.
        private List<string> fea;
        private List<string> env;
        private List<string> dom;
        // Tenant domains and the customer-service endpoint of each, from the settings.
        public List<string> lis;
        public Dictionary<string, string> _accountsinfo;
        /// <summary>
        /// Customer-service endpoint passed to AwsHelper in the last wizard step; the Awsendpoint
        /// property exposes it read-only.
        /// </summary>
        public string _awsendpoint;
        public string Awsendpoint { get { return _awsendpoint; } }
        public vnetdata vnetdata = new vnetdata();
        private string process;
        /// <summary>
        /// Progress counter shared by PushAllfiles and Azh_AlertEmited; both divide it by
        /// packages2send, so with the fixed 10 here, 3 counted packages show as 30%. Both are
        /// doubles so the division is not an integer division.
        /// </summary>
        private double packagesSended;
        private double packages2send = 10;
        /// <summary>
        /// Gate for validateInfo; it is cleared at the start of every validateAzureDevopsInfo call
        /// and set true only when that validation fully passes.
        /// </summary>
        private bool validateazuredevops;
        /// <summary>
        /// Message of the latest failure, read by callers after a method returns false; some paths
        /// reset it first and others append to it.
        /// </summary>
        private string _error;
        /// <summary>
        /// Path of the first log4net file appender, or null when the configuration defines none.
        /// </summary>
        private string _Logfilename;
        private string _RootFolderPath;
        /// <summary>
        /// Contents filled by getfileinthisapp and then Base64-encoded into a push.
        /// </summary>
        private string _fileloaded;
        private string _urlgit;
        /// <summary>
        /// Address taken from the FunctionZipsUrl setting and passed to GetZipFile when the
        /// function zips are downloaded.
        /// </summary>
        private string _giturlbase;
        private string _ArmTemplate;
        private string _ArmTemplateNameSelected;
        private string _azureUserLogged;
        private string _tenantid;
        private string _tenantdomain;
        private string _subscriptionid;
        private string _subscriptionName;
        private string _selectedLocation;
        private string _resourceGroup;
        private string _cachefolder;
        /// <summary>
        /// Extraction root under the cache folder; PushAllfiles treats each subfolder here as one
        /// function app and builds repo paths relative to this folder.
        /// </summary>
        private string _FuncFolderPathUnzipfunc;
        /// <summary>
        /// Download folder for the function zips; every file found here is treated as a zip to
        /// extract.
        /// </summary>
        private string _FuncFolderPathzipsdownloaded;
        /// <summary>
        /// Azure AD application id, object id and secret produced by the first wizard step and
        /// shown in the read-only text boxes.
        /// </summary>
        private string _AppId;
        private string _AppObjectid;
        private string _Secret;
        /// <summary>
        /// Object id of the service principal; the Owner role on the resource group is granted to
        /// this id.
        /// </summary>
        private string _EntObjectId;
        /// <summary>
        /// Cam Data values read by wizardfunctions to build resource names and by
        /// createVariableGroup as variable-group entries.
        /// </summary>
        private string _TBProsTenantid;
        private string _TBProsEncripKey;
        private string _TBProssecret;
        private string _CBProsFeature;
        private string _CBProsIsprod;
        private string _CBProsEnv;
        private string _TBProsUniqueName;
        private string _CBProsTopLevelDom;
        private string _TBProsLogin;
        private string _TBProsPassword;
        private string _CBProsTenantDomain;
        private string _TBAppName;
        private string _TBAzurePat;
        private string _TBAzurePatPush;
        /// <summary>
        /// When true, the approver email must parse and match an existing Azure DevOps user as well
        /// as the owner's.
        /// </summary>
        private bool _AzureDevopsRelasewithApproval;
        private string _azureprojectid;
        private string _azurerepoId;
        private string _azurerepoName;
        private string _azurepipelineid;
        private string _AzuredevopsEndpointName;
        private string _AzuredevopsEndpointARM;
        private string _AzuredevopsEndpointGeneric;
        private string _AzureDevopsVariableGroupId;
        /// <summary>
        /// Functions repo name, repo id and pipeline id, set during wizardfunctions.
        /// </summary>
        private string _functionsazurerepoId;
        private string _functionsazurerepoName;
        private string _functionsazurepipelineid;

        public Wizard()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Sets up logging, the settings-driven lists and the first two tabs, then checks that the
        /// PowerShell modules are there before the deployment type can be chosen.
        /// </summary>
        private void Form1_Load(object sender, EventArgs e)
        {
            // Set before Configure so that a file path in log4net.config that refers to the
            // LogFolder property resolves to the working directory.
            GlobalContext.Properties["LogFolder"] = Directory.GetCurrentDirectory();
            log4net.Config.XmlConfigurator.Configure(new FileInfo("log4net.config"));
            // Takes the file of the first FileAppender; with none configured this is null and
            // opening the log later fails into the catch of label31_Click.
            _Logfilename = LogManager.GetRepository().GetAppenders().OfType<log4net.Appender.FileAppender>().Select(a => a.File).FirstOrDefault();
            _RootFolderPath = Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar;
            // Setting format is "domain=endpoint" pairs separated by ';'. The split on '=' is
            // limited to two parts, so "a=x;b=y=z" gives a→x and b→y=z. An entry without '='
            // throws IndexOutOfRangeException, and a repeated domain makes ToDictionary throw
            // ArgumentException.
            _accountsinfo = Properties.Settings.Default.TenantDomainEndpoints.Split(';').Select(x => x.Split(new[] { '=' }, 2)).ToDictionary(x => x[0], x => x[1]);
            lis = _accountsinfo.Keys.ToList();
            _giturlbase = Properties.Settings.Default.FunctionZipsUrl;
            // These exact strings are what wizardfunctions compares to decide which function apps
            // get release definitions.
            fea = new List<string> { "ETL", "Content Sync", "Both" };
            env = new List<string> { "dev", "qa", "stg", "prod" };
            // A domain such as "co.uk" loses its dot when resource names are built, giving "couk".
            dom = new List<string> { "io", "eu", "com", "co.uk" };
            CBProsFeature.Items.AddRange(fea.ToArray());
            CBProsEnv.Items.AddRange(env.ToArray());
            CBProsTopLevelDom.Items.AddRange(dom.ToArray());
            lbversion.Text = "Version " + Assembly.GetExecutingAssembly().GetName().Version.ToString();
            // Removed pages keep their controls, so values on them can still be read and the pages
            // can be added back to the tab control later.
            tabControl1.TabPages.Remove(TabPageCamConfiguration);
            tabControl1.TabPages.Remove(TabPageAzureDevopsConfig);
            tabControl1.TabPages.Remove(TabPageWizard);
            log.Info("Wizard started " + lbversion.Text);
            try
            {
                // ValidateModuleInstalled reports a missing module by throwing; the
                // deployment-type selector is shown only when it returns normally.
                new AzureHelper().ValidateModuleInstalled();
                lbdeploytype.Visible = true;
                CBDeploymentType.Visible = true;
            }
            catch (Exception ex)
            {
                log.Error("PowerShell modules check failed " + ex.Message);
                // Appends each failure message to the label's existing text, so the label's
                // original wording stays at the top.
                ErrorPowerShellModule.Text = ErrorPowerShellModule.Text + Environment.NewLine + ex.Message;
                ErrorPowerShellModule.Visible = true;
            }
        }

        private void lbversion_Click(object sender, EventArgs e)
        {
        }

        private void TabPageWizard_Click(object sender, EventArgs e)
        {
        }

        private void backgroundWorker1_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
        }

        private void backgroundWorker1_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
        }

        /// <summary>
        /// Opens the log file with the system's handler for it (xdg-open on Unix).
        /// </summary>
        private void label31_Click(object sender, EventArgs e)
        {
            try
            {
                // On Unix the path is handed to xdg-open, quoted so spaces in it survive;
                // elsewhere Process.Start with a file path opens it with the handler registered
                // for its type.
                if (Environment.OSVersion.Platform == PlatformID.Unix)
                    System.Diagnostics.Process.Start("xdg-open", "\"" + _Logfilename + "\"");
                else
                    System.Diagnostics.Process.Start(_Logfilename);
            }
            catch (Exception ex)
            {
                log.Error("The log file could not be opened " + ex.Message);
                MessageBox.Show("The log file could not be opened, you can find it in this path " + _Logfilename + " (" + ex.Message + ")");
            }
        }


        #region azuredevopsfunctions
        /// <summary>
        /// Validates the Azure DevOps inputs in order: email format, project listing with the URL
        /// and PAT, that no project already has the app's name, then that the owner, and the
        /// approver when approval is on, exist as users. It returns true only from the two success
        /// branches, which also set validateazuredevops; every failure leaves a message in _error.
        /// Unexpected exceptions are logged, shown as a generic box and return false.
        /// </summary>
        private async Task<bool> validateAzureDevopsInfo()
        {
            try
            {
                // Cleared first so a failed re-validation after an earlier success still blocks
                // validateInfo.
                validateazuredevops = false;
                bool resultrg = false;
                bool resultzp = false;
                _error = "";
                // Tracks which address is being parsed so the shared catch text can name it; it
                // switches to "approver" only after the owner's address has parsed.
                string mailof = "owner";
                try
                {
                    // The MailAddress constructor throws ArgumentException for an empty string and
                    // FormatException for a malformed address; both are turned into the same
                    // message, naming the owner or the approver.
                    new System.Net.Mail.MailAddress(TBAzureOwnemail.Text);
                    mailof = "approver";
                    if (_AzureDevopsRelasewithApproval)
                        new System.Net.Mail.MailAddress(TBAzureAuthemail.Text);
                }
                catch (ArgumentException ex)
                {
                    _error = "Please type a valid email for the " + mailof + " of the deployment";
                    return false;

                }
                catch (FormatException)
                {
                    _error = "Please type a valid email for the " + mailof + " of the deployment";
                    return false;
                }
                // A new helper replaces any earlier one, so the later steps use the URL and PAT
                // that were just checked here.
                azh = new AzureDevopshelper(TBAzureurl.Text, TBAzurePat.Text);
                bool res = await azh.GetProjects();
                if (res)
                {
                    // GetProjects can succeed without filling LoadedProjects; that case is
                    // reported as an unusable URL or PAT.
                    if (azh.LoadedProjects == null)
                    {
                        _error += " We could not validate the information of you azure devops account. Please review that the url of your Azure Devops Tenant is correct and and PAT token is correct and is not revoked or expired";
                        resultzp = false;
                    }
                    else
                    {
                        // Exact, case-sensitive comparison with the application name that becomes
                        // the project name.
                        var search = azh.LoadedProjects.Where(x => x.Name == _TBAppName).ToList();
                        if (search.Count > 0)
                        {
                            _error += " The azure devops project " + _TBAppName + " already exists, please select a different name";
                            resultzp = false;
                        }
                        else
                        {
                            // The owner is looked up before the approver, so a missing owner is
                            // reported even when the approver is also missing.
                            var user = await azh.GetUserDevops(TBAzureOwnemail.Text);
                            if (user)
                            {
                                if (_AzureDevopsRelasewithApproval)
                                {
                                    user = await azh.GetUserDevops(TBAzureAuthemail.Text);
                                    if (user)
                                    {
                                        this.validateazuredevops = true;
                                        return true;
                                    }
                                    else
                                    {
                                        _error = "The user approval does not exists";
                                        return false;
                                    }
                                }
                                else
                                {

                                    this.validateazuredevops = true;
                                    return true;
                                }
                            }
                            else
                            {
                                _error = "The user owner does not exists";
                                return false;
                            }
                            
                        }
                    }

                }
                else
                {
                    _error += " We could not validate the information of you azure devops project, please review the url and pat information";
                    resultzp = false;
                }
                bool result = resultrg && resultzp;
                return result;
            }
            catch (Exception ex)
            {
                log.Error(" Unexpected Error in " + System.Reflection.MethodInfo.GetCurrentMethod().Name + " " + ex.Message);
                MessageBox.Show("Unexpected Error");
                return false;
            }

        }

        /// <summary>
        /// Start's checks before anything is created: the Azure DevOps information was validated
        /// and the resource group choice is complete.
        /// </summary>
        private async Task<bool> validateInfo()
        {
            // Clears any earlier message; the checks run in order and the first failure is the one
            // reported.
            _error = "";
            if (!validateazuredevops)
            {
                _error = "The Azure Devops information has not been validated";
                return false;
            }
            // An existing group is named by the combo box text; a new group instead needs a
            // region, because wizard() creates it in _selectedLocation under the application's
            // name.
            if (CBExistingRG.Checked && string.IsNullOrWhiteSpace(CBResourceGroup.Text))
            {
                _error = "Please select the existing Resource Group";
                return false;
            }
            if (!CBExistingRG.Checked && string.IsNullOrWhiteSpace(_selectedLocation))
            {
                _error = "Please select a Region for the new Resource Group";
                return false;
            }
            return true;
        }
        #endregion

        #region funcionesdeparawizard
        /// <summary>
        /// Second deployment phase, run after the ARM release definition exists. It creates a
        /// "functions" repo in the project, pushes the extracted function code when the
        /// pushfunctions setting is on, pushes functionsPipeline.yml and builds a pipeline from it,
        /// then creates one release definition per function app. It needs the helper validated
        /// earlier and the zips already extracted by DownloadAllFunctionZips. Each step is marked
        /// with start and completed; failures are logged and return false.
        /// </summary>
        private async Task<bool> wizardfunctions()
        {
            try
            {
                #region nombrelosgistros
                // Example: unique name "xy", environment "prod" and domain "co.uk" give
                // "xyprod-couk", so the API app becomes "xyprod-couk-etl-api".
                string resourcesNamespace = _TBProsUniqueName + _CBProsEnv + "-" + _CBProsTopLevelDom.Replace(".", "");
                string etlApiAppName = resourcesNamespace + "-etl-api";
                string etlRenewalAppName = resourcesNamespace + "-etl-renewal";
                string etlMappingAppName = resourcesNamespace + "-etl-mapping";
                string etlProcessAppName = resourcesNamespace + "-etl-process";
                string etlActionAppName = resourcesNamespace + "-etl-action";
                string configAppName = resourcesNamespace + "-etl-config";
                string etlOfficeAuditAppName = resourcesNamespace + "-etl-office-audit";
                string csApiAppName = resourcesNamespace + "-contentsync-api";
                string csProcessAppName = resourcesNamespace + "-contentsync-process";
                string csRetryAppName = resourcesNamespace + "-contentsync-retry";
                #endregion

                // Marks the push step as running in the wizard's step display; completed marks it
                // done.
                start(step.check11pushcodefunc);

                SetControlPropertyThreadSafe(Lb9Downloadfunc, "Text", "Preparing push");
                // Loads the project named after the application into the helper before the repo
                // calls; its result is overwritten on the next line, so a failure here shows up
                // only through NewRepo.
                bool rest = await azh.GetProject(_TBAppName);
                rest = await azh.NewRepo("functions");
                if (rest)
                {
                    log.Info("Repo functions created");
                }
                else
                {
                    log.Error("Repo funtion creation failed " + azh.Error);
                    return false;
                }
                // The helper now holds the new repo's id and name, which are kept for the
                // functions repo and passed to GetLastCommit.
                rest = await azh.GetRepoId("functions");
                if (rest)
                {
                    _functionsazurerepoName = azh.Reponame;
                    _functionsazurerepoId = azh.RepoId.ToString();
                    log.Info("Get Repo id functions");
                    log.Info("Azure Devops Repo for functions " + _functionsazurerepoName);
                    log.Info("Azure Devops repo id functions" + _functionsazurerepoId);
                }
                else
                {
                    log.Error("Get Repo id functions failed " + azh.Error);
                    return false;
                }
                rest = await azh.GetLastCommit(_TBAppName, azh.RepoId.ToString());
                if (rest)
                {
                    log.Info("GetLastCommit functions ->" + azh.Lastcommit);
                }
                else
                {
                    log.Error("GetLastCommit failed " + azh.Error);
                    return false;
                }


                // Its return value is not read.
                await azh.GetGitRepoList("//");
                SetControlPropertyThreadSafe(Lb9Downloadfunc, "Text", "Pushing code to repo ...");

                // With the setting off, rest keeps the true from GetLastCommit, so the step still
                // passes without any code being pushed.
                if (Properties.Settings.Default.pushfunctions)
                    rest = await PushAllfiles();
                else
                {
                    log.Info("Push funtions code to repo set to false.");
                }
                if (rest)
                {
                    log.Info("Sucess pushing all the functions code - elapsed time ");
                }
                else
                {
                    log.Error(" Error pushing funtion code " + azh.Error);
                    _error = azh.Error;
                    offallwizardprogressbar();
                    return false;
                }
                completed(step.check11pushcodefunc);
                start(step.check12funcpipe);
                // Loads the pipeline YAML shipped with this application into _fileloaded; it is
                // committed at the repo root as a single Base64-encoded file.
                getfileinthisapp("/Pipeline/functionsPipeline.yml");
                Dictionary<string, string> dict = new Dictionary<string, string>();
                dict.Add("/functionsPipeline.yml", Base64Encode(_fileloaded));
                rest = await azh.createPush("Functions pipeline", dict);

                // The pipeline is created only after the YAML push succeeds, and a failure of
                // either ends the phase with the helper's error.
                if (rest)
                    rest = await azh.createPipeline("/functionsPipeline.yml", "functions");
                if (!rest)
                {
                    log.Error("functions Pipeline creation failed " + azh.Error);
                    _error = azh.Error;
                    return false;
                }
                // Every release definition below is created against this same functions pipeline
                // id.
                _functionsazurepipelineid = azh.Pipelineid;
                log.Info("functions Pipeline succesfully created " + _functionsazurepipelineid);
                log.Info("functions Pipeline id " + _functionsazurepipelineid);
                completed(step.check12funcpipe);
                start(step.check13deployfunc);

                bool rest2 = true;
                // "ETL" adds the six ETL apps, "Content Sync" adds the three content sync apps,
                // and "Both" adds all nine. Any failed definition fails the step.
                if (_CBProsFeature == "ETL" || _CBProsFeature == "Both")
                {
                    rest2 &= await createFuntionReleaseDef(etlApiAppName, azh.Pipelineid, etlApiAppName, "etl-api.zip");
                    rest2 &= await createFuntionReleaseDef(etlRenewalAppName, azh.Pipelineid, etlRenewalAppName, "etl-renewal.zip");
                    rest2 &= await createFuntionReleaseDef(etlMappingAppName, azh.Pipelineid, etlMappingAppName, "etl-mapping.zip");
                    rest2 &= await createFuntionReleaseDef(etlProcessAppName, azh.Pipelineid, etlProcessAppName, "etl-process.zip");
                    rest2 &= await createFuntionReleaseDef(etlActionAppName, azh.Pipelineid, etlActionAppName, "etl-action.zip");
                    rest2 &= await createFuntionReleaseDef(etlOfficeAuditAppName, azh.Pipelineid, etlOfficeAuditAppName, "etl-office-audit.zip");
                }
                if (_CBProsFeature == "Content Sync" || _CBProsFeature == "Both")
                {
                    rest2 &= await createFuntionReleaseDef(csApiAppName, azh.Pipelineid, csApiAppName, "contentsync-api.zip");
                    rest2 &= await createFuntionReleaseDef(csProcessAppName, azh.Pipelineid, csProcessAppName, "contentsync-process.zip");
                    rest2 &= await createFuntionReleaseDef(csRetryAppName, azh.Pipelineid, csRetryAppName, "contentsync-retry.zip");
                }
                // The config app is added for every feature choice, so "ETL" gives 7 definitions,
                // "Content Sync" 4 and "Both" 10; any other value gives only this one. Because &=
                // always evaluates its right side, every definition is still attempted after a
                // failure, and azh.Error then holds the last call's message.
                rest2 &= await createFuntionReleaseDef(configAppName, azh.Pipelineid, configAppName, "etl-config.zip");
                if (!rest2)
                {
                    log.Error("Functions release definition creation failed " + azh.Error);
                    return false;
                }

                completed(step.check13deployfunc);


                return true;
            }
            catch (Exception ex)
            {
                // Any exception in this phase is reported through _error and the false return, and
                // the caller shows its own message.
                log.Error(" Unexpected Error in wizardfunctions " + ex.Message);
                _error = ex.Message;
                return false;
            }
        }
        #endregion

        #region wizard
        /// <summary>
        /// Runs the whole deployment as an event-style async void. Each step calls start, does its
        /// work and calls completed; on failure it logs, shows a message and returns. The finally
        /// block always turns the progress bars off, and it re-enables the Start and Back buttons
        /// unless the run reached the end, so a failed run can be retried. Exceptions thrown
        /// anywhere inside the outer try are caught by the inner catch.
        /// </summary>
        private async void wizard()
        {
            bool processfinished = false;
            string errorx = "";
            try
            {
                try
                {
                    start(step.Check1CreateApp);
                    log.Info("Creating Azure App and Secret. App Name -> " + TBAppName.Text);
                    // On success the helper exposes AppObjectid, AppId and Secret, which are
                    // copied into fields and shown in the form.
                    bool res = azurehelper.CreateAzureAdApplicationAndSecret(TBAppName.Text);
                    if (!res)
                    {
                        errorx = "Error Creating Azure AD Application " + azurehelper.Error;
                        log.Error(errorx);
                        MessageBox.Show(errorx);
                        offallwizardprogressbar();
                        return;
                    }
                    else
                    {
                        _AppObjectid = azurehelper.AppObjectid;
                        _AppId = azurehelper.AppId;
                        _Secret = azurehelper.Secret;
                        log.Info("Azure ad App created Object id -> " + _AppObjectid);
                        log.Info("Azure ad App created Appid id -> " + _AppId);
                        log.Info("Azure ad App secret created");
                        SetControlPropertyThreadSafe(TBAppid, "Text", _AppId);
                        SetControlPropertyThreadSafe(TBappObjid, "Text", _AppObjectid);
                        SetControlPropertyThreadSafe(TBappSecret, "Text", _Secret);
                        log.Info("Changing to the selected subscription " + _subscriptionid);
                        // The chosen subscription is set before the principal and resource group
                        // are created; a failure here ends the run after the first step is already
                        // marked complete.
                        res = azurehelper.SetSubscription(_subscriptionid);
                        completed(step.Check1CreateApp);
                        if (res)
                        {
                            start(step.Check2CreateSecret);

                            log.Info("Creating Azure Principal with appid " + _AppId);
                            _EntObjectId = azurehelper.createAzADPrincipal(_AppId);
                            // The helper signals failure by returning the all-zero GUID as a
                            // string instead of an object id.
                            if (_EntObjectId == Guid.Empty.ToString())
                            {
                                errorx = "We could not create the Azure principal, please try again " + azurehelper.Error;
                                log.Error(errorx);
                                MessageBox.Show(errorx);
                                offallwizardprogressbar();
                                return;
                            }
                            completed(step.Check2CreateSecret);
                        }
                        else
                        {
                            errorx = "We were unable to set the subscription, please try again";
                            log.Error(errorx);
                            MessageBox.Show(errorx);
                            offallwizardprogressbar();
                            return;
                        }

                        try
                        {
                            start(step.Check3ResGroup);
                            // Set again before the resource group work; this second call's result
                            // is not checked.
                            azurehelper.SetSubscription(_subscriptionid);

                            if (!CBExistingRG.Checked)
                            {
                                // A new group takes the application's name; for an existing group,
                                // _resourceGroup must already hold the chosen name, since that
                                // branch only logs it.
                                _resourceGroup = TBAppName.Text;
                                log.Info("Deployint to a new RG " + _resourceGroup);
                                string resgroupid = azurehelper.CreateRG(_resourceGroup, _selectedLocation);
                                if (string.IsNullOrWhiteSpace(resgroupid))
                                {
                                    log.Error("Error creating the RG " + azurehelper.Error);
                                    MessageBox.Show("Error creating the new RG please try again");
                                    offallwizardprogressbar();
                                    return;
                                }
                                log.Info("New RG created id ->" + resgroupid);
                            }
                            else
                            {
                                log.Info("Deploying to already existing RG " + _resourceGroup);

                            }
                            completed(step.Check3ResGroup);
                            start(step.Check4AssisnPer);
                            log.Info("Starting setting permissions for the App with id " + _EntObjectId + " in the RG " + _resourceGroup);
                            // Grants Owner on the resource group to the principal's object id,
                            // which the later Azure DevOps endpoint and pipelines are built
                            // around.
                            res = azurehelper.setPermissionsRG(_EntObjectId, "Owner", _resourceGroup);
                            if (res)
                                log.Info("Success setting permissions for the App with id " + _EntObjectId + " in the RG " + _resourceGroup);
                            else
                            {
                                log.Error("Error in setting permissions to the RG " + azurehelper.Error);
                                MessageBox.Show("Error when trying to grant permissions to the App in the RG ->" + azurehelper.Error);
                                offallwizardprogressbar();
                                return;
                            }
                            completed(step.Check4AssisnPer);
                        }
                        catch (Exception ex)
                        {
                            log.Error(" Unexpected Error in " + System.Reflection.MethodInfo.GetCurrentMethod().Name + " " + ex.Message);
                            MessageBox.Show("Error when creating the Resource Group");
                            offallwizardprogressbar();
                            return;
                        }
                        log.Info("Creating Azure Devops Project");
                        start(step.check5CreateAzureProject);
                        res = await crearproyecto();
                        if (!res)
                        {
                            log.Error("Error when creating the Azure Project " + _error);
                            MessageBox.Show("Something went wrong " + _error);
                            offallwizardprogressbar();
                            return;
                        }
                        log.Info("Project Created in azure devops  ->" + _TBAppName);
                        log.Info("Azure project id -> " + _azureprojectid);
                        log.Info("Waiting until Azure Devops Project is Ready ");
                        // Fixed five-second pause after the project is created and before its
                        // endpoints are.
                        await Task.Delay(5000);
                        completed(step.check5CreateAzureProject);

                        log.Info("Creating Azure Devops endpoint for ARM -> " + _AzuredevopsEndpointName);
                        // The generic endpoint's name is the ARM endpoint's name with a leading
                        // "G".
                        log.Info("Creating Azure Devops endpoint generic -> G" + _AzuredevopsEndpointName);
                        start(step.check6devopsendpoint);
                        res = await createAzureEndPoint();
                        if (!res)
                        {
                            log.Error("End point creation failed! " + _error);
                            MessageBox.Show("Something went wrong " + _error);
                            offallwizardprogressbar();
                            return;
                        }

                        log.Info("Azure devops ARM created endpoint Name -> " + _AzuredevopsEndpointName);
                        log.Info("Azure devops ARM endpoint ID -> " + _AzuredevopsEndpointARM);
                        log.Info("Azure devops Generic created endpoint Name ->  G" + _AzuredevopsEndpointName);
                        log.Info("Azure devops Generic endpoint Id -> " + _AzuredevopsEndpointGeneric);
                        completed(step.check6devopsendpoint);
                        log.Info("Creating Azure Devops Push ");
                        start(step.check7armpushed);

                        // Each of these helper methods reports failure through _error and fills
                        // the repo, pipeline and release fields that the log lines then print.
                        res = await createfirstPush();
                        if (!res)
                        {
                            log.Error("First push failed " + _error);
                            MessageBox.Show("Something went wrong " + _error);
                            offallwizardprogressbar();
                            return;
                        }
                        log.Info("Fist push Successfull");
                        log.Info("Azure Devops Repo " + _azurerepoName);
                        log.Info("Azure Devops repo id " + _azurerepoId);
                        completed(step.check7armpushed);

                        log.Info("Creating Azure Devops Pipeline");
                        start(step.check8pipecreated);
                        res = await createPipeline();
                        if (!res)
                        {
                            log.Error("Error when creating Azure devops Pipeline" + _error);
                            MessageBox.Show("Something went wrong " + _error);
                            offallwizardprogressbar();
                            return;
                        }
                        log.Info("Pipeline succesfully created " + _azurepipelineid);
                        log.Info("Pipeline id " + _azurepipelineid);
                        completed(step.check8pipecreated);


                        start(step.check9CreateSecret);
                        // On failure this branch returns without turning the progress bars off
                        // itself; the finally block does it.
                        res = await createVariableGroup();

                        if (!res)
                        {
                            log.Error("Secrets creation failed! " + _error);
                            MessageBox.Show("Something went wrong " + _error);
                            return;
                        }
                        log.Info("Azure devops Variable Group Created -> " + azh.VariableGroupId);
                        // Fixed two-second pause after the variable group is created and before
                        // the release definition that follows it.
                        await Task.Delay(2000);
                        completed(step.check9CreateSecret);
                        log.Info("Creating Azure Devops Release definition");
                        start(step.check10ArmDeploymentCreated);
                        res = await createReleaseDef();
                        if (!res)
                        {
                            log.Error("Error creating Azure Release Definition " + _error);
                            MessageBox.Show("Something went wrong while creating the Release Definition" + _error);
                            offallwizardprogressbar();
                            return;
                        }
                        log.Info("Azure Release definition created -> " + azh.ReleaseId.ToString());
                        completed(step.check10ArmDeploymentCreated);

                        log.Info("Starting functions configurations");
                        // Second phase: functions repo, pipeline and release definitions.
                        bool r = await wizardfunctions();
                        if (!r)
                        {
                            string er2 = "Something went wrong on second phase of deployment";
                            log.Error(er2 + _error);
                            offallwizardprogressbar();
                            MessageBox.Show(er2);
                            return;
                        }

                        start(step.Check14subscribe);
                        AwsHelper aws = new AwsHelper(_awsendpoint);


                        // The subscription request is sent only when the subcribeautomaticupdated
                        // setting is on; when it is off, the step is still marked complete and the
                        // run still counts as finished.
                        AwsHelper.suscriptionclass post = subscriptionPost();
                        if (Properties.Settings.Default.subcribeautomaticupdated)
                        {
                            res = await aws.SuscribeUpdate(post);
                            if (!res)
                            {
                                string e = "We could not make the subscription please share log file to Bravito support team ";
                                log.Error("Error aws call ->" + aws.Error);
                                offallwizardprogressbar();
                                MessageBox.Show(e);
                                return;

                            }
                        }
                        else
                        {
                            log.Info("Automatic update subcription disable");

                        }
                        
                        log.Info("Subscription succesfull");
                        completed(step.Check14subscribe);
                        // Setting this keeps the Start and Back buttons disabled in the finally
                        // block after a successful run.
                        processfinished = true;
                        MessageBox.Show("Process Finished. You can get the log file in this path " + _Logfilename);
                        log.Info("Process completed!");
                        return;
                    }
                }
                catch (Exception ex)
                {
                    // Catches anything thrown by the steps above; returning still runs the finally
                    // block, which restores the buttons.
                    log.Error(" Unexpected Error in " + System.Reflection.MethodInfo.GetCurrentMethod().Name + " " + ex.Message);
                    MessageBox.Show("Error " + ex.Message);
                    return;
                }


            }
            finally
            {
                // Runs on every exit path, including the early returns and the caught exceptions.
                offallwizardprogressbar();
                if (!processfinished)
                {
                    SetControlPropertyThreadSafe(BTStartWizardBack, "Enabled", true);
                    SetControlPropertyThreadSafe(BTStartWizard, "Enabled", true);

                }


            }


        }
        /// <summary>
        /// Collects ten entries keyed "parameters.&lt;Name&gt;.value" from the Cam Data fields and
        /// the selected template, and creates them as the group "BravitoDPSecrets" through
        /// NewSecretGroup with its last argument true. On success the new group's id is stored; on
        /// failure the id is emptied and the helper's error is copied into _error. The keys are all
        /// distinct, so the Add calls cannot collide.
        /// </summary>
        private async Task<bool> createVariableGroup()
        {
            try
            {
                Dictionary<string, string> secret = new Dictionary<string, string>();
                {
                    secret.Add("parameters.BravitoTenantId.value", _TBProsTenantid);
                    secret.Add("parameters.BravitoEncryptedKey.value", _TBProsEncripKey);
                    secret.Add("parameters.BravitoSecretKey.value", _TBProssecret);
                    secret.Add("parameters.Features.value", _CBProsFeature);
                    secret.Add("parameters.EnvironmentStage.value", _CBProsEnv);
                    secret.Add("parameters.InstanceUniqueName.value", _TBProsUniqueName);
                    secret.Add("parameters.TopLevelDomain.value", _CBProsTopLevelDom);
                    secret.Add("parameters.administratorLogin.value", _TBProsLogin);
                    secret.Add("parameters.administratorLoginPassword.value", _TBProsPassword);
                    secret.Add("parameters.Deploymenttype.value", _ArmTemplateNameSelected);
                }
                bool rest = await azh.NewSecretGroup("BravitoDPSecrets", "Do no change unless instructed by Bravito", secret, true);
                if (!rest)
                {
                    _error = azh.Error;
                    _AzureDevopsVariableGroupId = "";
                }
                else
                {
                    _AzureDevopsVariableGroupId = azh.VariableGroupId;
                }
                return rest;

            }
            catch (Exception ex)
            {
                log.Error(" Unexpected Error in " + System.Reflection.MethodInfo.GetCurrentMethod().Name + " " + ex.Message);
                MessageBox.Show("Unexpected error report 893asn2as code to support");
                return false;
            }
        }
        /// <summary>
        /// Handles progress events raised as strings: "Login", "LoginFail" and "Tenants" update the
        /// status text and log, and any other value is ignored. A failed login also hides the
        /// progress bar and the wait label.
        /// </summary>
        private void Azurehelper_ProcessCompleted(object sender, string evento)
        {
            switch (evento)
            {
                case "Login":
                    SetText("Login Success, loading tenants please wait !");
                    SetControlPropertyThreadSafe(lbwait, "Text", "Login Success, loading tenants please wait !");
                    log.Info("Login Success");
                    break;
                case "LoginFail":
                    log.Info("Login failed");
                    SetControlPropertyThreadSafe(progressBar1, "Visible", false);
                    SetControlPropertyThreadSafe(lbwait, "Visible", false);
                    SetText("Login Failed");
                    break;
                case "Tenants":
                    log.Info("Tenants loaded");
                    SetText("Success, loading Subscriptions, please wait !");
                    break;
                default:

                    break;
            }
        }
        /// <summary>
        /// Downloads the function zips into the cache's funcdown folder, deletes any earlier
        /// funcunzips folder so ExtractToDirectory does not hit existing files, then extracts each
        /// zip into a subfolder named after it. For example, "etl-api.zip" extracts to
        /// funcunzips/etl-api, the folder name PushAllfiles uses as the repo path. The first
        /// extraction failure shows a path-length message and returns false; a missing download
        /// folder throws and lands in the outer catch.
        /// </summary>
        private async Task<bool> DownloadAllFunctionZips()
        {
            try
            {
                // Both paths are built from _cachefolder, so the cache folder must be set before
                // this runs.
                _FuncFolderPathUnzipfunc = _cachefolder + "/funcunzips";
                _FuncFolderPathzipsdownloaded = _cachefolder + "/funcdown/";
                bool res = await azh.GetZipFile(_FuncFolderPathzipsdownloaded, _giturlbase);
                // The files are listed from the folder itself, so anything left there by earlier
                // downloads is extracted as well.
                var files = Directory.GetFiles(_FuncFolderPathzipsdownloaded);
                log.Info("Zip files downloaded " + files.Count().ToString());
                if (Directory.Exists(_FuncFolderPathUnzipfunc))
                {
                    log.Info("Directory " + _FuncFolderPathUnzipfunc + " already exists we are going to delete it .. ");
                    Directory.Delete(_FuncFolderPathUnzipfunc, true);
                }
                DirectoryInfo inf = Directory.CreateDirectory(_FuncFolderPathUnzipfunc);
                if (inf.Exists)
                {
                    log.Info("Directory created to unzip files " + _FuncFolderPathUnzipfunc);

                }
                log.Info("We are unzipping files " + files.Count().ToString());
                int count = 0;
                foreach (string file in files)
                {
                    try
                    {
                        log.Info("Unzipping " + file);
                        string direname = Path.GetFileNameWithoutExtension(file);
                        string tempPath = _FuncFolderPathUnzipfunc + "/" + direname;
                        ZipFile.ExtractToDirectory(file, tempPath);
                        count++;
                    }
                    catch (Exception ex)
                    {
                        log.Error("Error while unzipping file " + file + " Error ->" + ex.Message);
                        MessageBox.Show("The cache path is to long, please try again selecting a cache folder closer to the root of your hard-drive");
                        _error = "Error while unzipping file " + file + " " + ex.Message;
                        return false;
                    }

                }
                log.Info("Files unzipped " + count.ToString());
                return true;
            }
            catch (Exception ex)
            {
                log.Error("Error while unzipping file " + ex.Message);
                _error = "Unexpected Error " + ex.Message;
                return false;
            }

        }
        /// <summary>
        /// Pushes each extracted function folder to the functions repo in batches. Files are read
        /// whole and added Base64-encoded to the current batch; when the running raw size would
        /// reach 19,000,000 bytes, the batch so far is pushed and the current file starts the next
        /// one. Each folder's remainder is pushed as "_last". Example: files of 8, 8 and 5 MB reach
        /// 21 MB on the third, so the first two are pushed together and the 5 MB file goes in the
        /// final batch. Returns false on the first failed push or an empty extraction folder.
        /// </summary>
        private async Task<bool> PushAllfiles()
        {
            try
            {
                packagesSended = 0;
                DateTime inicio = DateTime.Now;
                log.Info("Starting functions push " + inicio.ToString());
                var zipfundirs = Directory.GetDirectories(_FuncFolderPathUnzipfunc);
                // Counted on raw bytes; the Base64 text actually sent is about a third larger.
                int maxsize = 19000000;
                int countsize = 0;
                // One GUID per run appears in every commit message, and the per-folder batch
                // number or "_last" tells the commits apart.
                Guid id = Guid.NewGuid();
                if (zipfundirs.Count() == 0)
                {
                    log.Error("No functions to push, the code has not been downloaded.");
                    _error = "No functions to push, the code has not been downloaded.";
                    return false;
                }
                foreach (string item in zipfundirs)
                {

                    string dirname = Path.GetFileName(item);
                    string folder = await azh.GetGitRepoList("/" + dirname);
                    string[] filestocommit = Directory.GetFiles(item, "*", SearchOption.AllDirectories);
                    Dictionary<string, string> filestosend = new Dictionary<string, string>();
                    int count = 0;
                    int filesyet2send = filestocommit.Length;
                    foreach (string tobesend in filestocommit)
                    {

                        byte[] bytes = File.ReadAllBytes(tobesend);
                        countsize += bytes.Length;
                        if (countsize >= maxsize)
                        {
                            // The current file is taken back out of the total, so the batch pushed
                            // here holds only the files added before it.
                            countsize -= bytes.Length;
                            bool ress = await azh.createPush("Push wizard " + dirname + "_" + id.ToString()+"_"+count.ToString(), filestosend);
                            if (!ress)
                                return false;
                            log.Info("Push wizard " + dirname + "_" + id.ToString() +"_"+count.ToString());
                            packagesSended++;
                            // Uses the same counter as Azh_AlertEmited; with packages2send at 10,
                            // the third pushed batch shows "Pushed 30%".
                            double porcentaje = (packagesSended / packages2send) * 100;
                            double round2 = Math.Round(porcentaje, 2);
                            SetControlPropertyThreadSafe(Lb9Downloadfunc, "Text", "Pushed " + round2.ToString("0.##") + "%");
                            // The new batch's total starts with the file that triggered this push,
                            // and the file is added to the new batch just below.
                            countsize = bytes.Length;
                            filesyet2send -= filestosend.Count;
                            filestosend = new Dictionary<string, string>();
                            count++;
                        }
                        string tosend = Convert.ToBase64String(bytes);
                        // Repo path relative to the extraction root, so
                        // funcunzips/etl-api/host.json is committed as "/etl-api/host.json".
                        string nametosend = tobesend.Substring(_FuncFolderPathUnzipfunc.Length);
                        filestosend.Add(nametosend, tosend);
                    }
                    if (filestosend.Count > 0)
                    {
                        bool ress = await azh.createPush("Push wizard " + dirname + "_" + id.ToString() + "_last", filestosend);
                        if (!ress)
                            return false;
                        log.Info("Push wizard " + dirname + "_" + id.ToString() + "_last");
                        filestosend = new Dictionary<string, string>();
                        // The next folder's batches start from an empty total.
                        countsize = 0;

                    }
                };
                // Elapsed time covers all folders and batches and goes to the log only.
                DateTime fin = DateTime.Now;
                TimeSpan tot = fin - inicio;
                log.Info("Finish functions push " + fin.ToString());
                log.Info("Push functions last for " + tot.ToString());
                SetControlPropertyThreadSafe(Lb9Downloadfunc, "Text", "Pushed 100%");
                return true;
            }
            catch (Exception ex)
            {
                // Returns false without logging; the caller logs the helper's error.
                _error = "Unexpected Error " + ex.Message;
                return false;
            }

        }



        /// <summary>
        /// Runs a fixed sequence against a hard-coded organization, PAT placeholder and project
        /// name. It downloads and extracts the zips, creates the project or loads it if creation
        /// fails, creates the functions repo, pushes the pipeline YAML, creates the pipeline and a
        /// single etl-api release definition. Most results are not checked, so a failed call lets
        /// the next one run. Resource names use the same pattern as wizardfunctions and need
        /// _CBProsTopLevelDom to be non-null.
        /// </summary>
        private async void button1_Click(object sender, EventArgs e)
        {
            string resourcesNamespace = _TBProsUniqueName + _CBProsEnv + "-" + _CBProsTopLevelDom.Replace(".", "");
            string etlApiAppName = resourcesNamespace + "-etl-api";
            string etlRenewalAppName = resourcesNamespace + "-etl-renewal";
            string etlMappingAppName = resourcesNamespace + "-etl-mapping";
            string etlProcessAppName = resourcesNamespace + "-etl-process";
            string etlActionAppName = resourcesNamespace + "-etl-action";
            string configAppName = resourcesNamespace + "-etl-config";
            string csApiAppName = resourcesNamespace + "-contentsync-api";
            string csProcessAppName = resourcesNamespace + "-contentsync-process";
            string csRetryAppName = resourcesNamespace + "-contentsync-retry";
            azh = new AzureDevopshelper("https://dev.azure.com/sampleorg", "<azure-devops-pat>");
            azh.AlertEmited += Azh_AlertEmited;

            // Runs the download and extraction on a thread-pool thread; the helper's alerts then
            // reach Azh_AlertEmited, which updates labels through SetControlPropertyThreadSafe.
            await Task.Run(async () => { await DownloadAllFunctionZips(); });

            string pro = "xcpr0605p5";
            bool rest = await azh.NewProject(pro);
            if (!rest)
            {
                await azh.GetProject(pro);

            }
            // Reads the project id left in the helper by NewProject or by the GetProject fallback.
            _azureprojectid = azh.LoadedProject.projectid;
            Dictionary<string, string> secret = new Dictionary<string, string>();
            {
                secret.Add("parameters.BravitoTenantId.value", "<tenant-id>");
                secret.Add("parameters.BravitoEncryptedKey.value", "<encrypted-key>");
                secret.Add("parameters.BravitoSecretKey.value", "<secret-key>");
                secret.Add("parameters.Features.value", "Both");
                secret.Add("parameters.EnvironmentStage.value", "prod");
                secret.Add("parameters.InstanceUniqueName.value", "xcpr0605p");
                secret.Add("parameters.TopLevelDomain.value", "io");
                secret.Add("parameters.administratorLogin.value", "azureadmin");
                secret.Add("parameters.administratorLoginPassword.value", "<admin-password>");
                secret.Add("parameters.Deploymenttype.value", "Premium");
            }
            getfileinthisapp("/Pipeline/functionsPipeline.yml");
            rest = await azh.GetProject(pro);
            rest = await azh.NewRepo("functions");
            rest = await azh.GetRepoId("functions");
            rest = await azh.GetLastCommit(pro, azh.RepoId.ToString());

            await azh.GetGitRepoList("//");
            Dictionary<string, string> dict = new Dictionary<string, string>();
            dict.Add("/functionsPipeline.yml", Base64Encode(_fileloaded));
            rest = await azh.createPush("Functions pipeline", dict);

            rest = await azh.createPipeline("/functionsPipeline.yml", "functions");
            await createFuntionReleaseDef(etlApiAppName, azh.Pipelineid, etlApiAppName, "etl-api.zip");
        }
        /// <summary>
        /// Counts each alert from the helper in the same counter PushAllfiles uses, logs it and
        /// shows "n of 10" on the download label. Alerts whose text contains "Push" also update the
        /// push label; the fourth counted alert, for example, shows 40%.
        /// </summary>
        private void Azh_AlertEmited(object sender, string e)
        {
            packagesSended++;
            log.Info(e);
            SetControlPropertyThreadSafe(lbcodedownloaded, "Text", "Downloading most recent code " + packagesSended.ToString() + " of " + packages2send.ToString());
            if (e.Contains("Push"))
            {
                double porcentaje = (packagesSended / packages2send) * 100;
                double round2 = Math.Round(porcentaje, 2);
                SetControlPropertyThreadSafe(Lb9Downloadfunc, "Text", "Pushed " + porcentaje.ToString() + "%");
            }

        }

        #endregion
    }
}
