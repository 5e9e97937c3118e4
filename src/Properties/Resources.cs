using System.IO;

namespace MDLogger.Properties
{
    /// <summary>
    /// Resources embedded in the assembly.
    /// </summary>
    internal static class Resources
    {
        /// <summary>
        /// The report's workbook template, Resources/template.xlsx.
        /// </summary>
        internal static byte[] template
        {
            get
            {
                using (var stream = typeof(Resources).Assembly.GetManifestResourceStream("MDLogger.Resources.template.xlsx"))
                using (var bytes = new MemoryStream())
                {
                    stream.CopyTo(bytes);
                    return bytes.ToArray();
                }
            }
        }
    }
}
