// Stand-in of the app's cloud services: sign-in, password recovery, collections, slides and media files, answered from data/.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;

namespace Server
{
    public static class App
    {
        public const string AuthHost = "auth.sportsanalytics.example";
        public const string CloudHost = "cloud.sportsanalytics.example";
        public const string MediaHost = "media.sportsanalytics.example";
        private static readonly string[] ApiHosts = { "apidva.sportsanalytics.example", "testapidva.sportsanalytics.example" };
        private static int taskId;

        public static WebApplication Start(string url, string dataDir = null)
        {
            var data = new Data(dataDir ?? Path.Combine(Path.GetDirectoryName(typeof(App).Assembly.Location), "data"));
            var builder = WebApplication.CreateBuilder(new string[0]);
            builder.Logging.SetMinimumLevel(LogLevel.Warning);
            var app = builder.Build();
            app.Urls.Add(url);

            app.MapPost("/nornevik/api/3.0/index.php", async (HttpRequest req, string action) =>
            {
                var body = await ReadBody(req);
                var mail = Str(body?["user"]?["mail"]);
                var user = data.Users.FirstOrDefault(u => string.Equals(Str(u["mail"]), mail, StringComparison.OrdinalIgnoreCase));
                if (action == "recover")
                {
                    return user == null
                        ? Failed("404", "unknown_mail", "Unknown mail " + mail)
                        : new JsonObject { ["status"] = "success", ["status_id"] = "200", ["error"] = "", ["message"] = "A new password has been sent to " + mail };
                }
                if (action != "login")
                {
                    return Failed("400", "unknown_action", "Unknown action " + action);
                }
                if (user == null || Str(user["password"]) != Str(body?["credentials"]?["password"]))
                {
                    return Failed("401", "wrong_credentials", "Wrong mail or password");
                }
                if (Str(user["disabled"]) == "S")
                {
                    return Failed("403", "user_disabled", "The user is disabled");
                }
                var reply = user.DeepClone().AsObject();
                reply.Remove("password");
                reply["last_access"] = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
                return new JsonObject { ["status"] = "success", ["status_id"] = "200", ["error"] = "", ["message"] = "", ["data"] = new JsonObject { ["user"] = reply } };
            }).RequireHost(AuthHost);

            app.MapPost("/api/pac_service.php", async (HttpRequest req, string action) =>
            {
                var body = await ReadBody(req);
                var cred = body?["credentials"];
                var user = data.Users.FirstOrDefault(u => string.Equals(Str(u["mail"]), Str(cred?["user"]), StringComparison.OrdinalIgnoreCase) && Str(u["password"]) == Str(cred?["password"]));
                if (user == null)
                {
                    return new JsonObject { ["status"] = "failed", ["error"] = "Wrong credentials", ["data"] = null };
                }
                if (action == "reports")
                {
                    var filter = body["filter"] is JsonValue ? Str(body["filter"]) : null;
                    return Ok("reports", new JsonArray(data.Reports(user, filter).ToArray()));
                }
                if (action == "slides")
                {
                    var slides = data.Slides(user, Str(body["filter"]?["report"]));
                    return slides == null ? new JsonObject { ["status"] = "failed", ["error"] = "Unknown collection", ["data"] = null } : Ok("slides", slides);
                }
                return new JsonObject { ["status"] = "failed", ["error"] = "Unknown action " + action, ["data"] = null };
            }).RequireHost(CloudHost);

            app.MapGet("/Coleccion", (string idUsuario, string filtros) =>
            {
                var user = data.User(idUsuario);
                return user == null ? Results.Unauthorized() : Results.Json(TaskReply(new JsonArray(data.Reports(user, filtros).ToArray())));
            }).RequireHost(ApiHosts);

            app.MapGet("/Diapos", (string idUsuario, string idColeccion) =>
            {
                var user = data.User(idUsuario);
                if (user == null)
                {
                    return Results.Unauthorized();
                }
                var slides = data.Slides(user, idColeccion);
                return slides == null ? Results.NotFound() : Results.Json(TaskReply(slides));
            }).RequireHost(ApiHosts);

            app.MapMethods("/media/{name}", new[] { "GET", "HEAD" }, (string name) =>
            {
                var media = data.Media.FirstOrDefault(m => Str(m["id"]) + ".mp4" == name);
                return media?["file"] == null ? Results.NotFound() : Results.File(Path.Combine(data.Folder, "media", Str(media["file"])), "video/mp4", enableRangeProcessing: true);
            }).RequireHost(MediaHost);

            app.StartAsync().GetAwaiter().GetResult();
            return app;
        }

        private static async Task<JsonNode> ReadBody(HttpRequest req)
        {
            try
            {
                return await JsonNode.ParseAsync(req.Body);
            }
            catch (JsonException)
            {
                return null;
            }
        }

        private static JsonObject Failed(string statusId, string error, string message)
        {
            return new JsonObject { ["status"] = "failed", ["status_id"] = statusId, ["error"] = error, ["message"] = message, ["line"] = "" };
        }

        private static JsonObject Ok(string name, JsonArray list)
        {
            return new JsonObject { ["status"] = "success", ["error"] = "", ["data"] = new JsonObject { [name] = list } };
        }

        private static JsonObject TaskReply(JsonArray result)
        {
            return new JsonObject
            {
                ["Id"] = Interlocked.Increment(ref taskId), ["Exception"] = null, ["Status"] = 5, ["IsCancelled"] = false, ["IsCompleted"] = true,
                ["IsCompletedSuccessfully"] = true, ["CreationOptions"] = 0, ["AsyncState"] = null, ["IsFaulted"] = false, ["Result"] = result
            };
        }

        private static string Str(JsonNode node)
        {
            return node is JsonValue v && v.TryGetValue(out string s) ? s : node?.ToString();
        }

        private class Data
        {
            public readonly string Folder;
            public readonly JsonArray Users, Collections, SlideList, Media;

            public Data(string folder)
            {
                Folder = folder;
                Users = Load("users.json");
                Collections = Load("collections.json");
                SlideList = Load("slides.json");
                Media = Load("media.json");
            }

            private JsonArray Load(string name)
            {
                var options = new JsonDocumentOptions { CommentHandling = JsonCommentHandling.Skip };
                return JsonNode.Parse(File.ReadAllText(Path.Combine(Folder, name)), null, options).AsArray();
            }

            public JsonNode User(string id)
            {
                return Users.FirstOrDefault(u => Str(u["id"]) == id);
            }

            // A collection is the user's when a permission names the user's company or id and, if it has
            // date ranges, now lies in an allowed range and in no denied one.
            private static bool Visible(JsonNode user, JsonNode col)
            {
                var now = DateTime.Now;
                foreach (var perm in col["permissions"].AsArray())
                {
                    var name = Str(perm["name"]);
                    if (name != Str(user["company"]) && name != Str(user["id"]))
                    {
                        continue;
                    }
                    var ranges = perm["date_ranges"]?.AsArray().Where(r => DateTime.Parse(Str(r["from"]), CultureInfo.InvariantCulture) <= now && now <= DateTime.Parse(Str(r["to"]), CultureInfo.InvariantCulture)).ToList();
                    if (perm["date_ranges"] == null || perm["date_ranges"].AsArray().Count == 0 || (ranges.Any() && ranges.All(r => Str(r["denied"]) != "1")))
                    {
                        return true;
                    }
                }
                return false;
            }

            // The filter selects the collections of one state; empty or "0" selects all.
            public System.Collections.Generic.IEnumerable<JsonNode> Reports(JsonNode user, string filter)
            {
                foreach (var col in Collections.Where(c => Visible(user, c) && (string.IsNullOrEmpty(filter) || filter == "0" || Str(c["state"]) == filter)))
                {
                    var slides = SlideList.Where(s => Str(s["report_id"]) == Str(col["id"])).ToList();
                    var author = User(Str(col["author"]));
                    var name = author == null ? "" : Str(author["name"]) + " " + Str(author["surname"]);
                    yield return new JsonObject
                    {
                        ["permissions"] = col["permissions"].DeepClone(),
                        ["id"] = Str(col["id"]),
                        ["object_key"] = Str(col["object_key"]),
                        ["title"] = Str(col["title"]),
                        ["author"] = name,
                        ["created"] = Str(col["created"]),
                        ["modified"] = Str(col["modified"]),
                        ["duration"] = slides.Sum(s => double.Parse(Str(s["duration"]), CultureInfo.InvariantCulture)).ToString(CultureInfo.InvariantCulture),
                        ["slide_count"] = slides.Count.ToString(CultureInfo.InvariantCulture),
                        ["notes"] = Str(col["notes"]),
                        ["user"] = author == null ? null : new JsonObject { ["id"] = Str(author["id"]), ["name"] = name, ["mail"] = Str(author["mail"]) },
                        ["media_count"] = slides.Sum(s => s["media"].AsArray().Count).ToString(CultureInfo.InvariantCulture)
                    };
                }
            }

            // The slides of a collection the user may see, in order; null when the user may not see it.
            public JsonArray Slides(JsonNode user, string reportId)
            {
                var col = Collections.FirstOrDefault(c => Str(c["id"]) == reportId);
                if (col == null || !Visible(user, col))
                {
                    return null;
                }
                var list = new JsonArray();
                foreach (var slide in SlideList.Where(s => Str(s["report_id"]) == reportId).OrderBy(s => int.Parse(Str(s["order"]), CultureInfo.InvariantCulture)))
                {
                    var reply = slide.DeepClone().AsObject();
                    var media = new JsonArray();
                    foreach (var id in slide["media"].AsArray().Select(Str))
                    {
                        var m = Media.First(x => Str(x["id"]) == id);
                        media.Add(new JsonObject
                        {
                            ["id"] = id, ["original_name"] = Str(m["original_name"]), ["src"] = m["file"] == null ? "" : "http://" + MediaHost + "/media/" + id + ".mp4",
                            ["type"] = Str(m["type"]), ["origin"] = Str(m["origin"])
                        });
                    }
                    reply["media"] = media;
                    list.Add(reply);
                }
                return list;
            }
        }
    }
}
