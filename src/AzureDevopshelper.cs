/*
 * Wraps the Azure DevOps REST services, using Basic authentication with a personal access token,
 * to find or create a project, a Git repository, a YAML pipeline, a variable group and a release
 * definition, to push files, and to download a fixed set of zip packages. Results are mostly not
 * returned; they are stored in fields that later calls read. GetProject or NewProject fill the
 * project, GetRepoId or NewRepo fill the repository id and name, GetLastCommit fills the commit
 * that createPush starts from, and GetGitRepoList fills the listing createPush uses to choose
 * between add and edit. The usual order is therefore project, repository, last commit and listing,
 * then pushes, pipeline, variable group and release definition. Each call builds its own
 * HttpClient and reports through its return value, and many calls also leave a message in Error.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading.Tasks;
using Microsoft.Win32;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Serialization;

namespace CamAzureDeployer
{
    /// <summary>
    /// One instance serves one organization and one token. The fields are plain and unsynchronized,
    /// and each method overwrites the fields it fills, so calls that depend on each other must be
    /// awaited one after another.
    /// </summary>
    class AzureDevopshelper
    {
        /// <summary>
        /// GetZipFile raises this with a short text after each zip file is saved, so a user
        /// interface can show download progress.
        /// </summary>
        public event EventHandler<string> AlertEmited;

        /// <summary>
        /// The null-conditional call means that raising the event with no subscribers does nothing.
        /// </summary>
        protected virtual void OnAlertEmited(string fuente)
        {
            AlertEmited?.Invoke(this, fuente);
        }

        /// <summary>
        /// Repository id read by both createPush overloads, GetGitFile, GetGitRepoList and
        /// createPipeline. Guid.Empty means it is not set, and the dictionary createPush and
        /// createPipeline refuse to run in that case.
        /// </summary>
        public Guid RepoId
        {
            get { return _repoid; }
            set { _repoid = value; }
        }

        /// <summary>
        /// Filled by GetRepoId or NewRepo. createPipeline requires it to be non-empty and sends it
        /// together with the repository id.
        /// </summary>
        public string Reponame
        {
            get { return _reponame; }
            set { _reponame = value; }
        }

        /// <summary>
        /// Project whose name or id later calls put into their URLs and bodies. It is null after a
        /// lookup that did not find the project or that failed, so callers should check it even
        /// after GetProject returns true.
        /// </summary>
        public project LoadedProject
        {
            get { return _project; }
            set { _project = value; }
        }

        /// <summary>
        /// Null until GetProjects succeeds. It is set back to null at the start of every
        /// GetProjects call, so a failed call never leaves an older list in place.
        /// </summary>
        public List<project> LoadedProjects
        {
            get
            {
                return _projects;
            }
        }


        /// <summary>
        /// Item listing from the last GetGitRepoList call. While it is null, the dictionary
        /// createPush sends every file as an add.
        /// </summary>
        List<repoitem> _filesInrepo;

        string _urlbase;
        string _pat;
        /// <summary>
        /// Text that follows the fixed prefix in _urlbase. The vsaex and vsrm hosts take it as the
        /// first path segment.
        /// </summary>
        string _organization;
        /// <summary>
        /// Last message written by any method, read through Error.
        /// </summary>
        string _error;
        project _project;
        /// <summary>
        /// Commit id that the next push names as oldObjectId. GetLastCommit sets it, and each
        /// successful push replaces it with the new commit id, so consecutive pushes follow each
        /// other without reloading it.
        /// </summary>
        string _lastcommit;
        Guid _repoid;
        string _reponame;
        AzureDevopsUser _azuredevopsUser;
        /// <summary>
        /// Last queue found by GetQuedId. GetLastCommit, GetGitFile and GetGitRepoList also set it
        /// to null on entry.
        /// </summary>
        Queue _azuredevopsQueue;
        List<project> _projects;
        /// <summary>
        /// Id of the release definition created by createReleaseDefinition, or 0 when that call
        /// failed.
        /// </summary>
        int _ReleaseId;

        public AzureDevopsUser AzuredevopsUser
        {
            get { return _azuredevopsUser; }
            set { _azuredevopsUser = value; }
        }

        public Queue AzuredevopsQueue
        {
            get { return _azuredevopsQueue; }
            set { _azuredevopsQueue = value; }
        }

        public int ReleaseId
        {
            get { return _ReleaseId; }
            set { _ReleaseId = value; }
        }

        /// <summary>
        /// Read-only from outside; only GetLastCommit and the createPush overloads change it.
        /// </summary>
        public string Lastcommit
        {
            get { return _lastcommit;}
        }

        /// <summary>
        /// Id of the variable group created by the last successful NewSecretGroup call, kept as the
        /// text the service returned.
        /// </summary>
        public string VariableGroupId
        {
            get { return _variableGroupId; }
            set { _variableGroupId = value; }
        }


        /// <summary>
        /// Only some methods clear the message on entry, such as GetQuedId, GetLastCommit, NewRepo
        /// and NewSecretGroup, so read it right after the call that failed.
        /// </summary>
        public  string Error
        {
            get { return _error; }
        }

        /// <summary>
        /// Id of the pipeline created by createPipeline, kept as text.
        /// </summary>
        public string Pipelineid
        {
            get { return _pipelineid; }
            set { _pipelineid = value; }
        }

        string _pipelineid;
        string _variableGroupId;

        public AzureDevopshelper(string urlbase, string pat)
        {
            if (!urlbase.Contains("https://dev.azure.com/"))
            {
                throw new Exception("Only url of the type https://dev.azure.com/organization are supported by this wizard");

            }
            _urlbase = urlbase;
            _pat = pat;
            _organization = _urlbase.Replace("https://dev.azure.com/", "");
        }
        /// <summary>
        /// Looks up one project by the given name and fills _project with its id, url, name and
        /// description. It returns true both when the project is found and on a 404; after a 404,
        /// _project is null and Error says the project does not exist. False means the request
        /// itself failed. NewProject passes this result on, so callers tell the two true cases
        /// apart through LoadedProject.
        /// </summary>
        public async Task<bool> GetProject(string name)
        {
            try
            {
                project loaded = new project();
                // Cleared before the request, so no path through this method leaves an earlier
                // project in place.
                _project = null;
                using var client = new HttpClient();
                // Basic credential with an empty user name and the token as password; see
                // Base64Encode for a worked value.
                string token = Base64Encode(":" + _pat);
                client.DefaultRequestHeaders.Add("Authorization", "Basic  " + token);

                try
                {
                    client.DefaultRequestHeaders.Accept.Add(new System.Net.Http.Headers.MediaTypeWithQualityHeaderValue("application/json"));
                    // The name is appended to the URL as given.
                    string aenviar = _urlbase + "/_apis/projects/" + name + "?api-version=6.0";

                    HttpResponseMessage response = await client.GetAsync(aenviar);
                    if (response.IsSuccessStatusCode)
                    {

                        var info = response.Content.ReadAsStringAsync().Result;
                        JObject result = JObject.Parse(info);
                        // A response without id, url or name makes ToString throw on null; the
                        // inner catch then returns false with the general validation message.
                        loaded.projectid = result["id"].ToString();
                        loaded.url = result["url"].ToString();
                        loaded.Name = result["name"].ToString();
                        // A project with no description has no such field in the response, and
                        // its description stays null.
                        loaded.description = result["description"]?.ToString();
                        _project = loaded;
                        return true;
                    }
                    else
                    {

                        var info = response.Content.ReadAsStringAsync().Result;
                        // A 404 means no such project, and it is reported as a successful lookup
                        // with no result.
                        if (response.StatusCode == System.Net.HttpStatusCode.NotFound)
                        {
                            _error = "Error getting the project it does not exists ";
                            _project = null ;
                            return true;

                        }
                        _error = "We could not get the project " + info;
                    }
                    _project = null;
                    return false;
                }
                catch (Exception ex)
                {
                    _error = "We could not validate the Azure Devops information, please validate the url and pat info";
                    return false;
                }


            }
            catch (Exception ex)
            {
                return false;
            }

           
        }



        /// <summary>
        /// Lists the organization's projects and deserializes the 'value' array into _projects. Any
        /// non-success status returns false with _projects null. A 404 returns without writing
        /// Error, while other statuses write the general validation message.
        /// </summary>
        public async Task<bool> GetProjects()
        {
            try
            {
                _projects = null;
               using HttpClient client = new HttpClient();
                string token = Base64Encode(":" + _pat);
                client.DefaultRequestHeaders.Add("Authorization", "Basic  " + token);

                try
                {
                    client.DefaultRequestHeaders.Accept.Add(new System.Net.Http.Headers.MediaTypeWithQualityHeaderValue("application/json"));
                    string aenviar = _urlbase + "/_apis/projects?api-version=6.0";

                    HttpResponseMessage response = await client.GetAsync(aenviar);
                    if (response.IsSuccessStatusCode)
                    {
                        var info = response.Content.ReadAsStringAsync().Result;
                        JObject result = JObject.Parse(info);
                        // The 'value' array is deserialized straight into project objects, so the
                        // JSON field names decide which of their members get filled.
                        _projects = JsonConvert.DeserializeObject<List<project>>(result["value"].ToString());
                        return true;
                    }
                    else
                    {
                        if (response.StatusCode == System.Net.HttpStatusCode.NotFound)
                        {
                            _projects = null;
                            return false;

                        }
                        // If the error body is not JSON, JObject.Parse throws, and the inner catch
                        // writes the same general message.
                        var info = response.Content.ReadAsStringAsync().Result;
                        var reseror = JsonConvert.DeserializeObject(info);
                        JObject result = JObject.Parse(info);
                    }
                    _error = "We could not validate the Azure Devops information, please validate the url and pat info";
                    _projects = null;
                    return false;
                }
                catch (Exception ex)
                {
                    _error = "We could not validate the Azure Devops information, please validate the url and pat info";
                    return false;
                }


            }
            catch (Exception ex)
            {
                return false;
            }


        }

        /// <summary>
        /// Example: the credential ':abc' is the UTF-8 bytes 3A 61 62 63, which encode to
        /// 'OmFiYw=='.
        /// </summary>
        public static string Base64Encode(string plainText)
        {
            var plainTextBytes = System.Text.Encoding.UTF8.GetBytes(plainText);
            return Convert.ToBase64String(plainTextBytes);
        }

        /// <summary>
        /// Searches the organization's user entitlements on the vsaex host with a name filter. It
        /// then keeps only the entry whose mailAddress equals name exactly, which is an ordinal,
        /// case-sensitive comparison. On a match it stores the user in _azuredevopsUser and returns
        /// true. When no entry matches it returns false and leaves Error as it was. A 404 returns
        /// true with no user.
        /// </summary>
        public async Task<bool> GetUserDevops(string name)
        {
            try
            {
                _azuredevopsUser = null;
                HttpMethod method = new HttpMethod("GET");
               using HttpClient client = new HttpClient();
                string token = Base64Encode(":" + _pat);
                client.DefaultRequestHeaders.Add("Authorization", "Basic  " + token);

                try
                {
                    // {{organization}} and {{email2search}} are filled by plain text replacement,
                    // so the name lands inside the single-quoted filter exactly as given.
                    string aenviar = ("https://vsaex.dev.azure.com/{{organization}}/_apis/UserEntitlements?$filter=name eq '{{email2search}}'&$orderBy=name Ascending").Replace("{{organization}}", _organization).Replace("{{email2search}}", name);


                    client.DefaultRequestHeaders.Accept.Add(new System.Net.Http.Headers.MediaTypeWithQualityHeaderValue("application/json"));

                    var request = new HttpRequestMessage(method, aenviar);
                    HttpResponseMessage response = await client.SendAsync(request);
                    if (response.IsSuccessStatusCode)
                    {
                        bool found = false;
                        var info = response.Content.ReadAsStringAsync().Result;
                        azuredevopsUsers readusers = JsonConvert.DeserializeObject<azuredevopsUsers>(info);

                        // A response without an items array leaves readusers.items null. The
                        // foreach then throws, and the inner catch returns false.
                        foreach (Item user in readusers.items)
                        {
                            if (user.user.mailAddress == name)
                            {
                                found = true;
                                // The outer item's id is copied into the user object, so
                                // AzuredevopsUser carries the entitlement id for later callers.
                                user.user.Id = user.id.ToString();
                                _azuredevopsUser = user.user;
                                break;
                            }
                        }
                        return found;

                      
                    }
                    else
                    {
                        if (response.StatusCode == System.Net.HttpStatusCode.NotFound)
                        {
                            _azuredevopsUser = null;
                            return true;

                        }
                        var info = response.Content.ReadAsStringAsync().Result;
                        var reseror = JsonConvert.DeserializeObject(info);
                        JObject result = JObject.Parse(info);
                    }
                    _error = "We could not find the user, please validate the url and pat info";
                    _azuredevopsUser = null;
                    return false;
                }
                catch (Exception ex)
                {
                    _error = "We could not validate the Azure Devops information, please validate the url and pat info";
                    return false;
                }


            }
            catch (Exception ex)
            {
                return false;
            }


        }

        /// <summary>
        /// Finds the agent queue named Queuename in Project, which defaults to 'Azure Pipelines',
        /// and keeps the first entry of the returned 'value' array in _azuredevopsQueue. Project is
        /// taken from the parameter, not from _project.
        /// </summary>
        public async Task<bool> GetQuedId(string Project,string Queuename= "Azure Pipelines")
        {
            try
            {
                _error = "";
                _azuredevopsQueue = null;
               using HttpClient client = new HttpClient();
                string token = Base64Encode(":" + _pat);
                client.DefaultRequestHeaders.Add("Authorization", "Basic  " + token);

                try
                {
                    client.DefaultRequestHeaders.Accept.Add(new System.Net.Http.Headers.MediaTypeWithQualityHeaderValue("application/json"));
                    string aenviar = _urlbase + "/" + Project + "/_apis/distributedtask/queues?queueNames=" + Queuename + "&api-version=6.0-preview.1";


                    HttpResponseMessage response = await client.GetAsync(aenviar);
                    if (response.IsSuccessStatusCode)
                    {
                        var info = response.Content.ReadAsStringAsync().Result;
                        string resultados = JObject.Parse(info)["value"].ToString();
                        var listaq = JsonConvert.DeserializeObject<List<Queue>>(resultados);
                        // An empty array makes listaq[0] throw ArgumentOutOfRangeException. The
                        // inner catch turns that into false, with the exception text added to
                        // Error.
                        _azuredevopsQueue = listaq[0];
                        return true;

                        
                    }
                    else
                    {
                        // A 404 means the project segment or the route was not found, and it is
                        // reported as 'Url not found'.
                        if (response.StatusCode == System.Net.HttpStatusCode.NotFound)
                        {
                            _error = "Url not found";
                            _azuredevopsQueue = null;
                            return false;
                            
                        }
                        var info = response.Content.ReadAsStringAsync().Result;
                        var reseror = JsonConvert.DeserializeObject(info);
                        JObject result = JObject.Parse(info);
                    }
                    _error = "We could not find the default Queue, please validate the url and pat info";
                    _azuredevopsQueue = null;
                    return false;
                }
                catch (Exception ex)
                {
                    _error = "We could not get the Queue data, please validate the url and pat info " + ex.Message;
                    return false;
                }


            }
            catch (Exception ex)
            {
                return false;
            }
         
        }





        /// <summary>
        /// Posts a release definition given as JSON text to the vsrm host for _project and stores
        /// the new definition id in ReleaseId. When _project is null, the NullReferenceException
        /// lands in the inner catch and its message goes to Error. A 400 whose message contains
        /// 'already exists' gets a message about the name being taken; every other failure gets a
        /// fixed prefix before the service message.
        /// </summary>
        internal async Task<bool> createReleaseDefinition(string releaseDefinition)
        {
            try
            {
                try
                {
                    _error = "";
                    // Reset first, so ReleaseId is 0 after every failed call.
                    ReleaseId = 0;

                    HttpMethod method = new HttpMethod("POST");
                    using var client = new HttpClient();
                    string token = Base64Encode(":" + _pat);
                    client.DefaultRequestHeaders.Add("Authorization", "Basic  " + token);
                    // Line feeds are stripped from the definition text before it is sent; carriage
                    // returns are left as they are.
                    releaseDefinition = releaseDefinition.Replace("\n", "");

                    client.DefaultRequestHeaders.Accept.Add(new System.Net.Http.Headers.MediaTypeWithQualityHeaderValue("application/json"));
                    // Release definitions live on the vsrm host, and the URL names the project by
                    // its id, not by its name.
                    string aenviar = "https://vsrm.dev.azure.com/" + _organization + "/" + _project.projectid + "/_apis/release/definitions?api-version=6.0";
                    HttpContent content = new StringContent(releaseDefinition, Encoding.UTF8, "application/json");
                    HttpRequestMessage request = new HttpRequestMessage(method, aenviar) { Content = content };
                    HttpResponseMessage response = await client.SendAsync(request);
                    if (response.IsSuccessStatusCode)
                    {

                        var info = response.Content.ReadAsStringAsync().Result;
                        JObject result = JObject.Parse(info);
                        // The id arrives as a JSON number, and int.Parse reads its text; for
                        // example, 7 gives ReleaseId 7.
                        ReleaseId = int.Parse(result["id"].ToString());
                        return true;

                    }
                    else
                    {

                        // The error body must be JSON with a 'message' field. Otherwise the parse
                        // or the ToString on null throws, and the inner catch writes the exception
                        // message instead.
                        var info = response.Content.ReadAsStringAsync().Result;
                        var reseror = JsonConvert.DeserializeObject(info);
                        JObject result = JObject.Parse(info);
                        _error = result["message"].ToString();
                       
                       
                        if(response.StatusCode == System.Net.HttpStatusCode.BadRequest)
                        {
                            if (_error.Contains("already exists"))
                            {
                                _error = "Azure Deployment with that name already exists, please select a different name!!";
                                return false;
                            }
                            _error = "Azure release creation failed!! " + _error;
                            return false;

                        }
                         _error = "Azure release creation failed!!" + _error;
                        return false;

                    }
                    
                }
                catch (Exception ex)
                {
                    _error = ex.Message;
                    return false;
                }
            }
            catch (Exception ex)
            {
                _error = "Unexpected error report to support code 7nm9w2haksd " + ex.Message;
                return false;
            }
        }

        /// <summary>
        /// Pushes one file as a new item to refs/heads/master of the repository in _repoid,
        /// starting from _lastcommit. base64 must already be Base64 text, because it is placed
        /// between quotes as it is. On success _lastcommit becomes the new commit id. A 400 whose
        /// message contains 'already exists' returns true but leaves _lastcommit unchanged.
        /// </summary>
        public async Task<bool> createPush(string comment, string path, string base64)
        {
            try
            {
                // Windows separators become forward slashes; for example, 'pipelines\build.yml'
                // becomes 'pipelines/build.yml'.
                path = path.Replace("\\", "/");
                    // GetLastCommit leaves the field empty when it could not read a commit, and
                    // then no push is attempted.
                    if (string.IsNullOrWhiteSpace(_lastcommit)) 
                {
                    _error = "Last commit has not been set";
                    return false;   
                }


                using HttpClient client = new HttpClient();
                string token = Base64Encode(":" + _pat);
                client.DefaultRequestHeaders.Add("Authorization", "Basic  " + token);

                client.DefaultRequestHeaders.Accept.Add(new System.Net.Http.Headers.MediaTypeWithQualityHeaderValue("application/json"));

                // The body is built by hand with single quotes, which Json.NET and the service
                // accept; comment and path are escaped as single-quoted JSON strings. The change
                // is always "add", so pushing a path that already exists fails.
                string temp = "{'refUpdates':[{'name':'refs/heads/master','oldObjectId':'" + _lastcommit + "'}],'commits':[{'comment':" + JsonConvert.ToString(comment, '\'') + ",'changes':[{'changeType':'add','item':{'path':"+ JsonConvert.ToString(path, '\'') + "},'newContent':{'content':'" + base64+ "','contentType':'base64encoded'}},]}]}";




                // The push URL names the repository only by its id, with no project segment.
                string aenviar = _urlbase + "/_apis/git/repositories/" + _repoid.ToString() + "/pushes?api-version=6.0";
                HttpMethod method = new HttpMethod("POST");
                HttpContent content = new StringContent(temp, Encoding.UTF8, "application/json");
                HttpRequestMessage request = new HttpRequestMessage(method, aenviar) { Content = content };
                HttpResponseMessage response = await client.SendAsync(request);
                if (response.IsSuccessStatusCode)
                {

                    var info = response.Content.ReadAsStringAsync().Result;
                    // refUpdates[0].newObjectId is the commit this push created. Storing it means
                    // the next push starts from this commit without another GetLastCommit call.
                    _lastcommit = JObject.Parse(info)["refUpdates"][0]["newObjectId"].ToString();
                    return true;

                }
                else
                {

                    // A non-JSON error body or one without 'message' throws here, and the outer
                    // catch reports it as an unexpected error.
                    var info = response.Content.ReadAsStringAsync().Result;
                    var reseror = JsonConvert.DeserializeObject(info);
                    JObject result = JObject.Parse(info);
                    _error = result["message"].ToString();
                    if (response.StatusCode == System.Net.HttpStatusCode.BadRequest)
                    {
                        // A 400 whose message contains 'already exists' counts as success, so
                        // running the same push again does not stop a caller's sequence.
                        if (_error.Contains("already exists"))
                        {
                            return true;
                        }
                        return false;
                    }
                    return false;

                }

            }
            catch (Exception ex)
            {
                // Error carries the name reported by reflection, followed by the exception text.
                _error = " Unexpected Error in " + System.Reflection.MethodInfo.GetCurrentMethod().Name + " " + ex.Message;
                return false;
            }
        }

        /// <summary>
        /// Pushes several files in one commit to refs/heads/master. Each key is a path and each
        /// value is Base64 content. It requires _lastcommit and _repoid. Example: keys 'a\x.yml'
        /// and 'b.yml', with a listing that holds the path 'b.yml', give an add for 'a/x.yml' and
        /// an edit for 'b.yml'. Success moves _lastcommit to the new commit, as in the single-file
        /// overload.
        /// </summary>
        public async Task<bool> createPush(string comment, Dictionary<string, string> files)
        {
            try
            {
                string path = "";
                // The null test is already covered by IsNullOrWhiteSpace; either way, an empty
                // value stops the push before any request is sent.
                if (_lastcommit == null || string.IsNullOrWhiteSpace(_lastcommit))
                {
                    _error = "Last commit has not been set";
                    return false;
                }

                if (_repoid == Guid.Empty)
                {
                    _error = "Set the repo Id before invoking the push";
                    return false;
                }

                using HttpClient client = new HttpClient();
                string token = Base64Encode(":" + _pat);
                client.DefaultRequestHeaders.Add("Authorization", "Basic  " + token);

                client.DefaultRequestHeaders.Accept.Add(new System.Net.Http.Headers.MediaTypeWithQualityHeaderValue("application/json"));

                StringBuilder sb = new StringBuilder();
                foreach (var item in files)
                {
                    path = item.Key.Replace("\\", "/");
    

                    // With a listing, a path already in the repository must be sent as 'edit',
                    // because an 'add' for an existing path is rejected. Without a listing, every
                    // file is sent as 'add'.
                    if (_filesInrepo != null)
                    {
                        // Exact, case-sensitive comparison against the paths in the listing, so
                        // the keys after slash conversion must be written the same way the listing
                        // writes its paths.
                        repoitem resultado = _filesInrepo.Where(x => x.path == path).FirstOrDefault();
                        if (resultado != null)
                            sb.Append("{'changeType':'edit','item':{'path':" + JsonConvert.ToString(path, '\'') + "},'newContent':{'content':'" + item.Value + "','contentType':'base64encoded'}},");
                        else
                            sb.Append("{'changeType':'add','item':{'path':" + JsonConvert.ToString(path, '\'') + "},'newContent':{'content':'" + item.Value + "','contentType':'base64encoded'}},");
                    }
                    else
                        sb.Append("{'changeType':'add','item':{'path':" + JsonConvert.ToString(path, '\'') + "},'newContent':{'content':'" + item.Value + "','contentType':'base64encoded'}},");
                }
                // Each change ends with a comma. The last comma is removed so the array closes
                // cleanly; for two files, '{..},{..},' becomes '{..},{..}'.
                string changes = sb.ToString();
                // An empty dictionary gives an empty string here, and Remove(-1, 1) throws. The
                // outer catch then returns false with the 'Unexpected Error' message.
                changes = changes.Remove(changes.Length - 1, 1);
                string temp = "{'refUpdates':[{'name':'refs/heads/master','oldObjectId':'" + _lastcommit + "'}],'commits':[{'comment':" + JsonConvert.ToString(comment, '\'') + ",'changes':[" + changes + "]}]}";




                string aenviar = _urlbase + "/_apis/git/repositories/" + _repoid.ToString() + "/pushes?api-version=6.0";
                HttpMethod method = new HttpMethod("POST");
                HttpContent content = new StringContent(temp, Encoding.UTF8, "application/json");
                HttpRequestMessage request = new HttpRequestMessage(method, aenviar) { Content = content };
                HttpResponseMessage response = await client.SendAsync(request);
                if (response.IsSuccessStatusCode)
                {

                    var info = response.Content.ReadAsStringAsync().Result;
                    _lastcommit = JObject.Parse(info)["refUpdates"][0]["newObjectId"].ToString();
                    return true;

                }
                else
                {

                    var info = response.Content.ReadAsStringAsync().Result;
                    var reseror = JsonConvert.DeserializeObject(info);
                    JObject result = JObject.Parse(info);
                    _error = result["message"].ToString();
                    if (response.StatusCode == System.Net.HttpStatusCode.BadRequest)
                    {
                        if (_error.Contains("already exists"))
                        {
                            return true;
                        }
                        return false;
                    }
                    return false;

                }

            }
            catch (Exception ex)
            {
                _error = " Unexpected Error in " + System.Reflection.MethodInfo.GetCurrentMethod().Name + " " + ex.Message;
                return false;
            }
        }

        /// <summary>
        /// Asks for a single commit ($top=1) of the repository and stores the id of the first entry
        /// in _lastcommit for createPush. Project and Repoid come from the parameters, not from
        /// _project and _repoid. It also clears _azuredevopsQueue and Error.
        /// </summary>
        public async Task<bool> GetLastCommit(string Project,string Repoid)
        {
            // Set to empty before anything else, so every failure path leaves a value that
            // createPush refuses.
            _lastcommit = "";
            try
            {
                _error = "";
                _azuredevopsQueue = null;
               using var client = new HttpClient();
                string token = Base64Encode(":" + _pat);
                client.DefaultRequestHeaders.Add("Authorization", "Basic  " + token);

                try
                {
                    client.DefaultRequestHeaders.Accept.Add(new System.Net.Http.Headers.MediaTypeWithQualityHeaderValue("application/json"));
                    string aenviar = _urlbase+ "/" + Project + "/_apis/git/repositories/" + Repoid + "/commits?searchCriteria.$top=1&api-version=6.0"  ;


                    HttpResponseMessage response = await client.GetAsync(aenviar);
                    if (response.IsSuccessStatusCode)
                    {
                        var info = response.Content.ReadAsStringAsync().Result;
                        // If the body has no 'count' or no 'value' entry, _lastcommit goes back to
                        // empty, yet the method still returns true. The next createPush then stops
                        // with 'Last commit has not been set'.
                        try
                        {
                            // A count of "0" means the repository has no commit yet. The
                            // forty-zero string stored in that case is what createPush then sends
                            // as oldObjectId on the first push.
                            if (JObject.Parse(info)["count"].ToString() != "0")
                            {
                                _lastcommit = JObject.Parse(info)["value"][0]["commitId"].ToString();
                            }
                            else
                            {
                                _lastcommit = "0000000000000000000000000000000000000000";
                            }
                            
                         }
                        catch (Exception ex)
                        {
                            // seguimos si error

                            _lastcommit = "";
                        }


                        return true;


                    }
                    else
                    {
                        // A 404 on this route is reported as 'Url not found', and _lastcommit
                        // stays empty.
                        if (response.StatusCode == System.Net.HttpStatusCode.NotFound)
                        {
                            _error = "Url not found";
                            return false;

                        }
                        var info = response.Content.ReadAsStringAsync().Result;
                        var reseror = JsonConvert.DeserializeObject(info);
                        JObject result = JObject.Parse(info);
                    }
                    _error = "We could not find the default Queue, please validate the url and pat info";
                    return false;
                }
                catch (Exception ex)
                {
                    _error = "We could not get the commit data, please validate the url and pat info " + ex.Message;
                    return false;
                }


            }
            catch (Exception ex)
            {
                return false;
            }

           
        }

        /// <summary>
        /// Checks whether file exists in the repository in _repoid and answers with a status word:
        /// 'found', 'notfound' or 'error'. The body of a successful response is not examined. A 404
        /// is 'notfound' only when its body names GitItemNotFoundException; any other 404 is
        /// 'error'.
        /// </summary>
        public async Task<string> GetGitFile(string file)
        {
            try
            {
                _error = "";
                _azuredevopsQueue = null;
                using var client = new HttpClient();
                string token = Base64Encode(":" + _pat);
                client.DefaultRequestHeaders.Add("Authorization", "Basic  " + token);

                try
                {
                    client.DefaultRequestHeaders.Accept.Add(new System.Net.Http.Headers.MediaTypeWithQualityHeaderValue("application/json"));
                    // The file path goes into the query as given, and the URL names the repository
                    // only by its id.
                    string aenviar = _urlbase + "/_apis/git/repositories/" + _repoid.ToString() + "/items?scopePath="+ file + "&api-version=6.0";


                    HttpResponseMessage response = await client.GetAsync(aenviar);
                    if (response.IsSuccessStatusCode)
                    {
                        var info = response.Content.ReadAsStringAsync().Result;
                        try
                        {
                            return "found";
                        }
                        catch (Exception ex)
                        {
                            return "error";
                        }


                      


                    }
                    else
                    {
                        if (response.StatusCode == System.Net.HttpStatusCode.NotFound)
                        {

                            var info2 = response.Content.ReadAsStringAsync().Result;
                            
                            if (info2.Contains("GitItemNotFoundException"))
                                return "notfound";

                            return "error";

                        }
                        var info = response.Content.ReadAsStringAsync().Result;
                        var reseror = JsonConvert.DeserializeObject(info);
                        JObject result = JObject.Parse(info);
                    }
                    _error = "We could not find the default Queue, please validate the url and pat info";

                    return "error";
                }
                catch (Exception ex)
                {
                    _error = "We could not get the commit data, please validate the url and pat info " + ex.Message;
                    return "error";
                }


            }
            catch (Exception ex)
            {
                return "error";
            }
            
        }

        /// <summary>
        /// Lists every item under path, recursively, in the repository given by _project.Name and
        /// _repoid, and stores them in _filesInrepo for the dictionary createPush. It returns
        /// 'found', 'notfound' or 'error', like GetGitFile. _filesInrepo is cleared first, so it
        /// stays null after any failure. When _project is null, the NullReferenceException is
        /// caught by the inner catch and 'error' is returned.
        /// </summary>
        public async Task<string> GetGitRepoList(string path)
        {
            try
            {
                _filesInrepo = null;
                _error = "";
                _azuredevopsQueue = null;
                using var client = new HttpClient();
                string token = Base64Encode(":" + _pat);
                client.DefaultRequestHeaders.Add("Authorization", "Basic  " + token);

                try
                {
                    client.DefaultRequestHeaders.Accept.Add(new System.Net.Http.Headers.MediaTypeWithQualityHeaderValue("application/json"));
                    string aenviar = _urlbase + "/"+ _project.Name + "/_apis/git/repositories/" + _repoid.ToString() + "/items?scopePath=" + path + "&recursionLevel=full&api-version=6.0";


                    HttpResponseMessage response = await client.GetAsync(aenviar);
                    if (response.IsSuccessStatusCode)
                    {
                        var info = response.Content.ReadAsStringAsync().Result;
                        try
                        {
                            string resultados = JObject.Parse(info)["value"].ToString();
                            // A body without 'value' throws here, and the method returns 'error'
                            // with _filesInrepo still null.
                            _filesInrepo = JsonConvert.DeserializeObject<List<repoitem>>(resultados);
                            return "found";

                        }
                        catch (Exception ex)
                        {
                            return "error";
                        }





                    }
                    else
                    {
                        if (response.StatusCode == System.Net.HttpStatusCode.NotFound)
                        {
                            //"Cannot find any branches named 'master'.\r\nParameter name: versionDescriptor.Version",
                            var info2 = response.Content.ReadAsStringAsync().Result;
                            // A repository with no branch yet has no items. An empty list is
                            // returned as 'found', so createPush sends every file as an add.
                            if (info2.Contains("Cannot find any branches"))
                            {
                                _filesInrepo = new List<repoitem>();
                                return "found";
                            }

                            // The scope path does not exist in an existing branch, which is
                            // reported as 'notfound'.
                            if (info2.Contains("could not be found in the repository"))
                                return "notfound";

                            return "error";

                        }
                        var info = response.Content.ReadAsStringAsync().Result;
                        var reseror = JsonConvert.DeserializeObject(info);
                        JObject result = JObject.Parse(info);
                    }
                    _error = "We could not find the default Queue, please validate the url and pat info";

                    return "error";
                }
                catch (Exception ex)
                {
                    _error = "We could not get the commit data, please validate the url and pat info " + ex.Message;
                    return "error";
                }


            }
            catch (Exception ex)
            {
                return "error";
            }

        }


        /// <summary>
        /// Deletes and recreates the folder path, then downloads ten fixed zip names from githuburl
        /// into it, one after another, raising AlertEmited after each. Both arguments are joined to
        /// the file names by plain concatenation, so each must end with its separator, for example
        /// a path ending in '\' and a URL ending in '/'. The method contains no await, so all
        /// downloads finish before the returned task completes. The first failed download stops the
        /// rest and returns false with the exception message; files saved before it stay in the
        /// folder.
        /// </summary>
        public async Task<bool> GetZipFile(string path,string githuburl)
        {
            try
            {

              //delete the folder to generate updated info
              if (System.IO.Directory.Exists(path))
                    System.IO.Directory.Delete(path,true);


              //create new folders
              System.IO.Directory.CreateDirectory(path);



                using (var wc = new System.Net.WebClient())
                {  
                    wc.Headers.Add("a", "a");
                    try
                    {
                        // DownloadFile blocks until the whole file is written, so each alert
                        // follows a completed file.
                        wc.DownloadFile(githuburl + "contentsync-api.zip", path + "contentsync-api.zip");
                        OnAlertEmited("contentsync-api.zip downloaded");
                        wc.DownloadFile(githuburl + "contentsync-process.zip", path + "contentsync-process.zip");
                        OnAlertEmited("contentsync-process.zipp downloaded");
                        wc.DownloadFile(githuburl + "contentsync-retry.zip", path + "contentsync-retry.zip");
                        OnAlertEmited("contentsync-retry.zip downloaded");
                        wc.DownloadFile(githuburl + "etl-action.zip", path + "etl-action.zip");
                        OnAlertEmited("etl-action.zip downloaded");
                        wc.DownloadFile(githuburl + "etl-api.zip", path + "etl-api.zip");
                        OnAlertEmited("etl-api.zip downloaded");
                        wc.DownloadFile(githuburl + "etl-config.zip", path + "etl-config.zip");
                        OnAlertEmited("etl-config.zip downloaded");
                        wc.DownloadFile(githuburl + "etl-mapping.zip", path + "etl-mapping.zip");
                        OnAlertEmited("etl-mapping.zipp downloaded");
                        wc.DownloadFile(githuburl + "etl-process.zip", path + "etl-process.zip");
                        OnAlertEmited("etl-process.zip downloaded");
                        wc.DownloadFile(githuburl + "etl-renewal.zip", path + "etl-renewal.zip");
                        OnAlertEmited("etl-renewal.zip downloaded");
                        wc.DownloadFile(githuburl + "etl-office-audit.zip", path + "etl-office-audit.zip");
                        OnAlertEmited("etl-office-audit.zip downloaded");

                    }
                    catch (Exception ex)
                    {
                        _error = ex.Message;
                        return false;
                    }
                    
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
        /// Creates a YAML pipeline named pipelinename. Its definition is the file at path in the
        /// repository given by _repoid and _reponame, under _project, and the new id is stored in
        /// Pipelineid. The checks run in order: path first, then _reponame, then _repoid, each with
        /// its own message. A 400 whose message contains 'already exists' returns true with a
        /// message left in Error; other failures return false.
        /// </summary>
        public async Task<bool> createPipeline(string path,string pipelinename)
        {
            try
            {
                if (string.IsNullOrEmpty(path))
                {
                    _error = "Path can not be empty";
                    return false; 
                }

                if(string.IsNullOrEmpty(_reponame))
                {
                    _error = "Reponame can not be empty";
                    return false;
                }

                if(Guid.Empty==_repoid)
                {
                    _error = "Repoid can not be empty";
                    return false;
                }
                _error = "";
                using HttpClient client = new HttpClient();
                string token = Base64Encode(":" + _pat);
                client.DefaultRequestHeaders.Add("Authorization", "Basic  " + token);

                client.DefaultRequestHeaders.Accept.Add(new System.Net.Http.Headers.MediaTypeWithQualityHeaderValue("application/json"));

                // pipelinename and path are placed between single quotes without escaping, so
                // neither may contain a single quote. 'folder' is sent as null.
                string temp = "{'folder':null,'name':'"+ pipelinename + "','configuration':{'type':'yaml','path':'"+ path + "','repository':{'id':'" + _repoid.ToString() + "','name':'"+_reponame+"','type':'azureReposGit'}}}";




                // The project name, not the id, forms the route; when _project is null, the outer
                // catch reports the NullReferenceException.
                string aenviar = _urlbase + "/"+ _project.Name + "/_apis/pipelines?api-version=6.0";
                HttpMethod method = new HttpMethod("POST");
                HttpContent content = new StringContent(temp, Encoding.UTF8, "application/json");
                HttpRequestMessage request = new HttpRequestMessage(method, aenviar) { Content = content };
                HttpResponseMessage response = await client.SendAsync(request);
                if (response.IsSuccessStatusCode)
                {

                    var info = response.Content.ReadAsStringAsync().Result;
                    // Through dynamic, result.id is a JValue, and assigning it to the string field
                    // converts it to its text; for example, id 12 becomes '12'.
                    dynamic result = JObject.Parse(info);
                    _pipelineid = result.id;
                    return true;

                }
                else
                {

                    var info = response.Content.ReadAsStringAsync().Result;
                    var reseror = JsonConvert.DeserializeObject(info);
                    JObject result = JObject.Parse(info);
                    _error = result["message"].ToString();
                    if (response.StatusCode == System.Net.HttpStatusCode.BadRequest)
                    {
                        if (_error.Contains("already exists"))
                        {
                            _error = "Azure project already exists, please select a different name!!";
                            return true;
                        }



                         _error = "Azure pipeline creation failed";
                    }
                    else
                    {
                        _error = "Azure pipeline creation failed!!";
                        
                    }

                    return false;

                }

            }
            catch (Exception ex)
            {
                _error = " Unexpected Error in " + System.Reflection.MethodInfo.GetCurrentMethod().Name + " " + ex.Message;
                return false;
            }
        }

        /// <summary>
        /// Lists the repositories of _project and picks one: the first in the list when reponame is
        /// null or blank, otherwise the one whose name equals reponame exactly. Example: with
        /// repositories A then B, null picks A and 'B' picks B, while 'C' picks neither, so the
        /// method returns false and _repoid stays Guid.Empty.
        /// </summary>
        public async Task<bool> GetRepoId(string reponame=null)
        {
            try
            {
                if (_project == null)
                {
                    _error = "Project name can not be empty";

                    return false;
                }
               using HttpClient client = new HttpClient();
                string token = Base64Encode(":" + _pat);
                client.DefaultRequestHeaders.Add("Authorization", "Basic  " + token);

                client.DefaultRequestHeaders.Accept.Add(new System.Net.Http.Headers.MediaTypeWithQualityHeaderValue("application/json"));


                string aenviar = _urlbase + "/" + _project.Name + "/_apis/git/repositories?api-version=6.0";


                HttpResponseMessage response = await client.GetAsync(aenviar);
                if (response.IsSuccessStatusCode)
                {
                    var info = response.Content.ReadAsStringAsync().Result;
                    JObject result = JObject.Parse(info);
                    // Cleared first, so a name set by an earlier call never passes for a match.
                    _repoid = Guid.Empty;
                    _reponame = null;
                    foreach (var item in result["value"])
                    {
                        // Checked inside the loop, so a blank name always stops at the first
                        // repository the service lists.
                        if(string.IsNullOrWhiteSpace(reponame))
                        {
                            _repoid = new Guid(item["id"].ToString());
                            _reponame = item["name"].ToString();
                            break;
                        }
                        if(item["name"].ToString()== reponame)
                        {
                            _repoid = new Guid(item["id"].ToString());
                            _reponame = item["name"].ToString();
                            break;
                        }
                    }
                    // _reponame is set only when a repository matched.
                    if (string.IsNullOrWhiteSpace(_reponame))
                        return false;


                    return true;

                }
                else
                {

                    var info = response.Content.ReadAsStringAsync().Result;
                    var reseror = JsonConvert.DeserializeObject(info);
                    JObject result = JObject.Parse(info);
                    // The error body must be JSON with 'message'; otherwise the outer catch
                    // reports the exception instead.
                    _error = result["message"].ToString();
                }
                _error = "We could not get the repo Id !!" + _error;
                return false;

            }
            catch (Exception ex)
            {
                _error = " Unexpected Error in " + System.Reflection.MethodInfo.GetCurrentMethod().Name + " " + ex.Message;
                return false;
            }


        }

        /// <summary>
        /// Creates a Git repository named reponame in _project. On success it takes the returned id
        /// and name into _repoid and _reponame, so createPush, GetGitRepoList and createPipeline
        /// can follow without GetRepoId. A 409 means the name is already taken in the project.
        /// </summary>
        public async Task<bool> NewRepo(string reponame)
        {
            try
            {
                _error = "";
                HttpMethod method = new HttpMethod("POST");
               using HttpClient client = new HttpClient();
                string token = Base64Encode(":" + _pat);
                client.DefaultRequestHeaders.Add("Authorization", "Basic  " + token);

                client.DefaultRequestHeaders.Accept.Add(new System.Net.Http.Headers.MediaTypeWithQualityHeaderValue("application/json"));


                // reponame is placed between single quotes without escaping, and the project is
                // named by its id.
                string temp = "{'name':'"+ reponame + "','project':{'id':'"+ _project.projectid + "'}}";
                string aenviar = _urlbase + "/" + _project.Name + "/_apis/git/repositories?api-version=6.0";
                HttpContent content = new StringContent(temp, Encoding.UTF8, "application/json");
                HttpRequestMessage request = new HttpRequestMessage(method, aenviar) { Content = content };
                HttpResponseMessage response = await client.SendAsync(request);
                if (response.IsSuccessStatusCode)
                {
                    var info = response.Content.ReadAsStringAsync().Result;
                    JObject result = JObject.Parse(info);
                    _repoid = new Guid(result["id"].ToString());
                    _reponame= result["name"].ToString();
                    return true;

                }
                else
                {

                    if (response.StatusCode == System.Net.HttpStatusCode.Conflict)
                    {
                        _error = "The repo already exists";
                        return false;

                    }
                    if (response.StatusCode == System.Net.HttpStatusCode.NotFound)
                    {
                        _project = null;
                        return true;
                    }


                    var info = response.Content.ReadAsStringAsync().Result;
                    var reseror = JsonConvert.DeserializeObject(info);
                    JObject result = JObject.Parse(info);
                }
                _error = "We could not validate the Azure Devops information, please validate the url and pat info";
                _project = null;
                return false;
                

            }
            catch (Exception ex)
            {
                _error = " Unexpected Error in " + System.Reflection.MethodInfo.GetCurrentMethod().Name + " " + ex.Message;
                return false;
            }

            
        }

        /// <summary>
        /// Creates a Git project named projectname with a fixed description and a fixed process
        /// template id. On success it calls GetProject so that _project is filled, and GetProject's
        /// result becomes this method's result. Since GetProject also returns true with _project
        /// null on a 404, check LoadedProject when the new project may not be visible yet.
        /// </summary>
        public async Task<bool> NewProject(string projectname)
        {
            try
            {
                _error = "";
                HttpMethod method = new HttpMethod("POST");
                using HttpClient client = new HttpClient();
                string token = Base64Encode(":" + _pat);
                client.DefaultRequestHeaders.Add("Authorization", "Basic  " + token);

                client.DefaultRequestHeaders.Accept.Add(new System.Net.Http.Headers.MediaTypeWithQualityHeaderValue("application/json"));


                string temp = "{'name':'" + projectname + "','description':'Bravito Azure Content Mover deployment pipeline ','capabilities':{'versioncontrol':{'sourceControlType':'Git'},'processTemplate':{'templateTypeId':'6b724908-ef14-45cf-84f8-768b5384da45'}}}";

                string aenviar = _urlbase + "/_apis/projects?api-version=6.0";
                HttpContent content = new StringContent(temp, Encoding.UTF8, "application/json");
                HttpRequestMessage request = new HttpRequestMessage(method, aenviar) { Content = content };
                HttpResponseMessage response = await client.SendAsync(request);
                if (response.IsSuccessStatusCode)
                {
                    // The pause comes before the lookup so the new project has time to appear;
                    // there is no retry if it has not.
                    await Task.Delay(3000);
                    return await GetProject(projectname);

                }
                else
                {
                    if (response.StatusCode == System.Net.HttpStatusCode.NotFound)
                    {
                        _project = null;
                        return false;
                    }

                    var info = response.Content.ReadAsStringAsync().Result;
                    var reseror = JsonConvert.DeserializeObject(info);
                    JObject result = JObject.Parse(info);
                }
                _error = "We could not validate the Azure Devops information, please validate the url and pat info";
                _project = null;
                return false;


            }
            catch (Exception ex)
            {
                _error = " Unexpected Error in " + System.Reflection.MethodInfo.GetCurrentMethod().Name + " " + ex.Message;
                return false;
            }


        }


        /// <summary>
        /// Creates a variable group in _project holding each entry of secrets as a variable;
        /// issecret marks all of them secret or all of them plain. The new group id is stored in
        /// VariableGroupId. Example: {'k1':'v1','k2':'v2'} with issecret true gives
        /// 'k1':{'value':'v1','isSecret':true},'k2':{'value':'v2','isSecret':true}. Names,
        /// descriptions and values are placed between single quotes without escaping.
        /// </summary>
        public async Task<bool> NewSecretGroup(string Name,string description,Dictionary<string,string> secrets,bool issecret)
        {
            try
            {
                if (_project == null)
                {
                    _error = "YOu need to set the project first.";
                    return false;
                }
                _error = "";
                HttpMethod method = new HttpMethod("POST");
                using HttpClient client = new HttpClient();
                string token = Base64Encode(":" + _pat);
                client.DefaultRequestHeaders.Add("Authorization", "Basic  " + token);
                StringBuilder sb = new StringBuilder();
                string iss = issecret?"true":"false";
                foreach (var secret in secrets)
                {
                    // Each variable ends with a comma, and the comma after the last one is removed
                    // next.
                    sb.Append("'"+secret.Key+"':{'value':'" + secret.Value + "','isSecret':"+ iss + "},");
                }
                string variables = sb.ToString();
                // An empty dictionary leaves nothing to trim, and Remove(-1, 1) throws. The outer
                // catch then returns false with the 'Unexpected Error' message.
                variables = variables.Remove(variables.Length - 1, 1);
               client.DefaultRequestHeaders.Accept.Add(new System.Net.Http.Headers.MediaTypeWithQualityHeaderValue("application/json"));


                // The group is tied to the project through both its id and its name in
                // variableGroupProjectReferences, and the route uses the project name.
                string temp = "{'name':'" + Name + "','description':'" + description + "','variableGroupProjectReferences':[{'name':'"+ Name + "','projectReference':{'id':'"+ _project.projectid + "','name':'"+ _project.Name + "'}}],'variables':{"+ variables + "}}";
                string aenviar = _urlbase + "/" + _project.Name + "/_apis/distributedtask/variablegroups?api-version=6.0-preview.2";
                HttpContent content = new StringContent(temp, Encoding.UTF8, "application/json");
                HttpRequestMessage request = new HttpRequestMessage(method, aenviar) { Content = content };
                HttpResponseMessage response = await client.SendAsync(request);
                if (response.IsSuccessStatusCode)
                {
                    var info = response.Content.ReadAsStringAsync().Result;
                    JObject result = JObject.Parse(info);
                    // The id arrives as a JSON number and is kept as its text.
                    _variableGroupId = result["id"].ToString();
                    return true;

                }
                else
                {
                    if (response.StatusCode == System.Net.HttpStatusCode.Conflict)
                    {
                        _error = "The Library already exists";
                        return false;

                    }
                    // A 404 means no group was created.
                    if (response.StatusCode == System.Net.HttpStatusCode.NotFound)
                    {
                        _error = "The variable group could not be created, the project was not found";
                        return false;
                    }

                    var info = response.Content.ReadAsStringAsync().Result;
                    var reseror = JsonConvert.DeserializeObject(info);
                    JObject result = JObject.Parse(info);
                    // Any other failure puts the raw response body into Error, so the caller sees
                    // the service's own message.
                    _error = info;
                }

                return false;




            }
            catch (Exception ex)
            {
                _error = " Unexpected Error in " + System.Reflection.MethodInfo.GetCurrentMethod().Name + " " + ex.Message;
                return false;
            }


        }




        public class querydata
        {
            public string query;
            public List<string> subjectKind;
        }







        /// <summary>
        /// Shape of one entry in the queues 'value' array. Json.NET matches property names without
        /// regard to case, so the JSON fields fill these properties.
        /// </summary>
        public class Queue
        {
            public int id { get; set; }
            public string name { get; set; }
            public string projectId { get; set; }


        }

        /// <summary>
        /// Top level of the user entitlements response. GetUserDevops reads only items from it.
        /// </summary>
        public class azuredevopsUsers
        {
            public List<Item> items { get; set; }
        }

        /// <summary>
        /// One entitlement. GetUserDevops copies its id into the nested user once mailAddress
        /// matches.
        /// </summary>
        public class Item
        {
            public Guid id { get; set; }
            public AzureDevopsUser user { get; set; }
        }


        /// <summary>
        /// GetUserDevops matches on mailAddress and then overwrites Id with the text of the outer
        /// Item.id.
        /// </summary>
        public class AzureDevopsUser
        {
            public string Id { get; set; }
            public string principalName { get; set; }
            public string mailAddress { get; set; }
            public string domain { get; set; }
        }


        /// <summary>
        /// One entry of the recursive item listing. The dictionary createPush compares only path;
        /// an entry whose path equals a key after slash conversion turns that file into an edit.
        /// </summary>
        public class repoitem
        {
            public string objectId { get; set; }
            public string gitObjectType { get; set; }
            public string commitId { get; set; }
            public string path { get; set; }
            public bool isFolder { get; set; }
            public string url { get; set; }
        }


    }








}
