using Unitronics.ComDriver;

namespace MDLogger
{
    /// <summary>
    /// One row of the Logger's register list; ReadOut holds its latest reading.
    /// </summary>
    public class Register
    {
        public bool IsCheck { get; set; }
        public string Name { get; set; }
        public ushort Number { get; set; }
        public OperandTypes Type { get; set; }
        public string ReadOut { get; set; }
    }
}
