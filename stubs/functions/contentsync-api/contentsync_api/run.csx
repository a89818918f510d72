// Sample function code for the contentsync-api function app (stand-in content for the function zips).
#r "Newtonsoft.Json"
using System.Net;
using Microsoft.AspNetCore.Mvc;

public static IActionResult Run(HttpRequest req, ILogger log)
{
    log.LogInformation("contentsync-api called");
    return new OkObjectResult("contentsync-api is running");
}
