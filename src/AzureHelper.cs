/*
 * Drives Azure and Azure AD deployment steps by running PowerShell cmdlets in hosted runspaces and
 * turning their output objects into simple lists, IDs and flags. Two session states are kept:
 * initialState for Az cmdlets, and initialStateAZureAd, which gets the AzureAD module import only
 * inside loginAzureAd, so that login must come before CreateAzureAdApplicationAndSecret. The last
 * created app's IDs and secret, the signed-in account and the last error message are held in
 * fields for the caller to read after a call returns. Most methods report failure by a return
 * value (false, null or an empty string) rather than by throwing, and some also raise
 * ProcessCompleted with a short tag naming the finished step.
 */
using log4net;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Management.Automation;
using System.Management.Automation.Runspaces;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Security;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Threading.Tasks;

namespace CamAzureDeployer
{
    /// <summary>
    /// Wraps PowerShell calls for the deployment steps. Each method opens its own runspace and
    /// disposes it on return, so nothing from one call's session variables carries over to the
    /// next except through the module's own saved context.
    /// </summary>
    public class AzureHelper
    {
        /// <summary>
        /// Session state for Az cmdlets, created by the constructor and replaced with a fresh
        /// default by ValidateModuleInstalled; no module is imported into it here.
        /// </summary>
        InitialSessionState initialState;
        /// <summary>
        /// Session state for AzureAD cmdlets; the constructor's version has no import, and
        /// loginAzureAd rebuilds it with the AzureAD module imported.
        /// </summary>
        InitialSessionState initialStateAZureAd;
        
        /// <summary>
        /// Replaced by getregions on each call; if that call fails midway it keeps the regions
        /// added before the error.
        /// </summary>
        public List<region> regions;

        /// <summary>
        /// Replaced at the start of each getSubscriptions call, so after a failure it may hold only
        /// the tenants read before the error.
        /// </summary>
        public List<Tenant> tenants;
        /// <summary>
        /// Replaced by getResourceGroups on each call, with the same partial contents after a
        /// failure.
        /// </summary>
        public List<ResourceGroup> rgs;

        /// <summary>
        /// One subscription as read from Get-AzSubscription; Id is the returned object's string
        /// form and tenantid is parsed from its TenantId text.
        /// </summary>
        public class subscription
        {
            public string Name;
            public string Id;
            public Guid tenantid;
            public string State;
        }
        /// <summary>
        /// getResourceGroups fills only Name and Location; Id, tenantid and subscription keep their
        /// default values.
        /// </summary>
        public class ResourceGroup
        {
            public string Name;
            public string Id;
            public Guid tenantid;
            public Guid subscription;
            public string Location;
        }
        public class region
        {
            public string DisplayName;
            public string Location;
        }

        /// <summary>
        /// Id is the string form of the Get-AzTenant object, the same text passed as -TenantId when
        /// its subscriptions are fetched.
        /// </summary>
        public class Tenant
        {
            public string Name;
            public string domain;
            public string Id;
            public string State;
            public List<subscription> subscriptions = new List<subscription>();
        }

        /// <summary>
        /// Set together with AppId by CreateAzureAdApplicationAndSecret; it is the value passed as
        /// -ObjectId when the secret is created.
        /// </summary>
        private string _AppObjectid;
        public string AppObjectid { get { return _AppObjectid; } set { _AppObjectid = value; } }

        private string _AppId;
        public string AppId { get { return _AppId; } set { _AppId = value; } }

        /// <summary>
        /// Holds the Value member returned by the password-credential cmdlet, that is, the
        /// generated secret.
        /// </summary>
        private string _Secret;
        public string Secret { get { return _Secret; } set { _Secret = value; } }

        /// <summary>
        /// Only login, setPermissionsRG, CreateRG and GetLastARMTemplate clear this before running;
        /// other methods write it only on failure, so it can still hold a message from an earlier
        /// call.
        /// </summary>
        private string _error;
        public string Error { get { return _error; } }

        /// <summary>
        /// Set by login and loginAzureAd from the Account member of the object their cmdlet
        /// returned.
        /// </summary>
        private string _azureUserLogged;
        public string AzureUserLogged { get { return _azureUserLogged; } set { _azureUserLogged = value; } }

        /// <summary>
        /// Tags sent are "Login", "LoginFail", "Tenants" and "RG"; subscribers tell the finished
        /// steps apart by this string.
        /// </summary>
        public event EventHandler<string> ProcessCompleted;
        protected virtual void OnProcessCompleted(string fuente)
        {
            ProcessCompleted?.Invoke(this, fuente);
        }

        public AzureHelper()
        {
            this.initialState = InitialSessionState.CreateDefault();
            this.initialStateAZureAd =InitialSessionState.CreateDefault();
        }

        /// <summary>
        /// Runs Get-InstalledModule for Az and then for AzureAd, reading each pipeline's error
        /// stream; both checks run before any throw, so one exception message can report both
        /// modules.
        /// </summary>
        public void ValidateModuleInstalled()
        {
            try
            {
                string errortoReturn = "";
                // Rebuilding initialState here means later Az calls start from a fresh default
                // state.
                initialState = InitialSessionState.CreateDefault();
                using Runspace runspace = RunspaceFactory.CreateRunspace(initialState);
                runspace.Open();

                Pipeline pipeline = runspace.CreatePipeline();
                string SCRIPT = "Get-InstalledModule -Name Az";
                pipeline.Commands.AddScript(SCRIPT);

                pipeline.Invoke();
                Collection<object> errors = pipeline.Error.ReadToEnd();
                if (errors.Count() > 0)
                {
                    string errortext = "When we called the command Get-InstalledModule -Name Az we got the following info -> ";
                    foreach (object err in errors)
                    {
                        errortext = errortext + " " + err.ToString();
                    }
                    errortoReturn = "It seems like powershell Module Az  is not installed in this computer, please install the modules before proceeding. " + errortext;
                }

                pipeline = runspace.CreatePipeline();
                SCRIPT = "Get-InstalledModule -Name AzureAd";
                pipeline.Commands.AddScript(SCRIPT);

                pipeline.Invoke();
                errors = pipeline.Error.ReadToEnd();
                if (errors.Count() > 0)
                {
                    string errortext = "When we called the command Get-InstalledModule -Name AzureAd we got the following info -> ";
                    foreach (object err in errors)
                    {
                        errortext = errortext + " " + err.ToString();
                    }
                    errortoReturn = errortoReturn +  "It seems like powershell AzureAd is not installed in this computer, please install the modules before proceeding " + errortext;
                }

                if (!string.IsNullOrWhiteSpace(errortoReturn))
                {
                    // A non-empty message means at least one module lookup wrote error records;
                    // the caller receives all of them as one exception.
                    throw new Exception(errortoReturn);
                }
            }
            catch(Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Connects to Azure AD in a runspace that imports the AzureAD module; an empty or
        /// whitespace tenantid leaves out -TenantId. Returns true only when the cmdlet returned an
        /// object, whose Account becomes AzureUserLogged; any exception gives false without setting
        /// Error.
        /// </summary>
        public bool loginAzureAd(string tenantid)
        {
            try
            {
                // CreateAzureAdApplicationAndSecret reuses this state, so it depends on this
                // import having been added here first.
                initialStateAZureAd = InitialSessionState.CreateDefault();
                initialStateAZureAd.ImportPSModule(new[] { "AzureAD" });
                using Runspace runspace = RunspaceFactory.CreateRunspace(initialStateAZureAd);
                runspace.Open();

                Pipeline pipeline = runspace.CreatePipeline();

                Command command = new Command("Connect-AzureAD");
                if (!string.IsNullOrWhiteSpace(tenantid))
                    command.Parameters.Add("TenantId", tenantid);

                pipeline.Commands.Add(command);
                Collection<PSObject> results = pipeline.Invoke();
                if (results.Count > 0)
                {
                    _azureUserLogged = results[0].Members["Account"].Value.ToString();
                    return true;
                }
                else
                    return false;
            }
            catch(Exception ex)
            {
                return false;
            }
        }

        /// <summary>
        /// Signs in with Connect-AzAccount, then reads the account from Get-AzContext in a second
        /// pipeline on the same runspace.
        /// </summary>
        public bool login()
        {
            try
            {
                this._error = "";
                using Runspace runspace = RunspaceFactory.CreateRunspace(initialState);
                runspace.Open();
                Pipeline pipeline = runspace.CreatePipeline();

                string SCRIPT = "Connect-AzAccount";
                pipeline.Commands.AddScript(SCRIPT);

                pipeline.Invoke();
                var errors = pipeline.Error.ReadToEnd();
                // Any record on the error stream counts as a failed sign-in, even if the cmdlet
                // also produced output.
                if (errors.Count() > 0)
                {
                    this._error = "Login Fail";
                    OnProcessCompleted("LoginFail");
                    return false;
                }

                pipeline = runspace.CreatePipeline();
                SCRIPT = "Get-AzContext | select Account";
                pipeline.Commands.AddScript(SCRIPT);
                var results1 = pipeline.Invoke();
                // If Get-AzContext returns nothing, indexing [0] throws and the general catch
                // reports it as an unexpected error.
                _azureUserLogged = results1[0].Members["Account"].Value.ToString();
                OnProcessCompleted("Login");
                return true;

            }
            catch (CommandNotFoundException ex)
            {
                this._error = "Command not found " + ex.Message;
                return false;
            }
            catch (Exception ex)
            {
                this._error = "Unexpected error " + ex.Message;
                return false;
            }
        }

        /// <summary>
        /// Creates an Azure AD application, then a password credential for it, storing ObjectId,
        /// AppId and the secret in the matching properties.
        /// </summary>
        public bool CreateAzureAdApplicationAndSecret(string AppName)
        {
            try
            {
                using Runspace runspace = RunspaceFactory.CreateRunspace(initialStateAZureAd);
                runspace.Open();
                Pipeline pipeline = runspace.CreatePipeline();

                Command command = new Command("New-AzureADApplication");
                command.Parameters.Add("DisplayName", AppName);
                pipeline.Commands.Add(command);
                var results = pipeline.Invoke();
                // These are assigned before the secret step runs, so if that step throws the
                // method returns false with AppObjectid and AppId already set to the new app.
                _AppObjectid = results[0].Members["ObjectId"].Value.ToString();
                _AppId = results[0].Members["AppId"].Value.ToString();

                Pipeline pipeline2 = runspace.CreatePipeline();
                // The object ID is placed inside double quotes in the script text rather than
                // added as a command parameter.
                string script2 = "New-AzureADApplicationPasswordCredential -ObjectId \"" + _AppObjectid + "\"";
                pipeline2.Commands.AddScript(script2);
                var results2 = pipeline2.Invoke();
                _Secret = results2[0].Members["Value"].Value.ToString();
                
                return true;
            }
            catch (Exception ex)
            {
                _error = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// Lists tenants with Get-AzTenant, then opens a separate runspace per tenant to list its
        /// subscriptions, building Tenant objects that carry those lists.
        /// </summary>
        public List<Tenant> getSubscriptions()
        {
            try
            {
                tenants = new List<Tenant>();

                using Runspace runspace = RunspaceFactory.CreateRunspace(initialState);
                runspace.Open();
                string SCRIPT = "Get-AzTenant";
                Pipeline pipeline = runspace.CreatePipeline();
                pipeline.Commands.AddScript(SCRIPT);
                var results = pipeline.Invoke();
                // Raised as soon as the tenant list is read, before any subscriptions are fetched.
                OnProcessCompleted("Tenants");
                foreach (var t in results)
                {
                    List<subscription> tenantsubscription = new List<subscription>();
                    using Runspace tenantRunspace = RunspaceFactory.CreateRunspace(initialState);
                    tenantRunspace.Open();
                    // The tenant object's string form serves as the tenant ID here and as
                    // Tenant.Id below.
                    string SCRIPT1 = "Get-AzSubscription -TenantId " + t.ToString();
                    pipeline = tenantRunspace.CreatePipeline();
                    pipeline.Commands.AddScript(SCRIPT1);
                    var suscriptions = pipeline.Invoke();
                    if (suscriptions != null)
                    {
                        foreach (PSObject suscription in suscriptions)
                        {
                            // A TenantId that does not parse as a GUID throws FormatException,
                            // which makes the whole method return null.
                            subscription s = new subscription()
                            {
                                Id = suscription.ToString(),
                                Name = suscription.Members["Name"].Value.ToString(),
                                State = suscription.Members["State"].Value.ToString(),
                                tenantid = new Guid(suscription.Members["TenantId"].Value.ToString()),
                            };
                            tenantsubscription.Add(s);
                        }
                        // A tenant with no subscriptions is still added, with an empty list.
                        var tenant = new Tenant();
                        tenant.Id = t.ToString();
                        tenant.Name = t.Members["Name"].Value.ToString();
                        tenant.domain = t.Members["DefaultDomain"].Value.ToString();
                        tenant.subscriptions = tenantsubscription;
                        tenants.Add(tenant);
                    }
                }
                return tenants;
            }
            catch (Exception ex)
            {
                // Any failure gives null; the tenants field keeps what was added before the error.
                return null;
            }
        }

        /// <summary>
        /// Lists the resource groups of whichever Az context is current when the call runs.
        /// </summary>
        public List<ResourceGroup> getResourceGroups()
        {
            try
            {
                rgs = new List<ResourceGroup>();

                using Runspace runspace = RunspaceFactory.CreateRunspace(initialState);
                runspace.Open();
                string SCRIPT = "Get-AzResourceGroup";
                Pipeline pipeline = runspace.CreatePipeline();
                pipeline.Commands.AddScript(SCRIPT);
                var results = pipeline.Invoke();

                foreach (PSObject t in results)
                {
                    ResourceGroup r = new ResourceGroup();
                    r.Name = t.Members["ResourceGroupName"].Value.ToString();
                    r.Location = t.Members["Location"].Value.ToString();
                    rgs.Add(r);
                }
                // Raised only after every group is mapped, unlike the Tenants tag, which comes
                // before the subscription lookups.
                OnProcessCompleted("RG");
                return rgs;
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        /// <summary>
        /// Assigns the role named by permissions to objectid, scoped to resourceGroup. Any error
        /// record makes the result false, and only the first one goes into Error.
        /// </summary>
        public bool setPermissionsRG(string objectid, string permissions, string resourceGroup)
        {
            try
            {
                this._error = "";
                using Runspace runspace = RunspaceFactory.CreateRunspace(initialState);
                runspace.Open();
                Command command = new Command("New-AzRoleAssignment");
                command.Parameters.Add("ObjectId", objectid);
                command.Parameters.Add("RoleDefinitionName", permissions);
                command.Parameters.Add("ResourceGroupName", resourceGroup);
                Pipeline pipeline = runspace.CreatePipeline();
                pipeline.Commands.Add(command);
                pipeline.Invoke();

                var errors = pipeline.Error.ReadToEnd();
                if (errors.Count() > 0)
                {
                    _error = "Setting permissions failed." + errors[0].ToString();
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                _error = ex.Message;
                return false;
            }
        }
        /// <summary>
        /// Creates a resource group with a fixed two-entry tag table and returns its resourceId; on
        /// failure, including no returned object, it returns an empty string and Error holds the
        /// exception message.
        /// </summary>
        public string CreateRG(string resourceGroupName, string AzureRegion)
        {
            try
            {
                this._error = "";
                using Runspace runspace = RunspaceFactory.CreateRunspace(initialState);
                runspace.Open();
                Hashtable tag = new Hashtable();
                tag.Add("PeopleToContact", "deploy.contact@company.example");
                tag.Add("Description", "Test");
                Command command = new Command("New-AzResourceGroup");
                command.Parameters.Add("Tag", tag);
                command.Parameters.Add("Name", resourceGroupName);
                command.Parameters.Add("Location", AzureRegion);
                Pipeline pipeline = runspace.CreatePipeline();
                pipeline.Commands.Add(command);
                var results = pipeline.Invoke();
                return results[0].Members["resourceId"].Value.ToString();
            }
            catch (Exception ex)
            {
                _error = ex.Message;
                return "";
            }
        }

        /// <summary>
        /// Switches the Az context to the given subscription. Error-stream records are not read, so
        /// true means only that Invoke did not throw.
        /// </summary>
        public bool SetSubscription(string suscriptionid)
        {
            try
            {
                using Runspace runspace = RunspaceFactory.CreateRunspace(initialState);
                runspace.Open();
                Command command = new Command("Set-AzContext");
                command.Parameters.Add("Subscription", suscriptionid);
                Pipeline pipeline = runspace.CreatePipeline();
                pipeline.Commands.Add(command);
                pipeline.Invoke();
                return true;
            }
            catch (Exception ex)
            {
                return false;
            }
        }

        /// <summary>
        /// Creates a service principal for the application ID and returns its Id; on failure it
        /// returns the string form of Guid.Empty and sets Error.
        /// </summary>
        public string createAzADPrincipal(string appid)
        {
            try
            {
                using Runspace runspace = RunspaceFactory.CreateRunspace(initialState);
                runspace.Open();
                Pipeline pipeline = runspace.CreatePipeline();

                Command command = new Command("New-AzADServicePrincipal");
                command.Parameters.Add("ApplicationId", appid);
                pipeline.Commands.Add(command);
                var results = pipeline.Invoke();
                return results[0].Members["Id"].Value.ToString();
            }
            catch (Exception ex)
            {
                _error = ex.Message;
                return Guid.Empty.ToString();
            }
        }

        /// <summary>
        /// Maps each Get-AzLocation object to its DisplayName and Location, returning null on any
        /// failure.
        /// </summary>
        public List<region> getregions()
        {
            try
            {
                regions = new List<region>();

                using Runspace runspace = RunspaceFactory.CreateRunspace(initialState);
                runspace.Open();
                string SCRIPT = "Get-AzLocation";
                Pipeline pipeline = runspace.CreatePipeline();
                pipeline.Commands.AddScript(SCRIPT);
                var results = pipeline.Invoke();
                foreach (PSObject r in results)
                {
                    region reg = new region()
                    {
                        DisplayName = r.Members["DisplayName"].Value.ToString(),
                        Location = r.Members["Location"].Value.ToString(),
                    };
                    regions.Add(reg);
                    
                }
                return regions;
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        /// <summary>
        /// Downloads the text at url, asking for JSON. An error status stores the response body in
        /// Error and returns an empty string; an exception from the request also returns an empty
        /// string but leaves Error empty, so callers can tell the two cases apart by Error.
        /// </summary>
        public async Task<string> GetLastARMTemplate(string url)
        {
            try
            {
                _error = "";
                // A new HttpClient is created per call and disposed when the call ends.
                using HttpClient client = new HttpClient();
                try
                {
                    client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
                    HttpResponseMessage response = await client.GetAsync(url);
                    if (response.IsSuccessStatusCode)
                    {
                        return response.Content.ReadAsStringAsync().Result;
                    }
                    else
                    {
                        string info = response.Content.ReadAsStringAsync().Result;
                        _error = info;
                        return "";
                    }
                }
                catch (Exception ex)
                {
                    return "";
                }
            }
            catch (Exception ex)
            {
                throw;
            }
        }
    }
}
