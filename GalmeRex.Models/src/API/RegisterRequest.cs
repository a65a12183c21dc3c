/*
 * Registration data matching ValidateLicense.Activate's arguments: the user's name, email and
 * organization, the serial number and the machine key.
 */
namespace GalmeRex.Models.API
{
  public class RegisterRequest
  {
    public string FirstName { get; set; }
    public string LastName { get; set; }
    public string Email { get; set; }
    public string Organization { get; set; }
    public string SerialNumber { get; set; }
    public string MachineKey { get; set; }
  }
}
