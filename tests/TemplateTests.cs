using System.IO;
using OfficeOpenXml;
using Xunit;

namespace MDLogger.Tests
{
    public class TemplateTests
    {
        [Fact]
        public void EmbeddedTemplateOpensWithRegisterLabels()
        {
            using (var package = new ExcelPackage(new MemoryStream(Properties.Resources.template)))
            {
                // On net48, where Logger runs, EPPlus counts worksheets from 1; here it must be told.
                package.Compatibility.IsWorksheets1Based = true;
                Assert.Equal("MB330", package.Workbook.Worksheets[1].Cells["A17"].Value);
            }
        }
    }
}
