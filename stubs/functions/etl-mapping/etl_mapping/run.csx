// Sample function code for the etl-mapping function app (stand-in content for the function zips).
#r "Newtonsoft.Json"
using System.Net;
using Microsoft.AspNetCore.Mvc;

public static IActionResult Run(HttpRequest req, ILogger log)
{
    log.LogInformation("etl-mapping called");
    return new OkObjectResult("etl-mapping is running");
}
