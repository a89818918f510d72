// Sample function code for the contentsync-retry function app (stand-in content for the function zips).
#r "Newtonsoft.Json"
using System.Net;
using Microsoft.AspNetCore.Mvc;

public static IActionResult Run(HttpRequest req, ILogger log)
{
    log.LogInformation("contentsync-retry called");
    return new OkObjectResult("contentsync-retry is running");
}
