/*
 * Registration bodies: a request carrying a serial number, and two responses returning an ID plus
 * either an integer license status or a license string.
 */
namespace GalmeRex.Models.API
{
  public class ValidateRegistrationRequest
  {
    public string SerialNumber { get; set; }
  }

  public class ValidateRegistrationResponse
  {
    public int ID { get; set; }

    public int LicenseStatus { get; set; }
  }

  public class RegisterResponse
  {
    public int ID { get; set; }
    public string License { get; set; }
  }
}
