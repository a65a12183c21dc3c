/*
 * Data for a message: a header, two body texts and its modification time.
 */
using System;

namespace GalmeRex.Models.API
{
  public class Message
  {
    public DateTime Modified { get; set; }
    public string MessageHeader { get; set; }
    public string MessageBody { get; set; }
    public string Body1 { get; set; }
  }
}
