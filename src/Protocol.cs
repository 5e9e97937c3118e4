namespace MDLogger
{
    /// <summary>
    /// One row of the Logger's log: when it was read and the value of every register, in list order.
    /// </summary>
    public class Protocol
    {
        public string DateMeauserment { get; set; }
        public string TimeMeauserment { get; set; }
        public string[] Values { get; set; }
    }
}
