// Stand-in for Azure behind the Az and AzureAD PowerShell modules: the cmdlets the wizard runs,
// working on state kept in memory for the whole process (as the Az module keeps its context).
// The signed-in account, installed modules, tenants with subscriptions, locations and existing
// resource groups come from the "azure" part of the stand-in data file.
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace System.Management.Automation
{
    /// <summary>
    /// Answers each parsed call under one lock, from static lists that Load fills from the data
    /// file (on first use if Load was not called). Connect-AzAccount and Connect-AzureAD set the
    /// sign-in state that the other cmdlets check. Groups, applications, principals, secrets and
    /// role assignments made here last until the next Load. Unlike the real Az and AzureAD cmdlets,
    /// nothing reaches Azure, and named parameters a case does not read are ignored rather than
    /// failing parameter binding. Returned objects carry only the few members listed in each case.
    /// </summary>
    public static class StandInAzure
    {
        class Subscription { public string Id, Name, State, TenantId; }
        class Tenant { public string Id, Name, Domain; }
        class Group { public string Subscription, Name, Location; public Hashtable Tags; }
        class Application { public string ObjectId, AppId, DisplayName; public List<string> Secrets = new List<string>(); }

        static readonly object Sync = new object();
        static JObject _data;
        static List<Tenant> _tenants;
        static List<Subscription> _subscriptions;
        static List<(string Location, string DisplayName)> _locations;
        static List<Group> _groups;
        static List<Application> _applications;
        static Dictionary<string, string> _principals;
        static List<(string ObjectId, string Role, string Scope)> _roleAssignments;
        static string _contextAccount, _contextSubscription, _adTenant;
        /// <summary>
        /// Unlike Azure, which has many built-in role definitions as well as custom ones,
        /// New-AzRoleAssignment here accepts only these four names.
        /// </summary>
        static readonly string[] Roles = { "Owner", "Contributor", "Reader", "User Access Administrator" };

        /// <summary>
        /// Starts again from the given data file, forgetting everything created and the sign-in.
        /// Without a call, the file named by CAM_STANDIN_DATA is loaded on first use.
        /// </summary>
        public static void Load(string path)
        {
            lock (Sync)
            {
                _data = JObject.Parse(File.ReadAllText(path));
                var azure = (JObject)_data["azure"] ?? new JObject();
                _tenants = new List<Tenant>();
                _subscriptions = new List<Subscription>();
                foreach (var t in azure["tenants"] ?? new JArray())
                {
                    _tenants.Add(new Tenant { Id = (string)t["id"], Name = (string)t["name"], Domain = (string)t["domain"] });
                    foreach (var s in t["subscriptions"] ?? new JArray())
                        _subscriptions.Add(new Subscription { Id = (string)s["id"], Name = (string)s["name"], State = (string)s["state"] ?? "Enabled", TenantId = (string)t["id"] });
                }
                _locations = (azure["locations"] ?? new JArray()).Select(l => ((string)l["location"], (string)l["displayName"])).ToList();
                _groups = (azure["resourceGroups"] ?? new JArray()).Select(g => new Group { Subscription = (string)g["subscription"], Name = (string)g["name"], Location = (string)g["location"] }).ToList();
                _applications = new List<Application>();
                _principals = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                _roleAssignments = new List<(string, string, string)>();
                _contextAccount = _contextSubscription = _adTenant = null;
            }
        }

        static JObject Azure
        {
            get
            {
                if (_data == null)
                {
                    var path = Environment.GetEnvironmentVariable("CAM_STANDIN_DATA");
                    if (string.IsNullOrWhiteSpace(path))
                        throw new RuntimeException("The Azure stand-in has no data: set CAM_STANDIN_DATA to the stand-in data file.");
                    Load(path);
                }
                return (JObject)_data["azure"] ?? new JObject();
            }
        }

        static bool Installed(string module)
        {
            return (Azure["modules"] ?? new JArray()).Any(m => string.Equals((string)m, module, StringComparison.OrdinalIgnoreCase));
        }

        internal static void RequireModule(string module)
        {
            lock (Sync)
            {
                if (!Installed(module))
                    throw new RuntimeException("The specified module '" + module + "' was not loaded because no valid module file was found in any module directory.");
            }
        }

        internal static List<PSObject> Run(Runspaces.ParsedCall call, List<PSObject> input, List<string> imported, Action<string> writeError)
        {
            lock (Sync)
            {
                var azure = Azure;
                string name = call.Name;
                bool adCmdlet = name.IndexOf("AzureAD", StringComparison.OrdinalIgnoreCase) >= 0;
                bool azCmdlet = !adCmdlet && name.IndexOf("-Az", StringComparison.OrdinalIgnoreCase) >= 0;
                if (azCmdlet && !Installed("Az"))
                    throw new CommandNotFoundException("The term '" + name + "' is not recognized as the name of a cmdlet, function, script file, or operable program.");
                if (adCmdlet && !imported.Any(m => string.Equals(m, "AzureAD", StringComparison.OrdinalIgnoreCase)))
                    throw new CommandNotFoundException("The term '" + name + "' is not recognized as the name of a cmdlet, function, script file, or operable program.");
                var result = new List<PSObject>();
                switch (name.ToLowerInvariant())
                {
                    case "get-installedmodule":
                        {
                            var module = call.Get("Name") ?? call.Positional(0);
                            if (Installed(module))
                                result.Add(new PSObject(module, ("Name", module), ("Version", "1.0.0"), ("Repository", "PSGallery")));
                            else
                                writeError("No match was found for the specified search criteria and module names '" + module + "'.");
                            break;
                        }
                    case "connect-azaccount":
                        {
                            // Unlike Connect-AzAccount, no sign-in prompt appears: the account is
                            // read from the data file, and a missing one is treated as a cancelled
                            // sign-in.
                            var account = (string)azure["account"];
                            if (string.IsNullOrWhiteSpace(account))
                            {
                                writeError("User canceled authentication.");
                                break;
                            }
                            _contextAccount = account;
                            _contextSubscription = _subscriptions.FirstOrDefault(s => s.State == "Enabled")?.Id;
                            result.Add(Context());
                            break;
                        }
                    case "get-azcontext":
                        if (_contextAccount != null)
                            result.Add(Context());
                        break;
                    case "select-object":
                    case "select":
                        {
                            // Only positional property names are read, split on commas. Unlike
                            // Select-Object, a -Property given by name, -First, -ExpandProperty
                            // and the other named parameters are ignored.
                            var properties = call.Positionals().SelectMany(p => p.Split(',')).Select(p => p.Trim()).ToArray();
                            foreach (var o in input)
                                result.Add(new PSObject(o.ToString(), properties.Select(p => (p, o.Members[p]?.Value)).ToArray()));
                            break;
                        }
                    case "get-azlocation":
                        if (SignedIn(writeError))
                            result.AddRange(_locations.Select(l => new PSObject(l.Location, ("Location", l.Location), ("DisplayName", l.DisplayName))));
                        break;
                    case "get-aztenant":
                        if (SignedIn(writeError))
                            result.AddRange(_tenants.Select(t => new PSObject(t.Id, ("Id", t.Id), ("TenantId", t.Id), ("Name", t.Name), ("DefaultDomain", t.Domain))));
                        break;
                    case "get-azsubscription":
                        {
                            if (!SignedIn(writeError))
                                break;
                            var tenant = call.Get("TenantId");
                            if (tenant != null && !_tenants.Any(t => t.Id == tenant))
                            {
                                writeError("Tenant '" + tenant + "' not found.");
                                break;
                            }
                            result.AddRange(_subscriptions.Where(s => tenant == null || s.TenantId == tenant).Select(Subscription_));
                            break;
                        }
                    case "set-azcontext":
                        {
                            if (!SignedIn(writeError))
                                break;
                            var wanted = call.Get("Subscription") ?? call.Get("SubscriptionId");
                            var s = _subscriptions.FirstOrDefault(x => x.Id == wanted || x.Name == wanted);
                            if (s == null)
                            {
                                writeError("Please provide a valid tenant or a valid subscription.");
                                break;
                            }
                            _contextSubscription = s.Id;
                            result.Add(Context());
                            break;
                        }
                    case "get-azresourcegroup":
                        // Every parameter is ignored here, so all groups of the current
                        // subscription come back. Get-AzResourceGroup with -Name gives only that
                        // group, or an error when it does not exist.
                        if (SignedIn(writeError))
                            result.AddRange(_groups.Where(g => g.Subscription == _contextSubscription).Select(Group_));
                        break;
                    case "new-azresourcegroup":
                        {
                            if (!SignedIn(writeError))
                                break;
                            var groupName = call.Get("Name");
                            var where = call.Get("Location");
                            var location = _locations.FirstOrDefault(l => string.Equals(l.Location, where, StringComparison.OrdinalIgnoreCase)
                                || string.Equals(l.DisplayName, where, StringComparison.OrdinalIgnoreCase) || string.Equals(l.DisplayName.Replace(" ", ""), where, StringComparison.OrdinalIgnoreCase));
                            if (location.Location == null)
                                throw new RuntimeException("Provided location '" + where + "' is not available for resource group.");
                            if (string.IsNullOrWhiteSpace(groupName))
                                throw new RuntimeException("Cannot validate argument on parameter 'Name'. The argument is null or empty.");
                            var group = _groups.FirstOrDefault(g => g.Subscription == _contextSubscription && string.Equals(g.Name, groupName, StringComparison.OrdinalIgnoreCase));
                            if (group == null)
                            {
                                group = new Group { Subscription = _contextSubscription, Name = groupName, Location = location.Location, Tags = call.Raw("Tag") as Hashtable };
                                _groups.Add(group);
                            }
                            result.Add(Group_(group));
                            break;
                        }
                    case "new-azroleassignment":
                        {
                            if (!SignedIn(writeError))
                                break;
                            var objectId = call.Get("ObjectId");
                            var role = call.Get("RoleDefinitionName");
                            var groupName = call.Get("ResourceGroupName");
                            var group = _groups.FirstOrDefault(g => g.Subscription == _contextSubscription && string.Equals(g.Name, groupName, StringComparison.OrdinalIgnoreCase));
                            if (objectId == null || !_principals.ContainsKey(objectId))
                                writeError("Principal " + objectId + " does not exist in the directory " + _adTenant + ".");
                            else if (!Roles.Contains(role, StringComparer.OrdinalIgnoreCase))
                                writeError("Cannot find role definition with name '" + role + "'.");
                            else if (group == null)
                                writeError("Provided resource group '" + groupName + "' does not exist.");
                            else
                            {
                                var scope = "/subscriptions/" + group.Subscription + "/resourceGroups/" + group.Name;
                                // A repeated assignment is returned again without error here,
                                // whereas New-AzRoleAssignment reports that the role assignment
                                // already exists.
                                if (!_roleAssignments.Any(r => r.ObjectId == objectId && r.Role == role && r.Scope == scope))
                                    _roleAssignments.Add((objectId, role, scope));
                                result.Add(new PSObject(scope, ("ObjectId", objectId), ("RoleDefinitionName", role), ("Scope", scope)));
                            }
                            break;
                        }
                    case "new-azadserviceprincipal":
                        {
                            if (!SignedIn(writeError))
                                throw new RuntimeException("Run Connect-AzAccount to login.");
                            var appId = call.Get("ApplicationId");
                            var app = _applications.FirstOrDefault(a => a.AppId == appId);
                            if (app == null)
                                throw new RuntimeException("Application with identifier '" + appId + "' was not found in the directory.");
                            var id = Guid.NewGuid().ToString();
                            _principals[id] = appId;
                            result.Add(new PSObject(id, ("Id", id), ("AppId", appId), ("DisplayName", app.DisplayName)));
                            break;
                        }
                    case "connect-azuread":
                        {
                            var account = (string)azure["azureAdAccount"] ?? (string)azure["account"];
                            if (string.IsNullOrWhiteSpace(account))
                                throw new RuntimeException("User canceled authentication.");
                            var tenant = call.Get("TenantId") ?? _tenants.FirstOrDefault()?.Id;
                            if (!_tenants.Any(t => t.Id == tenant))
                                throw new RuntimeException("Tenant '" + tenant + "' not found.");
                            _adTenant = tenant;
                            result.Add(new PSObject(account, ("Account", account), ("TenantId", tenant), ("Environment", "AzureCloud")));
                            break;
                        }
                    case "new-azureadapplication":
                        {
                            RequireAd();
                            var app = new Application { ObjectId = Guid.NewGuid().ToString(), AppId = Guid.NewGuid().ToString(), DisplayName = call.Get("DisplayName") };
                            _applications.Add(app);
                            result.Add(new PSObject(app.ObjectId, ("ObjectId", app.ObjectId), ("AppId", app.AppId), ("DisplayName", app.DisplayName)));
                            break;
                        }
                    case "new-azureadapplicationpasswordcredential":
                        {
                            RequireAd();
                            var objectId = call.Get("ObjectId");
                            var app = _applications.FirstOrDefault(a => a.ObjectId == objectId);
                            if (app == null)
                                throw new RuntimeException("Resource '" + objectId + "' does not exist or one of its queried reference-property objects are not present.");
                            var bytes = new byte[24];
                            using (var rng = Security.Cryptography.RandomNumberGenerator.Create())
                                rng.GetBytes(bytes);
                            var value = Convert.ToBase64String(bytes);
                            app.Secrets.Add(value);
                            result.Add(new PSObject(value, ("Value", value), ("KeyId", Guid.NewGuid().ToString())));
                            break;
                        }
                    default:
                        throw new CommandNotFoundException("The term '" + name + "' is not recognized as the name of a cmdlet, function, script file, or operable program.");
                }
                return result;
            }
        }

        static void RequireAd()
        {
            if (_adTenant == null)
                throw new RuntimeException("You must call the Connect-AzureAD cmdlet before calling any other cmdlets.");
        }

        static bool SignedIn(Action<string> writeError)
        {
            if (_contextAccount != null)
                return true;
            writeError("Run Connect-AzAccount to login.");
            return false;
        }

        static PSObject Context()
        {
            var s = _subscriptions.FirstOrDefault(x => x.Id == _contextSubscription);
            return new PSObject(_contextAccount, ("Account", _contextAccount), ("Subscription", s?.Id), ("Tenant", s?.TenantId));
        }

        static PSObject Subscription_(Subscription s)
        {
            return new PSObject(s.Id, ("Id", s.Id), ("SubscriptionId", s.Id), ("Name", s.Name), ("State", s.State), ("TenantId", s.TenantId));
        }

        static PSObject Group_(Group g)
        {
            var id = "/subscriptions/" + g.Subscription + "/resourceGroups/" + g.Name;
            return new PSObject(id, ("ResourceGroupName", g.Name), ("Location", g.Location), ("ResourceId", id), ("ProvisioningState", "Succeeded"));
        }
    }
}
