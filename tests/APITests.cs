/*
 * Runs against the local cloud service that the shared "Cloud" collection fixture has started. The
 * tests check that usage submitted for an id reads back for that id, that messages come from the
 * fixture's file, and that the service refuses registration.
 */
using System;
using System.Net.Http;
using System.Threading.Tasks;
using GalmeRex.Helpers;
using Xunit;

namespace GalmeRex.Tests
{
    [Collection("Cloud")]
    public class APITests
    {
        [Fact]
        public async Task SubmittedUsageIsReadBack()
        {
            await API.SubmitUsage(41, 1234, "Uneekor", TimeSpan.FromMinutes(30));
            await API.SubmitUsage(42, 99, "Microphone", TimeSpan.FromMinutes(5));

            // Both ids are submitted before either is read, so a second submit overwriting the
            // first would make the first read fail.
            Assert.Equal(1234, (await API.GetUsage(41)).ShotCount);
            Assert.Equal(99, (await API.GetUsage(42)).ShotCount);
        }

        [Fact]
        public async Task MessagesComeFromTheServiceFile()
        {
            var vMessages = (await API.GetMessages()).Messages;

            Assert.Single(vMessages);
            Assert.Equal("Hello", vMessages[0].MessageHeader);
            Assert.Equal("First", vMessages[0].Body1);
            // These values match the single message CloudFixture writes into its temporary file.
            Assert.Equal(new DateTime(2026, 12, 1, 9, 0, 0), vMessages[0].Modified);
        }

        [Fact]
        public async Task LicenceServerRefuses()
        {
            await Assert.ThrowsAsync<HttpRequestException>(() => API.RequestRegistration("Ann", "Lee", "ann@example.com", "Club", "ABCD1234", "machine"));
            Assert.NotEqual(1, (await API.ValidateRegistration("ABCD1234")).LicenseStatus);
        }
    }
}
