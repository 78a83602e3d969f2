// Stand-in for the app's back end (logistics and cold store): a small ASP.NET Core server on loopback that
// serves the endpoints the app calls, computed from data.json and from what earlier calls changed.
using System.Text.Json;
using System.Text.Json.Nodes;
using Microsoft.AspNetCore.WebUtilities;
using Microsoft.Net.Http.Headers;
using SYTEVIO.ApiModels;

namespace MobileTMS.Server
{
    public class Backend
    {
        public readonly JsonObject Data;
        public readonly Dictionary<int, byte[]> Signatures = new();
        public readonly List<(string Sscc, byte[] Image)> Images = new();
        public WebApplication App;
        readonly Dictionary<string, string> tokens = new();
        readonly SemaphoreSlim gate = new(1);
        string session;

        Backend(JsonObject data) => Data = data;

        public static void Main(string[] args) => Start(args.Length > 0 ? args[0] : "http://127.0.0.1:5080").App.WaitForShutdown();

        public static Backend Start(string url)
        {
            var backend = new Backend(JsonNode.Parse(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "data.json"))).AsObject());
            var builder = WebApplication.CreateBuilder();
            builder.Logging.ClearProviders();
            backend.App = builder.Build();
            backend.App.Urls.Add(url);
            backend.Map(backend.App);
            backend.App.Start();
            Console.WriteLine("Server stand-in listening on " + url);
            return backend;
        }

        JsonArray List(string name) => Data[name].AsArray();
        static JsonObject Find(JsonNode list, string key, object value) => list?.AsArray().FirstOrDefault(n => n[key]?.ToString() == value?.ToString())?.AsObject();
        JsonObject User(string name) => Find(Data["users"], "Username", name);
        JsonObject Ride(int id) => Find(Data["rides"], "Id", id);
        static IResult Found(JsonNode node) => node == null ? Results.NotFound() : Results.Json(node);
        static IResult Change(JsonObject node, Action<JsonObject> change) { if (node == null) return Results.NotFound(); change(node); return Results.Json(true); }
        IResult WithSession(Func<JsonObject, JsonNode> reply) => session == null ? Results.Unauthorized() : Found(reply(User(session)));

        IResult WithToken(HttpRequest request, Func<JsonObject, JsonNode> reply)
        {
            // The pages send "Token <token>".
            var header = request.Headers.Authorization.ToString().Split(' ');
            var token = header.Length == 2 && header[0] == "Token" ? header[1] : "";
            return tokens.TryGetValue(token, out var name) ? Found(reply(User(name))) : Results.Unauthorized();
        }

        static async Task<T> Protobuf<T>(HttpRequest request) => (T)await new ProtobufFormatter().ReadFromStreamAsync(typeof(T), request.Body, null, null);

        static JsonObject Leave(DateTime start, DateTime end, bool allDay, string reason, decimal days, bool accepted) => new()
        {
            ["StartTime"] = start, ["EndTime"] = end, ["AllDay"] = allDay, ["Reason"] = reason, ["Days"] = days, ["Accepted"] = accepted
        };

        void Map(WebApplication app)
        {
            // One request at a time, so the in-memory data never changes under a reply.
            app.Use(async (context, next) => { await gate.WaitAsync(); try { await next(); } finally { gate.Release(); } });

            app.MapPost("api/login/LoginDriver", async (HttpRequest request) =>
            {
                var form = await Protobuf<ApiLoginForm>(request);
                var user = User(form.Username);
                if (user == null || (string)user["Password"] != form.Password)
                    return Results.Json(new JsonObject());
                var token = Guid.NewGuid().ToString("N");
                tokens[token] = session = form.Username;
                return Results.Json(new JsonObject { ["Token"] = token, ["Name"] = (string)user["Name"] });
            });
            app.MapPost("api/login/UpdateSession", async (HttpRequest request) =>
            {
                var name = await JsonSerializer.DeserializeAsync<string>(request.Body);
                if (User(name) == null)
                    return Results.Json(false);
                session = name;
                return Results.Json(true);
            });

            var logistics = app.MapGroup("api/MobileLogistics");
            logistics.MapGet("Medications", () => WithSession(user => user["LeaveHours"]));
            logistics.MapGet("LeaveCodes", () => WithSession(user => user["Leaves"]));
            logistics.MapGet("LeaveInfo", () => WithSession(user =>
            {
                // A driver without leave entitlement (no MaxLeaveDays) has no leave info.
                if (user["MaxLeaveDays"] == null)
                    return null;
                var used = user["Leaves"].AsArray().Where(l => ((DateTime)l["StartTime"]).Year == DateTime.Today.Year).Sum(l => (decimal)l["Days"]);
                var remaining = (decimal)user["MaxLeaveDays"] - used;
                return new JsonObject
                {
                    ["Available"] = remaining > 0, ["Remaining"] = remaining, ["Recovery"] = (decimal)user["Recovery"],
                    ["Overdue"] = (decimal)user["Overdue"], ["UsedThisYear"] = used
                };
            }));
            logistics.MapPost("LeaveRegistration", async (HttpRequest request) =>
            {
                var leave = await Protobuf<ApiLeave>(request);
                return WithSession(user =>
                {
                    user["Leaves"].AsArray().Add(Leave(leave.StartTime, leave.EndTime, leave.AllDay, leave.Reason, leave.Days, leave.Accepted));
                    return true;
                });
            });
            logistics.MapGet("RidesByMachine", () => WithSession(user =>
                new JsonArray(List("rides").Where(r => (string)r["CarLicense"] == (string)user["CarLicense"]).Select(r => r.DeepClone()).ToArray())));
            logistics.MapGet("Ride", (int id) => Found(Ride(id)));
            logistics.MapGet("StartRide", (int id) => Change(Ride(id), ride => ride["StartRide"] = DateTime.Now));
            logistics.MapGet("EndRide", (int id) => Change(Ride(id), ride => ride["IsDone"] = true));
            logistics.MapGet("PerformAction", (int rideId, int actionId) => Change(Find(Ride(rideId)?["Actions"], "Id", actionId), action => action["IsDone"] = true));
            logistics.MapGet("TicketsByRide", (int id) =>
                Results.Json(new JsonArray(List("tickets").Where(t => (int)t["RideId"] == id).Select(t => t.DeepClone()).ToArray())));
            logistics.MapPost("Signature", async (int ticketId, HttpRequest request) =>
            {
                if (Find(Data["tickets"], "Id", ticketId) == null)
                    return Results.NotFound();
                var image = new MemoryStream();
                await request.Body.CopyToAsync(image);
                Signatures[ticketId] = image.ToArray();
                return Results.Json(true);
            });

            app.MapGet("api/rides/today", (HttpRequest request) => WithToken(request, user =>
            {
                var ride = Find(Data["rides"], "Driver", user["Username"])?.DeepClone();
                if (ride != null)
                    ride["ExpectedDeparture"] = DateTime.Today + TimeSpan.Parse((string)ride["DepartureTime"]);
                return ride;
            }));
            app.MapGet("api/rides/GetRideEntries/{id}", (int id, HttpRequest request) => WithToken(request, user => Ride(id)?["Entries"]));
            app.MapGet("api/ride/GetRideActions/{id}", (int id, HttpRequest request) => WithToken(request, user => Ride(id)?["Actions"]));
            app.MapPost("api/leaverequests", async (HttpRequest request) =>
            {
                var leaveRequest = await JsonNode.ParseAsync(request.Body);
                DateTime from = (DateTime)leaveRequest["FromDate"], to = (DateTime)leaveRequest["ToDate"];
                return WithToken(request, user =>
                {
                    user["Leaves"].AsArray().Add(Leave(from, to, true, null, (to.Date - from.Date).Days + 1, false));
                    return true;
                });
            });

            var coldstore = app.MapGroup("api/ColdStorageMobile");
            coldstore.MapGet("LocationUnitInfo", (HttpRequest request) => Found(request.Query.ContainsKey("sscc")
                ? Find(Data["units"], "Sscc", request.Query["sscc"])
                : List("units").FirstOrDefault(u => u["LocationId"].ToString() == request.Query["locationId"] && u["UnitId"].ToString() == request.Query["unitId"])));
            coldstore.MapGet("LocationUnitInfoBySSCC1", (string sscc) => Found(Find(Data["units"], "Sscc", sscc)));
            app.MapPost("Scanning/Inbound/Cases/{sscc}/Image/{ticks}", async (string sscc, long ticks, HttpRequest request) =>
            {
                if (Find(Data["units"], "Sscc", sscc) == null)
                    return Results.NotFound();
                var boundary = HeaderUtilities.RemoveQuotes(MediaTypeHeaderValue.Parse(request.ContentType).Boundary).Value;
                var section = await new MultipartReader(boundary, request.Body).ReadNextSectionAsync();
                var image = new MemoryStream();
                await section.Body.CopyToAsync(image);
                Images.Add((sscc, image.ToArray()));
                return Results.Ok();
            });
        }
    }
}
