/*
 * Calls a REST service at "/customer" under a base URL passed to the constructor. A GET checks
 * whether a tenant may subscribe, a POST subscribes it and a PATCH sends updated data. Each call
 * builds its own HttpClient and adds authorization, tenant id and domain headers taken from the
 * same suscriptionclass instance. Results come back as bool, and exceptions are caught and turned
 * into false. Only ValidateCustomer fills Error and Alreaysuscribed, so callers read those after
 * awaiting it.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;


namespace CamAzureDeployer
{
    class AwsHelper
    {
        /// <summary>
        /// Request data: three fields feed the headers, and for POST and PATCH the whole object,
        /// public fields and the templateddeployed property alike, is serialized by Json.NET as the
        /// body.
        /// </summary>
        public class suscriptionclass
        {
            public string garvizaTenantid;
            public string url;
            public string pat;
            public string reponame;
            public string repoid;
            public string projectName;
            public string projectid;
            public string garvizaSecret;
            public string prostenantdomain;
            public string functionsrepoid;
            public string functionspipelineid;
            public string templateddeployed { set; get; }
        }
        /// <summary>
        /// Message from the most recent ValidateCustomer call; "Go" on success, otherwise a reason
        /// or the raw error body.
        /// </summary>
        string _error;

        public string Error { get => _error; }

        public bool Alreaysuscribed { get => alreaysuscribed; }


        /// <summary>
        /// Reset at the start of each ValidateCustomer and set true only when the service answers
        /// "AzureInfoExists".
        /// </summary>
        bool alreaysuscribed=false;

        /// <summary>
        /// Overwritten in the constructor, so every request uses the endpoint passed in.
        /// </summary>
        string _baseurl= "https://api-gateway.example/dev";

        public AwsHelper(string endpoint)
        {
            _baseurl = endpoint;
        }

        public async Task<bool> ValidateCustomer(suscriptionclass post)
        {
            try
            {
                // Reset so a result from an earlier call does not carry over to this one.
                alreaysuscribed = false;
                using var client = new HttpClient();
                client.DefaultRequestHeaders.Add("Authorization", post.garvizaSecret);
                client.DefaultRequestHeaders.Add("tenantid", post.garvizaTenantid);
                client.DefaultRequestHeaders.Add("domain", post.prostenantdomain);
                client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
                string aenviar = _baseurl + "/customer";
                var method = new HttpMethod("GET");
             
                var request = new HttpRequestMessage(method, aenviar);
                var response = await client.SendAsync(request);
                if (response.IsSuccessStatusCode)
                {
                    string info = response.Content.ReadAsStringAsync().Result;
                    JObject result = JObject.Parse(info);
                    // A missing "status" property makes the indexer return null and ToString
                    // throw. A body that is not JSON makes Parse throw. Both cases land in the
                    // general catch and produce its message.
                    switch (result["status"].ToString())
                    {
                        // An existing subscription counts as a failed validation but sets the
                        // flag, so callers can tell it apart from other failures.
                        case ("AzureInfoExists"):
                            _error = "Tenant Already Subscribed to automatic updates";
                            alreaysuscribed = true;
                            return false;
                        case ("Go"):
                            _error = "Go";
                            return true;


                        case ("ErrorSecret"):
                            _error = "Tenant exists but secret is not valid";
                            return false;
                        default:
                            _error = "Got invalid response form the service";
                            return false;
                    }
                }
                else
                {
                    // On a non-success status the raw body becomes Error. If that body is not
                    // valid JSON, DeserializeObject throws first, and Error ends up with the
                    // general catch message instead.
                    var info = response.Content.ReadAsStringAsync().Result;
                    dynamic reseror = JsonConvert.DeserializeObject(info);
                    _error = info; 
                }
                return false;
            }
            catch (HttpRequestException ex)
            {
                _error = "We could not validate the information, the service is not responding. Contact customer service";
                return false;
            }
            catch (Exception ex)
            {
                _error = "We could not validate the information, the service is not responding.";
                return false;
            }
        }

        public async Task<bool> SuscribeUpdate(suscriptionclass post)
        {

            try
            {
  
                using var client = new HttpClient();
                client.DefaultRequestHeaders.Add("Authorization", post.garvizaSecret);
                client.DefaultRequestHeaders.Add("tenantid", post.garvizaTenantid);
                client.DefaultRequestHeaders.Add("domain", post.prostenantdomain);
                client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
                // The same object that supplied the headers is sent as the JSON body.
                var temp = JsonConvert.SerializeObject(post);
                string aenviar = _baseurl+"/customer";
                var method = new HttpMethod("POST");
                var content = new StringContent(temp, Encoding.UTF8, "application/json");
                var request = new HttpRequestMessage(method, aenviar)
                {
                    Content = content
                };

                var response = await client.SendAsync(request);
                if (response.IsSuccessStatusCode)
                {
                    return true;

                }
                else
                {
                    // Failure returns false whether or not the body parses. A parse exception is
                    // caught below and also yields false.
                    string info = response.Content.ReadAsStringAsync().Result;
                    JObject result = JObject.Parse(info);
                    return false;
                }
               
            }
            catch (Exception e)
            {
                // Any exception, including header format errors raised while building the client,
                // ends as false without setting Error.
                return false;
            }


        }

        public async Task<bool> UpdateAzureDevopsPat(suscriptionclass post)
        {

            try
            {

                using var client = new HttpClient();
                client.DefaultRequestHeaders.Add("Authorization", post.garvizaSecret);
                client.DefaultRequestHeaders.Add("tenantid", post.garvizaTenantid);
                client.DefaultRequestHeaders.Add("domain", post.prostenantdomain);
                client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
                var temp = JsonConvert.SerializeObject(post);
                string aenviar = _baseurl + "/customer";
                // Same request as SuscribeUpdate apart from the PATCH verb. Which fields the
                // service applies is decided by the service.
                var method = new HttpMethod("PATCH");
                var content = new StringContent(temp, Encoding.UTF8, "application/json");
                var request = new HttpRequestMessage(method, aenviar)
                {
                    Content = content
                };

                var response = await client.SendAsync(request);
                if (response.IsSuccessStatusCode)
                {
                    return true;

                }
                else
                {
                    string info = response.Content.ReadAsStringAsync().Result;
                    JObject result = JObject.Parse(info);
                    return false;
                }

            }
            catch (Exception e)
            {
                return false;
            }


        }
        /// <summary>
        /// Encodes the UTF-8 bytes as Base64; for example, "ab" gives bytes 0x61 0x62 and then
        /// "YWI=". A null argument makes GetBytes throw.
        /// </summary>
        public static string Base64Encode(string plainText)
        {
            var plainTextBytes = System.Text.Encoding.UTF8.GetBytes(plainText);
            return Convert.ToBase64String(plainTextBytes);
        }
    }
}
