/*
 * Holds five serial-port settings and turns them into and back from a short comma-separated form
 * such as "9600,e,8,1,x". ToString writes the fields in the order speed, parity code, data bits,
 * stop-bit code and handshake code. FromString reads them back in that same order, position by
 * position.
 */
using System;
using System.Globalization;
using System.IO.Ports;

namespace COMPortManager
{
    public class COMPortParameters
    {
        /// <summary>
        /// These fields are public and mutable, and FromString rewrites them on the existing
        /// instance instead of building a new one.
        /// </summary>
        public int BitsPerSecond;
        public int DataBits;
        public Parity Parity;
        public StopBits StopBits;
        public Handshake Handshake;

        /// <summary>
        /// Takes the five settings as they are given.
        /// </summary>
        public COMPortParameters(int bitsPerSecond, int dataBits, Parity parity, StopBits stopBits, Handshake handshake)
        {
            BitsPerSecond = bitsPerSecond;
            DataBits = dataBits;
            Parity = parity;
            StopBits = stopBits;
            Handshake = handshake;
        }

        /// <summary>
        /// Expects at least four comma-separated fields (speed, parity, data bits, stop bits), or
        /// indexing throws. A fifth field sets the handshake; without one it is None. Codes are
        /// lower-case and matched exactly, and an unknown code leaves that field unchanged.
        /// </summary>
        public void FromString(string sourceString)
        {
            // Trim strips the trailing space that ToString writes for no handshake, so "9600,n,8,1
            // " splits into four fields. Without it the last field would be "1 ", which misses the
            // "1" case.
            string[] parameters = sourceString.Trim().Split(',');
            // Convert.ToInt32 throws on non-numeric text, so a first field like "96k" stops the
            // parse before any other field is touched.
            BitsPerSecond = Convert.ToInt32(parameters[0]);
            switch (parameters[1])
            {
                case "e":
                    Parity = Parity.Even;
                    break;
                case "o":
                    Parity = Parity.Odd;
                    break;
                case "n":
                    Parity = Parity.None;
                    break;
                case "m":
                    Parity = Parity.Mark;
                    break;
                case "s":
                    Parity = Parity.Space;
                    break;
            }
            // The data-bit count is taken as any integer, with no range check.
            DataBits = Convert.ToInt32(parameters[2]);
            switch (parameters[3])
            {
                case "1":
                    StopBits = StopBits.One;
                    break;
                case "1.5":
                    StopBits = StopBits.OnePointFive;
                    break;
                case "2":
                    StopBits = StopBits.Two;
                    break;
            }
            // Without a fifth field the handshake is None, as ToString writes it.
            if (parameters.Length > 4)
            {
                // Handshake required as well

                switch (parameters[4])
                {
                    case "x":
                        Handshake = Handshake.XOnXOff;
                        break;
                    case "p":
                        Handshake = Handshake.RequestToSendXOnXOff;
                        break;
                }
            }
            else
                Handshake = Handshake.None;
        }

        /// <summary>
        /// Produces the text that FromString reads, using the same lower-case codes.
        /// </summary>
        public override string ToString()
        {
            // The invariant culture keeps the number as plain digits whatever the thread's culture
            // is.
            string returnStr = BitsPerSecond.ToString(CultureInfo.InvariantCulture);
            switch (Parity)
            {
                case Parity.Even:
                    returnStr += ",e";
                    break;
                case Parity.Odd:
                    returnStr += ",o";
                    break;
                case Parity.None:
                    returnStr += ",n";
                    break;
                case Parity.Mark:
                    returnStr += ",m";
                    break;
                case Parity.Space:
                    returnStr += ",s";
                    break;
            }
            returnStr = returnStr + "," + DataBits.ToString(CultureInfo.InvariantCulture);
            switch (StopBits)
            {
                case StopBits.One:
                    returnStr += ",1";
                    break;
                case StopBits.OnePointFive:
                    returnStr += ",1.5";
                    break;
                case StopBits.Two:
                    returnStr += ",2";
                    break;
            }
            switch (Handshake)
            {
                case Handshake.XOnXOff:
                    returnStr += ",x";
                    break;
                case Handshake.RequestToSendXOnXOff:
                    returnStr += ",p";
                    break;
                case Handshake.None:
                    // No comma goes before this space, so the text keeps four fields and
                    // FromString treats it as no handshake.
                    returnStr += " ";
                    break;
            }
            return returnStr;
        }
    }
}
