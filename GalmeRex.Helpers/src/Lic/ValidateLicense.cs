/*
 * Decides whether this machine holds a licence. Activate asks the registration API for a licence,
 * then writes a file under the common application data folder with three lines: the serial number,
 * the machine key and the licence. The constructor reads that file back and compares its second
 * line with MachineKey. MachineKey is recomputed on every read from the machine name, processor
 * count and OS version, so a change to any of these makes a saved licence Invalid.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;
using GalmeRex.Helpers;
using GalmeRex.Models.API;

namespace GalmeRex.Lic
{
    public enum LicenseStatus
    {
        Unlicensed,
        Valid,
        Invalid
    }

    /// <summary>
    /// Reads the licence that activation kept: Valid only when it was issued for this machine.
    /// </summary>
    public class ValidateLicense
    {
        #region Member Vars

        public static string LicenseFilePath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "FenveLin", "GalmeRex", "GalmeRex.lic");

        #endregion

        #region Constructors

        public ValidateLicense()
        {
            // Unlicensed remains only when the file does not exist.
            LicenseStatus = LicenseStatus.Unlicensed;
            if (File.Exists(LicenseFilePath))
            {
                // serial number, machine key, licence
                string[] vLines = File.ReadAllLines(LicenseFilePath);
                // Valid needs exactly three lines, a second line equal to this machine's key and a
                // non-empty third line. Any other content, such as a fourth line, gives Invalid.
                LicenseStatus = vLines.Length == 3 && vLines[1] == MachineKey && vLines[2].Length > 0 ? LicenseStatus.Valid : LicenseStatus.Invalid;
                SerialNumber = vLines[0];
            }
        }

        #endregion

        #region Properties

        public LicenseStatus LicenseStatus { get; }

        public string SerialNumber { get; }

        public static string MachineKey
        {
            get
            {
                using (SHA256 vSha = SHA256.Create())
                {
                    byte[] vHash = vSha.ComputeHash(Encoding.UTF8.GetBytes(Environment.MachineName + "|" + Environment.ProcessorCount + "|" + Environment.OSVersion));
                    // Takes the first 16 of the 32 hash bytes as uppercase hex without dashes, so
                    // the key is 32 characters long.
                    return BitConverter.ToString(vHash, 0, 16).Replace("-", "");
                }
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Registers this copy for this machine and keeps the licence issued.
        /// </summary>
        public static async Task Activate(string pFirstName, string pLastName, string pEmail, string pOrganization, string pSerialNumber)
        {
            // If the request throws, nothing is written and any earlier licence file stays as it
            // was.
            RegisterResponse vResponse = await API.RequestRegistration(pFirstName, pLastName, pEmail, pOrganization, pSerialNumber, MachineKey);

            // Needed because WriteAllLines does not create missing folders.
            Directory.CreateDirectory(Path.GetDirectoryName(LicenseFilePath));
            File.WriteAllLines(LicenseFilePath, new[] { pSerialNumber, MachineKey, vResponse.License });
        }

        #endregion
    }
}
