// Sample function code for the etl-process function app (stand-in content for the function zips).
#r "Newtonsoft.Json"
using System.Net;
using Microsoft.AspNetCore.Mvc;

public static IActionResult Run(HttpRequest req, ILogger log)
{
    log.LogInformation("etl-process called");
    return new OkObjectResult("etl-process is running");
}
