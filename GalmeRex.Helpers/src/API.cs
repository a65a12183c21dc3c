/*
 * Wraps the remote service's HTTP endpoints for registration, messages and usage tracking. Each
 * method builds a request from its arguments and sends it to a URL read from application settings.
 * It then throws on a non-success status and deserializes the response body into the matching
 * response type. SubmitUsage differs: it returns nothing and writes any failure to the console
 * instead of throwing.
 */
using Newtonsoft.Json;
using System;
using System.Net.Http;
using System.Threading.Tasks;
using GalmeRex.Helpers.Properties;

using GalmeRex.Models.API;

namespace GalmeRex.Helpers
{
    public static class API
    {
        #region Member Vars

        private static readonly JsonSerializerSettings Settings = new JsonSerializerSettings
        {
            ContractResolver = new JsonContractResolver(),
            NullValueHandling = NullValueHandling.Ignore
        };

        #endregion

        #region Registration Methods

        /// <summary>
        /// Sends the user's details, serial number and machine key to the register endpoint; a
        /// rejected request surfaces as the exception thrown by EnsureSuccessStatusCode, so no
        /// response object is returned for it.
        /// </summary>
        public static async Task<RegisterResponse> RequestRegistration(string pFirstName, string pLastName, string pEmail, string pOrganization, string pSerialNumber, string pMachineKey)
        {
            RegisterRequest vRegisterRequest = new RegisterRequest
            {
                FirstName = pFirstName,
                LastName = pLastName,
                Email = pEmail,
                Organization = pOrganization,
                SerialNumber = pSerialNumber,
                MachineKey = pMachineKey
            };

            // The request object is serialized to JSON by the PostAsJsonAsync extension, not by
            // JsonConvert.
            HttpResponseMessage vHttpResponseMessage = await new HttpClient().PostAsJsonAsync(Properties.Settings.Default.RegisterURL, vRegisterRequest);

            vHttpResponseMessage.EnsureSuccessStatusCode();

            return JsonConvert.DeserializeObject<RegisterResponse>(await vHttpResponseMessage.Content.ReadAsStringAsync());
        }

        /// <summary>
        /// Sends only the serial number to the validate endpoint; failures propagate as exceptions,
        /// as in RequestRegistration.
        /// </summary>
        public static async Task<ValidateRegistrationResponse> ValidateRegistration(string pSerialNumber)
        {
            ValidateRegistrationRequest vValidateRegistrationRequest = new ValidateRegistrationRequest
            {
                SerialNumber = pSerialNumber
            };

            HttpResponseMessage vHttpResponseMessage = await new HttpClient().PostAsJsonAsync(Properties.Settings.Default.ValidateRegistrationURL, vValidateRegistrationRequest);

            vHttpResponseMessage.EnsureSuccessStatusCode();

            return JsonConvert.DeserializeObject<ValidateRegistrationResponse>(await vHttpResponseMessage.Content.ReadAsStringAsync());
        }

        #endregion

        #region Messager Methods

        /// <summary>
        /// A plain GET with no parameters against the configured MessagesURL.
        /// </summary>
        public static async Task<MessagesResponse> GetMessages()
        {
            HttpResponseMessage vHttpResponseMessage = await new HttpClient().GetAsync(Properties.Settings.Default.MessagesURL);

            vHttpResponseMessage.EnsureSuccessStatusCode();

            return JsonConvert.DeserializeObject<MessagesResponse>(await vHttpResponseMessage.Content.ReadAsStringAsync());
        }

        #endregion

        #region Maintanance Methods

        /// <summary>
        /// Any exception, including a non-success status, is caught and its message written to the
        /// console, so callers awaiting this never see a failure.
        /// </summary>
        public static async Task SubmitUsage(int id, int shotCount, string lastUsedSystem, TimeSpan sessionTotal)
        {
            try
            {
                UsageRequest usageRequest = new UsageRequest { ID = id, ShotCount = shotCount, LastUsedSystem = lastUsedSystem, SessionTotal = sessionTotal };

                (await new HttpClient().PostAsJsonAsync(Properties.Settings.Default.SubmitUsageURL, usageRequest)).EnsureSuccessStatusCode();
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }
        }

        public static async Task<GetUsageResponse> GetUsage(int id)
        {
            // The id fills the {0} placeholder of GetUsageURL; with the default setting, id 7
            // becomes the query pID=7.
            HttpResponseMessage vHttpResponseMessage = await new HttpClient().GetAsync(string.Format(Properties.Settings.Default.GetUsageURL, id));

            vHttpResponseMessage.EnsureSuccessStatusCode();

            return JsonConvert.DeserializeObject<GetUsageResponse>(await vHttpResponseMessage.Content.ReadAsStringAsync());
        }

        #endregion
    }

    /// <summary>
    /// Produces and matches camelCase property names, so SerialNumber becomes serialNumber; it adds
    /// nothing to its base class.
    /// </summary>
    public sealed class JsonContractResolver : Newtonsoft.Json.Serialization.CamelCasePropertyNamesContractResolver
    {
    }
}
