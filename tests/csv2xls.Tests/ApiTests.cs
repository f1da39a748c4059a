/*
 * Drives csv2xlsAPI through the base class's Convert helper and checks the recorded run: how many
 * conversions started, the output paths, the progress percentages and the failure codes. A single
 * API object is reused for a second conversion. Conflict policies that would need a user's answer
 * are refused with code 10.
 */
using System.IO;
using System.Linq;
using Xunit;

namespace Csv2Xls.Tests
{
    public class ApiTests : TestBase
    {
        [Fact]
        public void ConvertsInTheBackgroundWithItsCallbacks()
        {
            string output = Out();
            var api = new Converters.csv2xlsAPI();
            // Two sources converted into one output folder give one .xls each, named after its
            // source and listed in input order.
            string[] parameters = { Csv("a.csv", "a,b", "1,2"), Csv("b.csv", "c,d", "3,4"), "-output=" + output };
            var run = Convert(api, parameters);
            Assert.Equal(1, run.Started);
            Assert.Equal(new[] { Path.Combine(output, "a.xls"), Path.Combine(output, "b.xls") }, run.Outputs);
            Assert.True(run.Outputs.All(File.Exists));
            Assert.Equal(100, run.Progress.Last());
            Assert.Contains(run.Progress, percent => percent > 0 && percent < 100);
            Assert.Empty(run.Failures);

            // the same API converts again once the first conversion has completed, only what it is given
            Csv("b.csv", "c,d", "5,6");
            // b.csv is rewritten to hold 5,6, so reading 5 from row 1 proves the second run
            // rewrote b.xls. The outputs list shows that a.csv was not converted again.
            run = Convert(api, new[] { parameters[1], "-output=" + output });
            Assert.Equal(1, run.Started);
            Assert.Equal(new[] { Path.Combine(output, "b.xls") }, run.Outputs);
            Assert.Equal(5.0, Read(Path.Combine(output, "b.xls")).GetSheet("b").GetRow(1).GetCell(0).NumericCellValue);
        }

        [Theory]
        [InlineData("-files=overwrite", false)]
        [InlineData("-files=ask", true)]
        [InlineData("-tables=ask", true)]
        public void RefusesWithCode10(string policy, bool withInput)
        {
            // Nothing starts and only failure 10 is reported in two cases: -files=overwrite with
            // no sources, or either ask policy even when a source is given.
            var run = withInput ? Convert(Csv("a.csv", "a"), "-output=" + Out(), policy) : Convert("-output=" + Out(), policy);
            Assert.Equal(0, run.Started);
            Assert.Equal(new[] { 10 }, run.Failures);
        }
    }
}
