// Stand-in for the cloud service that GalmeRex.Helpers' Settings name: it serves the five URLs on 127.0.0.1 only.
// Register and Validate are the licence server and always refuse; Usage keeps the last ShotCount submitted
// for each ID; the messages come from the JSON file it is started with.
// Start: dotnet run --project stubs/CloudService -- --port 5080 (messages.json beside it, or --messages FULL_PATH)
using System;
using System.Collections.Concurrent;
using System.IO;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Configuration;

namespace GalmeRex.Stubs
{
    public static class CloudService
    {
        record Usage(int ID, int ShotCount);

        public static WebApplication Build(string pMessagesFile, int pPort)
        {
            WebApplication vApp = WebApplication.CreateBuilder().Build();
            vApp.Urls.Add($"http://127.0.0.1:{pPort}");
            ConcurrentDictionary<int, int> vUsage = new ConcurrentDictionary<int, int>();

            vApp.MapPost("/api/Registration/Register", () => Results.StatusCode(StatusCodes.Status403Forbidden));
            vApp.MapPost("/api/Registration/Validate", () => Results.Json(new { id = -1, licenseStatus = 0 }));
            vApp.MapPost("/api/Maintenance/Usage", (Usage pUsage) => { vUsage[pUsage.ID] = pUsage.ShotCount; return Results.Ok(); });
            vApp.MapGet("/api/Maintenance/Usage", (int pID) =>
                vUsage.TryGetValue(pID, out int vShotCount) ? Results.Json(new { shotCount = vShotCount }) : Results.NotFound());
            vApp.MapGet("/api/Messager/MessageWPF", () => Results.Text(File.ReadAllText(pMessagesFile), "application/json"));
            return vApp;
        }

        public static void Main(string[] pArgs)
        {
            IConfiguration vArgs = new ConfigurationBuilder().AddCommandLine(pArgs).Build();
            Build(vArgs["messages"] ?? Path.Combine(AppContext.BaseDirectory, "messages.json"), int.Parse(vArgs["port"] ?? "5080")).Run();
        }
    }
}
