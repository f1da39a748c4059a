/*
 * Runs the built csv2xls.exe under mono as a separate process in silent and batch modes. It checks
 * the exit code, the outputs, the log, and that no settings file was written. A second test parses
 * an @-file of parameters straight into the shared settings.
 */
using System;
using System.Diagnostics;
using System.IO;
using Options;
using Xunit;

namespace Csv2Xls.Tests
{
    public class CommandLineTests : TestBase
    {
        [Theory]
        [InlineData("-silent")]
        [InlineData("-batch")]
        public void ConvertsAndExitsWithoutSavingSettings(string mode)
        {
            Csv("a.csv", "name,qty", "apple,3");
            Csv("b.csv", "x,y", "1,2");
            Out();
            string home = Path.Combine(Dir, "home");
            // The relative names a.csv, out and log.txt resolve against the test folder, which is
            // set as the working directory.
            var start = new ProcessStartInfo("mono", "\"" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "csv2xls.exe") + "\" a.csv b.csv -output=out -log=log.txt " + mode)
            {
                UseShellExecute = false,
                WorkingDirectory = Dir,
            };
            // HOME points at an empty folder and XDG_CONFIG_HOME is removed, so any settings file
            // the process saves would land under home, where the last assertion checks it is
            // absent.
            start.EnvironmentVariables["HOME"] = home;
            start.EnvironmentVariables.Remove("XDG_CONFIG_HOME");
            using (Process process = Process.Start(start))
            {
                // The test waits two minutes at most, so a run that waits for input fails here
                // instead of hanging the test.
                Assert.True(process.WaitForExit(120000));
                Assert.Equal(0, process.ExitCode);
            }
            // Row 1 is the data line under the header, and cell 1 holds apple's quantity, stored
            // as the number 3.
            Assert.Equal(3.0, Read(Path.Combine(Dir, "out", "a.xls")).GetSheet("a").GetRow(1).GetCell(1).NumericCellValue);
            Assert.True(File.Exists(Path.Combine(Dir, "out", "b.xls")));
            Assert.Contains("Finished!", File.ReadAllText(Path.Combine(Dir, "log.txt")));
            Assert.False(File.Exists(Path.Combine(home, ".config", "mono-sgen", "settings.xml")));
        }

        [Fact]
        public void ReadsParametersFromAFile()
        {
            string csv = Csv("a.csv", "a");
            string doc = Csv("a.doc", "a");
            // The file holds a comment line, four options and two sources. Of the sources, only
            // the .csv one ends up in InputFiles.
            string ini = Csv("params.ini", "; comment", "-type=xlsx", "-fields=;", "-date=yyyy-mm-dd", "-files=unique", csv, doc);
            var settings = App.AppCore.AppSettings;
            settings.ParseArguments(new[] { "@" + ini });
            Assert.Equal(XLSTypes.Xlsx, settings.TypeOfFile);
            Assert.Equal(";", settings.DelimiterFields);
            Assert.Equal(DateType.YearMonthDayDash, settings.DateFormat);
            Assert.Equal(ConflictAction.uniqueType, settings.OverwriteFile);
            Assert.Equal(new[] { csv }, settings.InputFiles);
        }
    }
}
