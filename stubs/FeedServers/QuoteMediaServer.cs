// Stand-in server part (see Program.cs): the QuoteMedia web services 005's QuoteMediaApi calls,
// under /qm/.
//   POST auth/v0/enterprise/token {"wmId": id, "webservicePassword": password}: a new token
//     ({"code": {"value": 0, "name": "OK"}, "token": ...}) for a webmaster id above 0 with a
//     password, else 401 with code 1 INVALID_CREDENTIALS.
//   GET data/getSplitsBySymbol.json: an empty list (the connection test reads only the status).
using System;
using System.Net;
using Newtonsoft.Json.Linq;

namespace FeedServers
{
    public static class QuoteMediaServer
    {
        public static void Handle(HttpListenerContext context, string path)
        {
            if (path == "auth/v0/enterprise/token" && context.Request.HttpMethod == "POST")
            {
                var credential = JObject.Parse(Program.Body(context.Request));
                var valid = (long?)credential["wmId"] > 0 && !string.IsNullOrEmpty((string)credential["webservicePassword"]);
                var answer = valid
                    ? new JObject { ["code"] = new JObject { ["value"] = 0, ["name"] = "OK" }, ["token"] = Guid.NewGuid().ToString("N") }
                    : new JObject { ["code"] = new JObject { ["value"] = 1, ["name"] = "INVALID_CREDENTIALS" } };
                Program.Reply(context, valid ? 200 : 401, "application/json", answer.ToString());
                return;
            }
            if (path == "data/getSplitsBySymbol.json")
            {
                Program.Reply(context, 200, "application/json", "[]");
                return;
            }
            Program.Reply(context, 404, "application/json", "{\"error\":\"Not found\"}");
        }
    }
}
