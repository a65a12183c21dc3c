/*
 * The fixture writes a one-message JSON file, builds the service over that file with port argument
 * 0, and starts it synchronously. It then rebuilds every cloud URL in Settings.Default from the
 * first address the running app reports. xUnit creates one instance for all classes in the "Cloud"
 * collection, runs those classes one at a time, and disposes the fixture after the last.
 */
using System;
using System.IO;
using System.Linq;
using GalmeRex.Helpers.Properties;
using GalmeRex.Stubs;
using Microsoft.AspNetCore.Builder;
using Xunit;

namespace GalmeRex.Tests
{
    // Starts the cloud service stand-in on a free port of 127.0.0.1 and points GalmeRex.Helpers' Settings at it.
    public sealed class CloudFixture : IDisposable
    {
        readonly WebApplication _app;
        /// <summary>
        /// GetTempFileName creates an empty file, which the constructor then overwrites with the
        /// message JSON.
        /// </summary>
        public readonly string MessagesFile = Path.GetTempFileName();

        public CloudFixture()
        {
            File.WriteAllText(MessagesFile, "{\"messages\":[{\"modified\":\"2026-12-01T09:00:00\",\"messageHeader\":\"Hello\",\"body1\":\"First\"}]}");
            _app = CloudService.Build(MessagesFile, 0);
            _app.StartAsync().Wait();
            // Urls is read only after StartAsync has finished, so it holds the address the server
            // actually bound.
            string vBase = _app.Urls.First();
            Settings.Default.RegisterURL = vBase + "/api/Registration/Register";
            Settings.Default.ValidateRegistrationURL = vBase + "/api/Registration/Validate";
            Settings.Default.SubmitUsageURL = vBase + "/api/Maintenance/Usage";
            // {0} is a format placeholder that is filled with the usage id when the URL is used.
            Settings.Default.GetUsageURL = vBase + "/api/Maintenance/Usage?pID={0}";
            Settings.Default.MessagesURL = vBase + "/api/Messager/MessageWPF";
        }

        public void Dispose()
        {
            // The server is stopped first, so the file is no longer served when it is deleted.
            _app.StopAsync().Wait();
            File.Delete(MessagesFile);
        }
    }

    [CollectionDefinition("Cloud")]
    public class CloudCollection : ICollectionFixture<CloudFixture> { }
}
