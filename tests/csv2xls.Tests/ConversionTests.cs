/*
 * Converts small sources through the base class's helpers and reads the outputs back with NPOI. It
 * checks cell types and values, header handling, column options, splitting into sheets, several
 * sources in one workbook, the file and sheet conflict policies, and how open, write and save
 * failures are reported. Fresh is called between runs that reuse an output.
 */
using System;
using System.IO;
using System.Linq;
using NPOI.SS.UserModel;
using Xunit;

namespace Csv2Xls.Tests
{
    public class ConversionTests : TestBase
    {
        private string Sample()
        {
            // The header contains a number-like 2023. Row 1 has a quoted field with doubled quotes
            // and a ';' inside. Row 2 has a quoted name that contains the delimiter, plus the
            // impossible date 2024-13-45.
            return Csv("a.csv", "name;2023;date;note", "apple;3;2024-01-15;\"say \"\"hi\"\";ok\"", "\"pear;green\";4.5;2024-02-01;2024-13-45");
        }

        [Theory]
        [InlineData("xls")]
        [InlineData("xlsx")]
        public void NumbersDatesQuotedFieldsAndHeaderLine(string type)
        {
            var run = Convert(Sample(), "-output=" + Out(), "-fields=;", "-date=yyyy-mm-dd", "-type=" + type);
            string output = Path.Combine(Dir, "out", "a." + type);
            Assert.Equal(new[] { output }, run.Outputs);
            ISheet sheet = Read(output).GetSheet("a");
            // Header cells stay text even when they look like numbers, so 2023 is read back as a
            // string.
            Assert.Equal("2023", sheet.GetRow(0).GetCell(1).StringCellValue);
            Assert.Equal(3.0, sheet.GetRow(1).GetCell(1).NumericCellValue);
            ICell date = sheet.GetRow(1).GetCell(2);
            // 2024-01-15 matches -date=yyyy-mm-dd, so it is stored as a date-formatted number.
            // 2024-13-45, with month 13, is checked below and stays text.
            Assert.True(DateUtil.IsCellDateFormatted(date));
            Assert.Equal(new DateTime(2024, 1, 15), date.DateCellValue);
            Assert.Equal("pear;green", sheet.GetRow(2).GetCell(0).StringCellValue);
            Assert.Equal(4.5, sheet.GetRow(2).GetCell(1).NumericCellValue);
            // The doubled quotes collapse to one, and the ';' inside the quotes does not split the
            // field.
            Assert.Equal("say \"hi\";ok", sheet.GetRow(1).GetCell(3).StringCellValue);
            Assert.Equal("2024-13-45", sheet.GetRow(2).GetCell(3).StringCellValue);
        }

        [Fact]
        public void AllFieldsAsText()
        {
            // -allchar=1 writes every field as text, so 3 and the date come back as strings. With
            // no -type given, the output is a.xls.
            Convert(Sample(), "-output=" + Out(), "-fields=;", "-date=yyyy-mm-dd", "-allchar=1");
            ISheet sheet = Read(Path.Combine(Dir, "out", "a.xls")).GetSheetAt(0);
            Assert.Equal("3", sheet.GetRow(1).GetCell(1).StringCellValue);
            Assert.Equal("2024-01-15", sheet.GetRow(1).GetCell(2).StringCellValue);
        }

        [Fact]
        public void ColumnTypesWidthsSkippedLinesAndSheetName()
        {
            // Together, -fieldnames=0 and -startrow=1 leave only the sample's two data rows,
            // starting with apple. -coltypes=2=C keeps 3 as text, -colwidth=30 is stored as 30*256
            // width units, and -sheet names the sheet.
            Convert(Sample(), "-output=" + Out(), "-fields=;", "-fieldnames=0", "-startrow=1", "-coltypes=2=C", "-colwidth=30", "-sheet=Data");
            ISheet sheet = Read(Path.Combine(Dir, "out", "a.xls")).GetSheet("Data");
            Assert.Equal(2, sheet.PhysicalNumberOfRows);
            Assert.Equal("apple", sheet.GetRow(0).GetCell(0).StringCellValue);
            Assert.Equal("3", sheet.GetRow(0).GetCell(1).StringCellValue);
            Assert.Equal(30 * 256, sheet.GetColumnWidth(0));
        }

        [Fact]
        public void AnEmptySourceGivesAnEmptySheet()
        {
            // A source given no lines still yields a workbook whose one sheet is named after the
            // file.
            Convert(Csv("e.csv"), "-output=" + Out(), "-type=xlsx");
            Assert.Equal("e", Read(Path.Combine(Dir, "out", "e.xlsx")).GetSheetName(0));
        }

        [Fact]
        public void RowsPastTheLimitGoOnIntoTheNextSheet()
        {
            // There are 65,540 lines holding 0 to 65,539. The first sheet takes 65,535 rows, so
            // sheet big1 holds the last 5 lines, starting with 65535.
            Csv("big.csv", Enumerable.Range(0, 65540).Select(i => i.ToString()).ToArray());
            Convert(Path.Combine(Dir, "big.csv"), "-output=" + Out());
            IWorkbook book = Read(Path.Combine(Dir, "out", "big.xls"));
            Assert.Equal(65535, book.GetSheet("big").PhysicalNumberOfRows);
            Assert.Equal(5, book.GetSheet("big1").PhysicalNumberOfRows);
            Assert.Equal(65535.0, book.GetSheet("big1").GetRow(0).GetCell(0).NumericCellValue);
        }

        [Fact]
        public void SeveralSourcesIntoOneFileBecomeSheets()
        {
            string output = Path.Combine(Out(), "all.xls");
            // -separate=0 with a file path as the output puts both sources into that one workbook,
            // one sheet each, in input order.
            var run = Convert(Sample(), Csv("b.csv", "x,y", "1,2"), "-output=" + output, "-separate=0");
            Assert.Equal(new[] { output }, run.Outputs);
            IWorkbook book = Read(output);
            Assert.Equal(new[] { "a", "b" }, Enumerable.Range(0, book.NumberOfSheets).Select(book.GetSheetName));
        }

        [Theory]
        [InlineData("overwrite", "a.xls", "a")]
        [InlineData("use", "a.xls", "b,a")]
        [InlineData("skip", "a.xls", "b")]
        [InlineData("unique", "a.1.xls", "a")]
        public void ExistingOutputFile(string policy, string written, string sheets)
        {
            // The first run leaves a.xls holding only sheet b. Under each -files policy, the
            // second run gives these results: overwrite replaces the file with sheet a, use adds a
            // after b, skip leaves it as it was, and unique writes a.1.xls instead.
            Convert(Csv("b.csv", "x,y", "1,2"), "-output=" + Path.Combine(Out(), "a.xls"), "-separate=0");
            Fresh();
            Convert(Sample(), "-output=" + Out(), "-fields=;", "-files=" + policy);
            IWorkbook book = Read(Path.Combine(Dir, "out", written));
            Assert.Equal(sheets, string.Join(",", Enumerable.Range(0, book.NumberOfSheets).Select(book.GetSheetName)));
        }

        [Theory]
        [InlineData("overwrite", "a", 3)]
        [InlineData("use", "a", 6)]
        [InlineData("skip", "a", 3)]
        [InlineData("unique", "a,a.1", 3)]
        public void ExistingSheet(string policy, string sheets, int rows)
        {
            string output = Path.Combine(Out(), "a.xls");
            Convert(Sample(), "-output=" + output, "-fields=;");
            Fresh();
            // -files=use opens the existing a.xls, so -tables decides what happens to sheet a.
            // Overwrite and skip leave 3 rows, use appends another 3 for 6 rows, and unique adds
            // sheet a.1.
            Convert(Sample(), "-output=" + output, "-fields=;", "-files=use", "-tables=" + policy);
            IWorkbook book = Read(output);
            Assert.Equal(sheets, string.Join(",", Enumerable.Range(0, book.NumberOfSheets).Select(book.GetSheetName)));
            Assert.Equal(rows, book.GetSheetAt(book.NumberOfSheets - 1).PhysicalNumberOfRows);
        }

        [Fact]
        public void MissingSourceIsLoggedAndReported()
        {
            string log = Path.Combine(Dir, "log.txt");
            var run = Convert("missing.csv", "-output=" + Out(), "-log=" + log);
            // A source that cannot be opened is reported with code 30 and logged by name.
            Assert.Contains(30, run.Failures);
            Assert.Contains("Cannot open: missing.csv", File.ReadAllText(log));
        }

        [Fact]
        public void WriteAndSaveFailuresAreLoggedAsFailures()
        {
            string log = Path.Combine(Dir, "log.txt");
            // A 300-field line runs past the column indexes an .xls sheet allows, and the
            // library's message for index 256 is logged.
            Convert(Csv("w.csv", string.Join(";", Enumerable.Repeat("x", 300))), "-output=" + Out(), "-fields=;", "-type=xls", "-log=" + log);
            Assert.Contains("1 __ Invalid column index (256)", File.ReadAllText(log));
            // a folder where the output file goes: the save fails
            Directory.CreateDirectory(Path.Combine(Dir, "out", "a.xls"));
            // A folder in the place of a.xls makes the save fail with code 60. The log after
            // Cancelled! must then report no output size in bytes.
            var run = Convert(Sample(), "-output=" + Out(), "-fields=;", "-type=xls", "-log=" + log);
            Assert.Contains(60, run.Failures);
            Assert.DoesNotContain("bytes", File.ReadAllText(log).Split(new[] { "Cancelled!" }, StringSplitOptions.None)[1]);
        }
    }
}
