using System;
using System.Collections;
using System.IO.Ports;
using Xunit;

namespace COMPortManager.Tests
{
    public class COMPortManagerTests
    {
        /// <summary>
        /// Job 1: bits are packed most significant first, and a last, partial byte rounds up.
        /// </summary>
        [Theory]
        [InlineData("1000000111000000", "81-C0")]
        [InlineData("111111111111", "FF-F0")]
        public void ToByteArrayPacksBits(string bitText, string expected)
        {
            BitArray bits = new BitArray(bitText.Length);
            for (int i = 0; i < bitText.Length; i++)
                bits[i] = bitText[i] == '1';

            Assert.Equal(expected, BitConverter.ToString(bits.ToByteArray()));
        }

        /// <summary>
        /// Job 2: text is read into the five settings, and text with no fifth field reads as Handshake.None.
        /// </summary>
        [Fact]
        public void FromStringReadsSettings()
        {
            COMPortParameters parameters = new COMPortParameters(9600, 8, Parity.None, StopBits.One, Handshake.None);

            parameters.FromString("19200,e,7,2,p");
            Assert.Equal(19200, parameters.BitsPerSecond);
            Assert.Equal(7, parameters.DataBits);
            Assert.Equal(Parity.Even, parameters.Parity);
            Assert.Equal(StopBits.Two, parameters.StopBits);
            Assert.Equal(Handshake.RequestToSendXOnXOff, parameters.Handshake);

            parameters.FromString("4800,o,8,1.5");
            Assert.Equal(Handshake.None, parameters.Handshake);
            Assert.Equal("4800,o,8,1.5 ", parameters.ToString());
        }

        /// <summary>
        /// Job 3: settings given to the constructor, the handshake included, are written as text.
        /// </summary>
        [Fact]
        public void ToStringWritesSettings()
        {
            COMPortParameters parameters = new COMPortParameters(9600, 8, Parity.None, StopBits.One, Handshake.XOnXOff);

            Assert.Equal("9600,n,8,1,x", parameters.ToString());
        }

        /// <summary>
        /// Each parity, stop-bits and handshake code is read, and what ToString writes, the trailing
        /// space of Handshake.None included, reads back to the same text.
        /// </summary>
        [Theory]
        [InlineData("9600,e,8,1,x", Parity.Even, StopBits.One, Handshake.XOnXOff)]
        [InlineData("9600,o,8,1.5,p", Parity.Odd, StopBits.OnePointFive, Handshake.RequestToSendXOnXOff)]
        [InlineData("9600,n,8,2 ", Parity.None, StopBits.Two, Handshake.None)]
        [InlineData("9600,m,8,1,x", Parity.Mark, StopBits.One, Handshake.XOnXOff)]
        [InlineData("9600,s,8,1,x", Parity.Space, StopBits.One, Handshake.XOnXOff)]
        public void CodesAreReadAndWritten(string text, Parity parity, StopBits stopBits, Handshake handshake)
        {
            COMPortParameters parameters = new COMPortParameters(300, 5, Parity.None, StopBits.None, Handshake.None);

            parameters.FromString(text);
            Assert.Equal(parity, parameters.Parity);
            Assert.Equal(stopBits, parameters.StopBits);
            Assert.Equal(handshake, parameters.Handshake);
            Assert.Equal(text, parameters.ToString());
        }

        /// <summary>
        /// An unknown or upper-case code leaves that field as it was.
        /// </summary>
        [Theory]
        [InlineData("9600,N,8,1,p", "9600,e,8,1,p")]
        [InlineData("9600,o,8,3,p", "9600,o,8,2,p")]
        [InlineData("9600,o,8,1,X", "9600,o,8,1,x")]
        public void UnknownCodeKeepsField(string text, string expected)
        {
            COMPortParameters parameters = new COMPortParameters(19200, 7, Parity.Even, StopBits.Two, Handshake.XOnXOff);

            parameters.FromString(text);
            Assert.Equal(expected, parameters.ToString());
        }
    }
}
