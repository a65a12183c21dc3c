/*
 * Response body wrapping a list of Message objects returned together.
 */
using System.Collections.Generic;

namespace GalmeRex.Models.API
{
  public class MessagesResponse
  {
    public List<Message> Messages { get; set; }
  }
}
