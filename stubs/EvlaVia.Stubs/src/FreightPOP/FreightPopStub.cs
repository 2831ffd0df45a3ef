// Stand-in of the FreightPOP web API, on 127.0.0.1: one account (user name and password) signs in for a bearer token
// (token/getToken), and with that token reads the account's carriers and their services (carrier/getCarriers), as they
// are set on the stand-in. Other tokens and credentials are refused.
using System;
using System.Collections.Generic;
using System.Net;
using Newtonsoft.Json.Linq;

namespace EvlaVia.Stubs.FreightPOP
{
    public class FreightPopStub : StubServer
    {
        public string UserName { get; set; } = "freightpop";
        public string Password { get; set; } = "freightpop";

        /// <summary>The account's carriers: Id, Name, AccountNickName, CarrierType and Services (Id, Name).</summary>
        public List<JObject> Carriers { get; } = new List<JObject>();

        private readonly List<string> tokens = new List<string>();

        protected override void Handle(HttpListenerContext ctx, string body)
        {
            string route = ctx.Request.Url.AbsolutePath.Trim('/');
            lock (tokens)
            {
                if (route == "token/getToken" && ctx.Request.HttpMethod == "POST")
                {
                    var request = JObject.Parse(body);
                    if ((string)request["Username"] != UserName || (string)request["Password"] != Password)
                    {
                        ReplyJson(ctx, 401, new { Code = 401, Message = "Invalid user name or password." });
                        return;
                    }
                    string token = Guid.NewGuid().ToString("N");
                    tokens.Add(token);
                    ReplyJson(ctx, 200, new { Code = 200, Message = "Success", Data = new { AccessToken = token } });
                    return;
                }

                if (!tokens.Contains((ctx.Request.Headers["Authorization"] ?? "").Replace("Bearer ", "")))
                {
                    ReplyJson(ctx, 401, new { Code = 401, Message = "Unauthorized" });
                    return;
                }

                if (route == "carrier/getCarriers" && ctx.Request.HttpMethod == "GET")
                {
                    ReplyJson(ctx, 200, new { Code = 200, Message = "Success", Data = new { Carriers } });
                    return;
                }
            }
            ReplyJson(ctx, 404, new { Code = 404, Message = "Not found: " + route });
        }
    }
}
