/*
 * Holds a project's name, id, URL and description; outside the assembly only Name can be set.
 */
namespace CamAzureDeployer
{
    public class project
    {
        public string Name { get; set; }
        public string projectid { get; internal set; }
        public string url { get; internal set; }
        public string description { get; internal set; }
    }
}
