// Stand-in server for the hosts the wizard talks to, with all state in memory:
//  - Azure DevOps Services (dev.azure.com, vsaex.dev.azure.com, vsrm.dev.azure.com) over HTTPS on
//    127.0.0.1:443, with the certificate that stubs/setup-standins.sh makes;
//  - the vendor's customer service ({endpoint}/customer) and the file host for the ARM templates
//    (/templates/<type>.json) and the function zips (/zips/<name>.zip), over plain HTTP on
//    127.0.0.1:STANDIN_HTTP_PORT (18080).
// Organisations with their PATs, users and projects, and the customers, come from the stand-in data
// file (STANDIN_DATA). POST /_standin/reset starts again from it; GET /_standin/customers/{id}
// shows what the customer service holds.
using System.IO.Compression;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Text.RegularExpressions;
using Newtonsoft.Json.Linq;

var here = AppContext.BaseDirectory;
string stubs = Environment.GetEnvironmentVariable("STANDIN_STUBS") ?? Path.GetFullPath(Path.Combine(here, "../../../.."));
string dataFile = Environment.GetEnvironmentVariable("STANDIN_DATA") ?? Path.Combine(stubs, "standin-data.json");
int httpPort = int.Parse(Environment.GetEnvironmentVariable("STANDIN_HTTP_PORT") ?? "18080");
string certFile = Environment.GetEnvironmentVariable("STANDIN_CERT") ?? Path.Combine(stubs, "certs/devops.crt");
string keyFile = Environment.GetEnvironmentVariable("STANDIN_KEY") ?? Path.Combine(stubs, "certs/devops.key");

var state = new DevOpsState(dataFile);
var builder = WebApplication.CreateBuilder(args);
builder.Logging.SetMinimumLevel(LogLevel.Warning);
builder.WebHost.ConfigureKestrel(k =>
{
    k.Listen(System.Net.IPAddress.Loopback, httpPort);
    if (File.Exists(certFile) && File.Exists(keyFile))
    {
        var cert = X509Certificate2.CreateFromPemFile(certFile, keyFile);
        k.Listen(System.Net.IPAddress.Loopback, 443, o => o.UseHttps(X509CertificateLoader.LoadPkcs12(cert.Export(X509ContentType.Pkcs12), null)));
    }
});
var app = builder.Build();

IResult Json(int status, JToken body) => Results.Content(body.ToString(), "application/json", Encoding.UTF8, status);
IResult Message(int status, string message, string typeKey = "StandInException") => Json(status, new JObject { ["message"] = message, ["typeKey"] = typeKey });
async Task<JObject> Body(HttpRequest request)
{
    using var reader = new StreamReader(request.Body);
    return JObject.Parse(await reader.ReadToEndAsync());
}

// ---------- Plain HTTP: file host and customer service ----------
app.MapGet("/templates/{file}", (string file) =>
{
    var path = Path.Combine(stubs, "templates", Path.GetFileName(file));
    return File.Exists(path) ? Results.Text(File.ReadAllText(path), "application/json") : Message(404, "Template " + file + " not found");
});

app.MapGet("/zips/{file}", (string file) =>
{
    var folder = Path.Combine(stubs, "functions", Path.GetFileNameWithoutExtension(file));
    if (!file.EndsWith(".zip") || !Directory.Exists(folder))
        return Message(404, "File " + file + " not found");
    var ms = new MemoryStream();
    ZipFile.CreateFromDirectory(folder, ms);
    return Results.Bytes(ms.ToArray(), "application/zip");
});

app.MapPost("/_standin/reset", () => { state.Load(); return Results.Ok(); });
app.MapGet("/_standin/customers/{tenantId}", (string tenantId) =>
{
    lock (state)
    {
        var c = state.Customers.FirstOrDefault(x => (string)x["tenantId"] == tenantId);
        if (c == null) return Message(404, "Tenant not found");
        var copy = (JObject)c.DeepClone();
        copy.Remove("secret");
        return Json(200, copy);
    }
});

// Customer service: the tenant of that domain must exist; the secret decides the answer.
app.MapMethods("/{region}/customer", new[] { "GET", "POST", "PATCH" }, async (HttpRequest request) =>
{
    string tenantId = request.Headers["tenantid"], domain = request.Headers["domain"], secret = request.Headers.Authorization;
    JObject body = request.Method == "GET" ? null : await Body(request);
    lock (state)
    {
        var customer = state.Customers.FirstOrDefault(x => (string)x["tenantId"] == tenantId && (string)x["domain"] == domain);
        if (customer == null)
            return Message(404, "Tenant " + tenantId + " not found for domain " + domain);
        bool rightSecret = (string)customer["secret"] == secret;
        bool subscribed = (bool?)customer["subscribed"] == true;
        if (request.Method == "GET")
            return Json(200, new JObject { ["status"] = !rightSecret ? "ErrorSecret" : subscribed ? "AzureInfoExists" : "Go" });
        if (!rightSecret)
            return Message(401, "The secret is not valid for this tenant");
        if (request.Method == "POST")
        {
            if (subscribed)
                return Message(409, "The tenant is already subscribed to automatic updates");
            foreach (var p in body.Properties().Where(p => p.Name != "garvizaSecret"))
                customer[p.Name] = p.Value;
            customer["subscribed"] = true;
            return Json(201, new JObject { ["status"] = "Subscribed" });
        }
        if (!subscribed)
            return Message(404, "The tenant is not subscribed to automatic updates");
        if (string.IsNullOrWhiteSpace((string)body["pat"]))
            return Message(400, "The PAT can not be empty");
        customer["pat"] = body["pat"];
        return Json(200, new JObject { ["status"] = "Updated" });
    }
});

// ---------- HTTPS: Azure DevOps ----------
// Every DevOps route needs the organisation's PAT as the password of Basic auth.
IResult Auth(HttpRequest request, string orgName, out Org org)
{
    org = state.Orgs.FirstOrDefault(o => string.Equals(o.Name, orgName, StringComparison.OrdinalIgnoreCase));
    if (org == null)
        return Message(404, "The organization " + orgName + " does not exist", "OrganizationNotFoundException");
    string header = request.Headers.Authorization;
    string pat = null;
    try
    {
        var token = header?.Split(' ', StringSplitOptions.RemoveEmptyEntries).Last();
        var decoded = Encoding.UTF8.GetString(Convert.FromBase64String(token));
        pat = decoded.Substring(decoded.IndexOf(':') + 1);
    }
    catch (Exception) { }
    if (pat != org.Pat)
        return Message(401, "The personal access token is not valid for the organization " + orgName, "UnauthorizedRequestException");
    return null;
}

const string Dev = "dev.azure.com", Vsaex = "vsaex.dev.azure.com", Vsrm = "vsrm.dev.azure.com";

app.MapGet("/{org}/_apis/projects", (HttpRequest r, string org) =>
{
    lock (state)
    {
        var denied = Auth(r, org, out var o); if (denied != null) return denied;
        return Json(200, new JObject { ["count"] = o.Projects.Count, ["value"] = new JArray(o.Projects.Select(p => p.ToJson(o))) });
    }
}).RequireHost(Dev);

app.MapGet("/{org}/_apis/projects/{project}", (HttpRequest r, string org, string project) =>
{
    lock (state)
    {
        var denied = Auth(r, org, out var o); if (denied != null) return denied;
        var p = o.Find(project);
        return p == null ? Message(404, "The project " + project + " does not exist", "ProjectDoesNotExistWithNameException") : Json(200, p.ToJson(o));
    }
}).RequireHost(Dev);

app.MapPost("/{org}/_apis/projects", async (HttpRequest r, string org) =>
{
    var body = await Body(r);
    lock (state)
    {
        var denied = Auth(r, org, out var o); if (denied != null) return denied;
        string name = (string)body["name"];
        if (string.IsNullOrWhiteSpace(name) || (string)body.SelectToken("capabilities.versioncontrol.sourceControlType") == null)
            return Message(400, "The project needs a name and its version control capability");
        if (o.Find(name) != null)
            return Message(409, "The project " + name + " already exists", "ProjectAlreadyExistsException");
        // Azure DevOps answers with a queued operation and creates the project later. Here the
        // project, its default repo and its queue exist as soon as this returns.
        var p = o.AddProject(name, (string)body["description"]);
        // In Azure DevOps the url of this reply ends with the operation id given in id. Here the
        // url ends with the project id, and id is an unrelated Guid.
        return Json(202, new JObject { ["id"] = Guid.NewGuid().ToString(), ["status"] = "queued", ["url"] = "https://dev.azure.com/" + o.Name + "/_apis/operations/" + p.Id });
    }
}).RequireHost(Dev);

app.MapGet("/{org}/{project}/_apis/git/repositories", (HttpRequest r, string org, string project) =>
{
    lock (state)
    {
        var denied = Auth(r, org, out var o); if (denied != null) return denied;
        var p = o.Find(project);
        if (p == null) return Message(404, "The project " + project + " does not exist");
        return Json(200, new JObject { ["count"] = p.Repos.Count, ["value"] = new JArray(p.Repos.Select(x => x.ToJson(p))) });
    }
}).RequireHost(Dev);

app.MapPost("/{org}/{project}/_apis/git/repositories", async (HttpRequest r, string org, string project) =>
{
    var body = await Body(r);
    lock (state)
    {
        var denied = Auth(r, org, out var o); if (denied != null) return denied;
        var p = o.Find(project);
        if (p == null || (string)body.SelectToken("project.id") != p.Id) return Message(404, "The project " + project + " does not exist");
        string name = (string)body["name"];
        if (p.Repos.Any(x => string.Equals(x.Name, name, StringComparison.OrdinalIgnoreCase)))
            return Message(409, "A Git repository with the name " + name + " already exists", "GitRepositoryNameAlreadyExistsException");
        var repo = new Repo { Name = name };
        p.Repos.Add(repo);
        return Json(201, repo.ToJson(p));
    }
}).RequireHost(Dev);

app.MapGet("/{org}/{project}/_apis/git/repositories/{repoId}/commits", (HttpRequest r, string org, string project, string repoId) =>
{
    lock (state)
    {
        var denied = Auth(r, org, out var o); if (denied != null) return denied;
        var (p, repo) = o.FindRepo(repoId);
        if (repo == null) return Message(404, "The repository " + repoId + " does not exist", "GitRepositoryNotFoundException");
        int top = int.TryParse(r.Query["searchCriteria.$top"], out var t) ? t : 100;
        var commits = repo.History().Take(top).Select(c => new JObject { ["commitId"] = c.Id, ["comment"] = c.Comment }).ToList();
        return Json(200, new JObject { ["count"] = commits.Count, ["value"] = new JArray(commits) });
    }
}).RequireHost(Dev);

IResult Items(HttpRequest r, string org, string repoId)
{
    lock (state)
    {
        var denied = Auth(r, org, out var o); if (denied != null) return denied;
        var (p, repo) = o.FindRepo(repoId);
        if (repo == null) return Message(404, "The repository " + repoId + " does not exist", "GitRepositoryNotFoundException");
        if (repo.Head == null)
            return Message(404, "Cannot find any branches named 'master'.", "ArgumentException");
        string scope = "/" + (r.Query["scopePath"].ToString() ?? "").Trim('/');
        scope = Regex.Replace(scope, "/+", "/");
        var items = repo.Head.Items();
        var found = items.Where(i => i.path == scope || scope == "/" || i.path.StartsWith(scope + "/")).ToList();
        if (!found.Any(i => i.path == scope))
            return Message(404, "TF401174: The item '" + scope + "' could not be found in the repository '" + repo.Name + "' at the version specified by 'master'.", "GitItemNotFoundException");
        // Azure DevOps also honours OneLevel, which adds the item's direct children. Here any
        // value but the exact lowercase text full returns only the scope item itself.
        if (r.Query["recursionLevel"] != "full")
            found = found.Where(i => i.path == scope).ToList();
        return Json(200, new JObject
        {
            ["count"] = found.Count,
            ["value"] = new JArray(found.Select(i => new JObject { ["objectId"] = i.objectId, ["gitObjectType"] = i.isFolder ? "tree" : "blob", ["commitId"] = repo.Head.Id, ["path"] = i.path, ["isFolder"] = i.isFolder, ["url"] = "https://dev.azure.com/" + o.Name + "/_apis/git/repositories/" + repo.Id + "/items" + i.path }))
        });
    }
}
app.MapGet("/{org}/{project}/_apis/git/repositories/{repoId}/items", (HttpRequest r, string org, string project, string repoId) => Items(r, org, repoId)).RequireHost(Dev);
app.MapGet("/{org}/_apis/git/repositories/{repoId}/items", (HttpRequest r, string org, string repoId) => Items(r, org, repoId)).RequireHost(Dev);

// A push moves master from oldObjectId (its head, or all zeros for a new branch) to a new commit.
app.MapPost("/{org}/_apis/git/repositories/{repoId}/pushes", async (HttpRequest r, string org, string repoId) =>
{
    var body = await Body(r);
    lock (state)
    {
        var denied = Auth(r, org, out var o); if (denied != null) return denied;
        var (p, repo) = o.FindRepo(repoId);
        if (repo == null) return Message(404, "The repository " + repoId + " does not exist", "GitRepositoryNotFoundException");
        var refUpdate = body["refUpdates"]?.FirstOrDefault();
        string oldId = (string)refUpdate?["oldObjectId"];
        string current = repo.Head?.Id ?? new string('0', 40);
        if ((string)refUpdate?["name"] != "refs/heads/master")
            return Message(400, "Only refs/heads/master is kept by this stand-in");
        if (oldId != current)
            return Message(409, "TF401028: The reference 'refs/heads/master' has already been updated by another client, so you cannot update it. Old object id " + oldId + " is not the branch head.", "GitReferenceStaleException");
        var files = new Dictionary<string, byte[]>(repo.Head?.Files ?? new Dictionary<string, byte[]>());
        var commitsIn = body["commits"] as JArray;
        if (commitsIn == null || commitsIn.Count == 0)
            return Message(400, "The push has no commits");
        Commit head = repo.Head;
        foreach (var c in commitsIn)
        {
            foreach (var change in c["changes"] ?? new JArray())
            {
                if (change.Type != JTokenType.Object) continue;
                string path = "/" + ((string)change.SelectToken("item.path") ?? "").TrimStart('/');
                string kind = (string)change["changeType"];
                string content = (string)change.SelectToken("newContent.content") ?? "";
                byte[] bytes;
                try { bytes = (string)change.SelectToken("newContent.contentType") == "base64encoded" ? Convert.FromBase64String(content) : Encoding.UTF8.GetBytes(content); }
                catch (FormatException) { return Message(400, "The content of " + path + " is not valid base64"); }
                if (kind == "add" && files.ContainsKey(path))
                    return Message(400, "TF401028: The path '" + path + "' already exists, it can not be added.", "GitPathAlreadyExistsException");
                if (kind == "edit" && !files.ContainsKey(path))
                    return Message(400, "TF401174: The item '" + path + "' could not be found in the repository, it can not be edited.", "GitItemNotFoundException");
                // Azure DevOps also takes delete and rename changes. Here any other change type
                // fails the whole push with 400, and the earlier changes of that push are dropped,
                // because repo.Head is set only after every commit has been processed.
                if (kind != "add" && kind != "edit")
                    return Message(400, "The change type " + kind + " is not supported");
                files[path] = bytes;
            }
            head = new Commit(head, (string)c["comment"], new Dictionary<string, byte[]>(files));
        }
        repo.Head = head;
        return Json(201, new JObject
        {
            ["pushId"] = ++repo.Pushes,
            ["commits"] = new JArray(new JObject { ["commitId"] = head.Id, ["comment"] = head.Comment }),
            ["refUpdates"] = new JArray(new JObject { ["name"] = "refs/heads/master", ["oldObjectId"] = oldId, ["newObjectId"] = head.Id })
        });
    }
}).RequireHost(Dev);

app.MapGet("/{org}/{project}/_apis/pipelines", (HttpRequest r, string org, string project) =>
{
    lock (state)
    {
        var denied = Auth(r, org, out var o); if (denied != null) return denied;
        var p = o.Find(project);
        if (p == null) return Message(404, "The project " + project + " does not exist");
        return Json(200, new JObject { ["count"] = p.Pipelines.Count, ["value"] = new JArray(p.Pipelines) });
    }
}).RequireHost(Dev);

app.MapPost("/{org}/{project}/_apis/pipelines", async (HttpRequest r, string org, string project) =>
{
    var body = await Body(r);
    lock (state)
    {
        var denied = Auth(r, org, out var o); if (denied != null) return denied;
        var p = o.Find(project);
        if (p == null) return Message(404, "The project " + project + " does not exist");
        string name = (string)body["name"], path = (string)body.SelectToken("configuration.path"), repoId = (string)body.SelectToken("configuration.repository.id");
        var repo = p.Repos.FirstOrDefault(x => x.Id == repoId);
        if (repo == null)
            return Message(400, "The repository " + repoId + " does not exist in the project");
        if (p.Pipelines.Any(x => string.Equals((string)x["name"], name, StringComparison.OrdinalIgnoreCase)))
            return Message(400, "A pipeline with the name " + name + " already exists");
        if (repo.Head == null || !repo.Head.Files.ContainsKey("/" + (path ?? "").TrimStart('/')))
            return Message(400, "The file " + path + " could not be found in the repository " + repo.Name + " on branch master");
        var pipeline = new JObject { ["id"] = o.NextId(), ["name"] = name, ["revision"] = 1, ["folder"] = "\\", ["configuration"] = body["configuration"] };
        p.Pipelines.Add(pipeline);
        return Json(200, pipeline);
    }
}).RequireHost(Dev);

app.MapGet("/{org}/{project}/_apis/distributedtask/queues", (HttpRequest r, string org, string project) =>
{
    lock (state)
    {
        var denied = Auth(r, org, out var o); if (denied != null) return denied;
        var p = o.Find(project);
        if (p == null) return Message(404, "The project " + project + " does not exist");
        string names = r.Query["queueNames"];
        var queues = p.Queues.Where(q => string.IsNullOrEmpty(names) || names.Split(',').Contains((string)q["name"])).ToList();
        return Json(200, new JObject { ["count"] = queues.Count, ["value"] = new JArray(queues) });
    }
}).RequireHost(Dev);

app.MapGet("/{org}/{project}/_apis/distributedtask/variablegroups", (HttpRequest r, string org, string project) =>
{
    lock (state)
    {
        var denied = Auth(r, org, out var o); if (denied != null) return denied;
        var p = o.Find(project);
        if (p == null) return Message(404, "The project " + project + " does not exist");
        return Json(200, new JObject { ["count"] = p.VariableGroups.Count, ["value"] = new JArray(p.VariableGroups.Select(Hidden)) });
    }
}).RequireHost(Dev);

// Secret values are kept but never given back, as Azure DevOps does.
static JObject Hidden(JObject group)
{
    var copy = (JObject)group.DeepClone();
    foreach (var v in ((JObject)copy["variables"]).Properties())
        if ((bool?)v.Value["isSecret"] == true) v.Value["value"] = null;
    return copy;
}

app.MapPost("/{org}/{project}/_apis/distributedtask/variablegroups", async (HttpRequest r, string org, string project) =>
{
    var body = await Body(r);
    lock (state)
    {
        var denied = Auth(r, org, out var o); if (denied != null) return denied;
        var p = o.Find(project);
        if (p == null) return Message(404, "The project " + project + " does not exist");
        string name = (string)body["name"];
        if (!(body["variables"] is JObject variables) || !variables.HasValues || string.IsNullOrWhiteSpace(name))
            return Message(400, "A variable group needs a name and variables");
        if (p.VariableGroups.Any(x => string.Equals((string)x["name"], name, StringComparison.OrdinalIgnoreCase)))
            return Message(409, "Variable group with name " + name + " already exists.", "VariableGroupExistsException");
        body["id"] = o.NextId();
        p.VariableGroups.Add(body);
        return Json(200, Hidden(body));
    }
}).RequireHost(Dev);

app.MapGet("/{org}/_apis/serviceendpoint/endpoints", (HttpRequest r, string org) =>
{
    lock (state)
    {
        var denied = Auth(r, org, out var o); if (denied != null) return denied;
        return Json(200, new JObject { ["count"] = o.Endpoints.Count, ["value"] = new JArray(o.Endpoints) });
    }
}).RequireHost(Dev);

app.MapPost("/{org}/_apis/serviceendpoint/endpoints", async (HttpRequest r, string org) =>
{
    var body = await Body(r);
    lock (state)
    {
        var denied = Auth(r, org, out var o); if (denied != null) return denied;
        var refs = body["serviceEndpointProjectReferences"] as JArray;
        if (refs == null || refs.Count == 0 || refs.Any(x => o.Find((string)x.SelectToken("projectReference.id")) == null))
            return Message(400, "The service endpoint must reference projects of the organization");
        string type = (string)body["type"];
        if (type == "AzureRM" && (string.IsNullOrEmpty((string)body.SelectToken("data.subscriptionId")) || string.IsNullOrEmpty((string)body.SelectToken("authorization.parameters.serviceprincipalid"))))
            return Message(400, "An AzureRM endpoint needs the subscription and the service principal");
        if (type != "AzureRM" && type != "Generic")
            return Message(400, "Unknown endpoint type " + type);
        if (o.Endpoints.Any(x => (string)x["name"] == (string)body["name"]))
            return Message(400, "An endpoint named " + (string)body["name"] + " already exists");
        var endpoint = new JObject { ["id"] = Guid.NewGuid().ToString(), ["name"] = body["name"], ["type"] = type, ["url"] = body["url"], ["data"] = body["data"], ["serviceEndpointProjectReferences"] = refs, ["isReady"] = true };
        o.Endpoints.Add(endpoint);
        return Json(200, endpoint);
    }
}).RequireHost(Dev);

app.MapGet("/{org}/_apis/UserEntitlements", (HttpRequest r, string org) =>
{
    lock (state)
    {
        var denied = Auth(r, org, out var o); if (denied != null) return denied;
        var m = Regex.Match(r.Query["$filter"].ToString(), "name eq '([^']*)'");
        var users = o.Users.Where(u => !m.Success || u.Mail.Contains(m.Groups[1].Value, StringComparison.OrdinalIgnoreCase)).ToList();
        return Json(200, new JObject
        {
            ["totalCount"] = users.Count,
            ["items"] = new JArray(users.Select(u => new JObject { ["id"] = u.Id, ["user"] = new JObject { ["principalName"] = u.Mail, ["mailAddress"] = u.Mail, ["displayName"] = u.Mail.Split('@')[0], ["domain"] = "AzureDirectory" } }))
        });
    }
}).RequireHost(Vsaex);

app.MapGet("/{org}/{project}/_apis/release/definitions", (HttpRequest r, string org, string project) =>
{
    lock (state)
    {
        var denied = Auth(r, org, out var o); if (denied != null) return denied;
        var p = o.Find(project);
        if (p == null) return Message(404, "The project " + project + " does not exist");
        return Json(200, new JObject { ["count"] = p.Releases.Count, ["value"] = new JArray(p.Releases) });
    }
}).RequireHost(Vsrm);

// A release definition must be complete (no #{...}# left), name a pipeline, queue, users and
// service connections that exist, and have a name not yet taken.
app.MapPost("/{org}/{project}/_apis/release/definitions", async (HttpRequest r, string org, string project) =>
{
    string text;
    using (var reader = new StreamReader(r.Body)) text = await reader.ReadToEndAsync();
    lock (state)
    {
        var denied = Auth(r, org, out var o); if (denied != null) return denied;
        var p = o.Find(project);
        if (p == null) return Message(404, "The project " + project + " does not exist");
        JObject body;
        try { body = JObject.Parse(text); }
        catch (Newtonsoft.Json.JsonException ex) { return Message(400, "The release definition is not valid JSON: " + ex.Message); }
        var left = Regex.Match(text, "#\\{[^}]*\\}#");
        if (left.Success)
            return Message(400, "The release definition still holds the placeholder " + left.Value);
        string name = (string)body["name"];
        if (string.IsNullOrWhiteSpace(name))
            return Message(400, "The release definition needs a name");
        if (p.Releases.Any(x => string.Equals((string)x["name"], name, StringComparison.OrdinalIgnoreCase)))
            return Message(400, "A release pipeline with the name " + name + " already exists.", "ReleaseDefinitionAlreadyExistsException");
        foreach (var id in body.SelectTokens("artifacts[*].definitionReference.definition.id"))
            if (!p.Pipelines.Any(x => (string)x["id"] == (string)id))
                return Message(400, "The build pipeline " + id + " of the artifact does not exist");
        foreach (var id in body.SelectTokens("environments[*].deployPhases[*].deploymentInput.queueId"))
            if (!p.Queues.Any(x => (string)x["id"] == (string)id))
                return Message(400, "The agent queue " + id + " does not exist");
        foreach (var id in body.SelectTokens("..approver.id"))
            if (!o.Users.Any(u => u.Id == (string)id))
                return Message(400, "The approver " + id + " is not a user of the organization");
        foreach (var id in body.SelectTokens("..connectedServiceNameARM").Concat(body.SelectTokens("..connectedServiceName")))
            if (!string.IsNullOrEmpty((string)id) && !o.Endpoints.Any(x => (string)x["id"] == (string)id))
                return Message(400, "The service connection " + id + " does not exist");
        body["id"] = p.Releases.Count + 1;
        body["revision"] = 1;
        p.Releases.Add(body);
        return Json(200, body);
    }
}).RequireHost(Vsrm);

app.Run();

class DevOpsState
{
    readonly string _file;
    public List<Org> Orgs;
    public List<JObject> Customers;
    public DevOpsState(string file) { _file = file; Load(); }
    public void Load()
    {
        lock (this)
        {
            var data = JObject.Parse(File.ReadAllText(_file));
            Customers = (data["customers"] ?? new JArray()).Cast<JObject>().ToList();
            Orgs = new List<Org>();
            foreach (var o in data.SelectToken("devops.organizations") ?? new JArray())
            {
                var org = new Org { Name = (string)o["name"], Pat = (string)o["pat"] };
                // User ids are fresh Guids on every load or reset, unlike Azure DevOps, where a
                // user's id stays the same. Ids read before a reset no longer match afterwards.
                org.Users = (o["users"] ?? new JArray()).Select(u => new User { Id = Guid.NewGuid().ToString(), Mail = (string)u }).ToList();
                foreach (var p in o["projects"] ?? new JArray())
                    org.AddProject((string)p, null);
                Orgs.Add(org);
            }
        }
    }
}

class User { public string Id, Mail; }

class Org
{
    public string Name, Pat;
    public List<User> Users = new();
    public List<Project> Projects = new();
    public List<JObject> Endpoints = new();
    int _ids = 0;
    public int NextId() => ++_ids;
    public Project Find(string nameOrId) => Projects.FirstOrDefault(p => p.Id == nameOrId || string.Equals(p.Name, nameOrId, StringComparison.OrdinalIgnoreCase));
    public (Project, Repo) FindRepo(string id)
    {
        foreach (var p in Projects)
            foreach (var r in p.Repos)
                if (r.Id == id || r.Name == id) return (p, r);
        return (null, null);
    }
    /// <summary>A new project comes with its default repo of the same name and the "Azure Pipelines" queue.</summary>
    public Project AddProject(string name, string description)
    {
        var p = new Project { Name = name, Description = description };
        p.Repos.Add(new Repo { Name = name });
        p.Queues.Add(new JObject { ["id"] = NextId(), ["name"] = "Azure Pipelines", ["projectId"] = p.Id, ["pool"] = new JObject { ["name"] = "Azure Pipelines", ["isHosted"] = true } });
        Projects.Add(p);
        return p;
    }
}

class Project
{
    public string Id = Guid.NewGuid().ToString(), Name, Description;
    public List<Repo> Repos = new();
    public List<JObject> Pipelines = new(), Queues = new(), VariableGroups = new(), Releases = new();
    public JObject ToJson(Org o)
    {
        var json = new JObject { ["id"] = Id, ["name"] = Name, ["url"] = "https://dev.azure.com/" + o.Name + "/_apis/projects/" + Id, ["state"] = "wellFormed", ["revision"] = 1, ["visibility"] = "private" };
        // As the service does, a project with no description has no such field.
        if (Description != null)
            json["description"] = Description;
        return json;
    }
}

class Repo
{
    public string Id = Guid.NewGuid().ToString(), Name;
    public Commit Head;
    public int Pushes;
    public IEnumerable<Commit> History() { for (var c = Head; c != null; c = c.Parent) yield return c; }
    public JObject ToJson(Project p) => new JObject { ["id"] = Id, ["name"] = Name, ["project"] = new JObject { ["id"] = p.Id, ["name"] = p.Name }, ["defaultBranch"] = Head == null ? null : "refs/heads/master", ["size"] = Head?.Files.Values.Sum(f => f.Length) ?? 0 };
}

class Commit
{
    public Commit(Commit parent, string comment, Dictionary<string, byte[]> files)
    {
        Parent = parent; Comment = comment; Files = files;
        using var sha = System.Security.Cryptography.SHA1.Create();
        // A git commit id is the SHA-1 of the commit's content. Here a fresh Guid is hashed in as
        // well, so two commits with the same parent, comment and files still get different ids.
        Id = Convert.ToHexString(sha.ComputeHash(Encoding.UTF8.GetBytes((parent?.Id ?? "") + comment + Guid.NewGuid()))).ToLowerInvariant();
    }
    public string Id, Comment;
    public Commit Parent;
    public Dictionary<string, byte[]> Files;
    /// <summary>The root, every folder on the way to a file, and the files.</summary>
    public List<(string path, bool isFolder, string objectId)> Items()
    {
        var folders = new SortedSet<string> { "/" };
        foreach (var f in Files.Keys)
            for (int i = f.IndexOf('/', 1); i > 0; i = f.IndexOf('/', i + 1))
                folders.Add(f.Substring(0, i));
        using var sha = System.Security.Cryptography.SHA1.Create();
        // Folder ids hash only the path, and file ids hash only the raw bytes. Git tree and blob
        // ids hash a typed header together with the content, so these ids never equal the ones git
        // would compute.
        return folders.Select(d => (d, true, Convert.ToHexString(sha.ComputeHash(Encoding.UTF8.GetBytes(d))).ToLowerInvariant()))
            .Concat(Files.Select(f => (f.Key, false, Convert.ToHexString(sha.ComputeHash(f.Value)).ToLowerInvariant()))).ToList();
    }
}
