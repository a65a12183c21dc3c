/*
 * Lists the serial port names the operating system reports and checks a given name against that
 * list.
 */
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Linq;


namespace GalmeRex.Helpers
{
    public static class SerialPort
    {
        public static List<string> GetSerialPorts()
        {
            return System.IO.Ports.SerialPort.GetPortNames().ToList();
        }

        public static bool IsValidPort(string pPort)
        {
            // The names are queried again on each call, and the match is exact and case-sensitive.
            return System.IO.Ports.SerialPort.GetPortNames().Contains(pPort);
        }
    }
}
