using System;
using System.Collections;
using System.IO.Ports;

namespace COMPortManager.Example
{
    /// <summary>
    /// Reads serial settings from the first argument, e.g. "19200,e,7,2,x", and a string of 0 and 1
    /// characters from the second; prints the settings, the same settings written back as text, and
    /// the bits packed into bytes.
    /// </summary>
    public class Program
    {
        public static void Main(string[] args)
        {
            COMPortParameters parameters = new COMPortParameters(9600, 8, Parity.None, StopBits.One, Handshake.None);
            parameters.FromString(args[0]);
            Console.WriteLine("Speed: " + parameters.BitsPerSecond);
            Console.WriteLine("Data bits: " + parameters.DataBits);
            Console.WriteLine("Parity: " + parameters.Parity);
            Console.WriteLine("Stop bits: " + parameters.StopBits);
            Console.WriteLine("Handshake: " + parameters.Handshake);
            Console.WriteLine("As text: \"" + parameters.ToString() + "\"");

            BitArray bits = new BitArray(args[1].Length);
            for (int i = 0; i < args[1].Length; i++)
                bits[i] = args[1][i] == '1';
            Console.WriteLine("Bytes: " + BitConverter.ToString(bits.ToByteArray()));
        }
    }
}
