/*
 * Request body reporting an ID's shot count, last used system and total session time.
 */
using System;

namespace GalmeRex.Models.API
{
  public class UsageRequest
  {
    public int ID { get; set; }
    public int ShotCount { get; set; }
    public string LastUsedSystem { get; set; }
    public TimeSpan SessionTotal { get; set; }
  }
}
