// Sample function code for the etl-office-audit function app (stand-in content for the function zips).
#r "Newtonsoft.Json"
using System.Net;
using Microsoft.AspNetCore.Mvc;

public static IActionResult Run(HttpRequest req, ILogger log)
{
    log.LogInformation("etl-office-audit called");
    return new OkObjectResult("etl-office-audit is running");
}
