/*
 * Response body carrying a single shot count for usage queries.
 */
namespace GalmeRex.Models.API
{
  public class GetUsageResponse
  {
    public int ShotCount { get; set; }
  }
}
