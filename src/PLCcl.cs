using System;
using Unitronics.ComDriver;

namespace MDLogger
{
    /// <summary>
    /// The one connection to the unit's PLC. MainPage opens and closes it; MainPage and the Logger
    /// read and write its registers through it.
    /// </summary>
    public static class PLCcl
    {
        static readonly PlcConnection plc = new PlcConnection();

        /// <summary>
        /// Returns 1 when the connect fails, else 0.
        /// </summary>
        public static int Connect(string ip)
        {
            try
            {
                plc.Connect(ip);
                return 0;
            }
            catch
            {
                return 1;
            }
        }

        public static void Disconnect()
        {
            plc.Disconnect();
        }

        /// <summary>
        /// The register's value as text, or the error's message when the read fails.
        /// </summary>
        public static string PerformRead(ushort number, OperandTypes type)
        {
            try
            {
                return Convert.ToString(plc.Read(type, number));
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }

        /// <summary>
        /// Converts the text to the register's type and writes it. Returns an empty string when
        /// written, else the error's message; text that doesn't convert writes nothing.
        /// </summary>
        public static string PerformWrite(ushort number, OperandTypes type, string value)
        {
            try
            {
                double converted;
                if (type == OperandTypes.BitRegisterRead)
                    converted = Convert.ToInt32(value) != 0 ? 1 : 0;
                else if (type == OperandTypes.IntInputRegReadWrite)
                    converted = Convert.ToInt32(value);
                else
                    converted = Convert.ToDouble(value);
                plc.Write(type, number, converted);
                return string.Empty;
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }
    }
}
