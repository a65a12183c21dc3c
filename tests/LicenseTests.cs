/*
 * Checks that a refused activation writes no licence file and leaves the licence status short of
 * Valid.
 */
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;
using GalmeRex.Lic;
using Xunit;

namespace GalmeRex.Tests
{
    /// <summary>
    /// xUnit runs tests that share this collection one after another, not in parallel.
    /// </summary>
    [Collection("Cloud")]
    public class LicenseTests
    {
        [Fact]
        public async Task RefusedActivationKeepsNothingAndNothingIsValid()
        {
            // A new, empty temporary folder means no earlier licence file can affect the first
            // check.
            ValidateLicense.LicenseFilePath = Path.Combine(Directory.CreateTempSubdirectory().FullName, "GalmeRex.lic");
            Assert.Equal(LicenseStatus.Unlicensed, new ValidateLicense().LicenseStatus);

            await Assert.ThrowsAsync<HttpRequestException>(() => ValidateLicense.Activate("Ann", "Lee", "ann@example.com", "Club", "ABCD1234"));

            Assert.False(File.Exists(ValidateLicense.LicenseFilePath));
            Assert.NotEqual(LicenseStatus.Valid, new ValidateLicense().LicenseStatus);
        }
    }
}
