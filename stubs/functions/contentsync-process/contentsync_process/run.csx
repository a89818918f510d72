// Sample function code for the contentsync-process function app (stand-in content for the function zips).
#r "Newtonsoft.Json"
using System.Net;
using Microsoft.AspNetCore.Mvc;

public static IActionResult Run(HttpRequest req, ILogger log)
{
    log.LogInformation("contentsync-process called");
    return new OkObjectResult("contentsync-process is running");
}
