// A stand-in for the PLC communication library Unitronics.ComDriver, which no registry serves, and
// for the PLC itself. It opens no network connection: each IPv4 address has its own register memory,
// kept in this process for as long as it runs, one register per type and number.
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;

namespace Unitronics.ComDriver
{
    public enum OperandTypes
    {
        BitRegisterRead = 0,
        IntInputRegReadWrite = 2,
        Float10ReadWrite = 6
    }

    public class PlcConnection
    {
        static readonly Dictionary<string, Dictionary<(OperandTypes, ushort), double>> memories = new Dictionary<string, Dictionary<(OperandTypes, ushort), double>>();

        Dictionary<(OperandTypes, ushort), double> memory;

        public void Connect(string ip)
        {
            IPAddress address;
            if (!IPAddress.TryParse(ip, out address) || address.AddressFamily != AddressFamily.InterNetwork || address.ToString() != ip)
                throw new ArgumentException("Not an IPv4 address: " + ip);
            if (!memories.TryGetValue(ip, out memory))
                memories[ip] = memory = new Dictionary<(OperandTypes, ushort), double>();
        }

        public void Disconnect()
        {
            memory = null;
        }

        /// <summary>
        /// A register that was never written reads 0.
        /// </summary>
        public double Read(OperandTypes type, ushort number)
        {
            double value;
            return Memory().TryGetValue((type, number), out value) ? value : 0;
        }

        public void Write(OperandTypes type, ushort number, double value)
        {
            Memory()[(type, number)] = value;
        }

        Dictionary<(OperandTypes, ushort), double> Memory()
        {
            if (memory == null)
                throw new InvalidOperationException("Not connected to the PLC");
            return memory;
        }
    }
}
