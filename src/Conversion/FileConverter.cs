/*
 * Runs a conversion of one source file on a BackgroundWorker and turns the resulting events into
 * log text; the base virtual members only report or simulate work. ConvertAll lists the source's
 * tables and filters them by SelectedTables. For each table, or for the whole file when there are
 * none, ResolveOutputFile picks the output path and applies the overwrite, skip or unique-name
 * policy, which may block on ConflictResolved for an answer, and then ConvertTable or ConvertWhole
 * runs. Events leave only through ReportProgress as ProgressArgs, and the Log methods write them
 * to a text box and the log file. ResetState clears per-run paths and ReplacedFile and sets
 * Separator, so it belongs before each run.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using Progress;

namespace Conversion
{
    public class FileConverter
    {
        public Dictionary<string, Array> Tables;
        public string SourceFile;
        public Array SelectedTables;
        public string CurrentTable;
        public string SkippedFile;
        public int Progress;
        public int RecordCount;
        public string OutputFile;
        /// <summary>
        /// Output path that this run has already created or cleared, so a later table resolving to
        /// the same path does not delete it again.
        /// </summary>
        public string ReplacedFile;
        public bool IsPrepared;
        /// <summary>
        /// Whoever calls Set must first store the answer in FileConflictPolicy, because
        /// ResolveOutputFile re-reads that field as soon as WaitOne returns; as an AutoResetEvent,
        /// each Set releases one waiting call and then resets.
        /// </summary>
        public AutoResetEvent ConflictResolved;
        public Options.ConflictAction FileConflictPolicy;
        public Options.ConflictAction TableConflictPolicy;
        public DateTime StartTime;
        public string Separator;
        public string PendingInfo;
        public uint MaxRecords;
        public bool Cancelled;
        public List<int> RecordIds;
        public List<String> RecordFileNames;
        public string SiteUrl;
        /// <summary>
        /// Group separator of the current culture, captured once at construction; TryParseNumber
        /// strips it before parsing, so a later change of culture is not reflected.
        /// </summary>
        string groupSeparator;

        public FileConverter()
        {
            RecordIds = new List<int>();
            RecordFileNames = new List<String>();
            groupSeparator = System.Threading.Thread.CurrentThread.CurrentCulture.NumberFormat.NumberGroupSeparator;
            Tables = new Dictionary<string, Array>();
            ConflictResolved = new AutoResetEvent(false);
            MaxRecords = uint.MaxValue;
            ReplacedFile = null;
            PendingInfo = null;
            Cancelled = false;
            SiteUrl = "http://www.converters.example/";
        }

        /// <summary>
        /// Clears the per-run paths and counters, including ReplacedFile, marks the converter
        /// prepared and sets Separator; Cancelled, RecordIds and RecordFileNames keep their values.
        /// </summary>
        public void ResetState()
        {
            SourceFile = null;
            SelectedTables = null;
            CurrentTable = null;
            SkippedFile = null;
            Progress = 0;
            RecordCount = 0;
            OutputFile = null;
            ReplacedFile = null;
            PendingInfo = null;
            IsPrepared = true;

            // The setting holds either the keyword PIPE or TAB, which is mapped to its character,
            // or any other text, which becomes the field separator as is.
            if (App.AppCore.AppSettings.DelimiterFields == "PIPE")
                Separator = "|";
            else if (App.AppCore.AppSettings.DelimiterFields == "TAB")
            {
                Separator = "\t";
            }
            else
            {
                Separator = App.AppCore.AppSettings.DelimiterFields;
            }
        }

        /// <summary>
        /// Process.Start opens the URL with the system's default handler; the product code comes
        /// from App.AppCore.AppInfo, not from this class's GetProductCode.
        /// </summary>
        public void OpenOrderPage()
        {
            System.Diagnostics.Process.Start(SiteUrl + "order/" + App.AppCore.AppInfo.GetProductCode() + "/");
        }

        public void OpenProductPage()
        {
            System.Diagnostics.Process.Start(SiteUrl + App.AppCore.AppInfo.GetProductCode() + "/");
        }

        public void OpenHelpPage()
        {
            System.Diagnostics.Process.Start(SiteUrl + "winhelp/winhelp.php?product=" + App.AppCore.AppInfo.GetProductCode());
        }

        public void OpenSupportPage()
        {
            System.Diagnostics.Process.Start(SiteUrl + "support/");
        }

        /// <summary>
        /// Virtual defaults for version, product code and name, returned by any converter type that
        /// does not override them.
        /// </summary>
        public virtual string GetVersion()
        {
            return "3.0";
        }

        public virtual string GetProductCode()
        {
            return "logo";
        }

        public virtual string GetConverterName()
        {
            return "Converter";
        }

        /// <summary>
        /// The base returns an empty list, which makes ConvertAll treat the source as one unit and
        /// call ConvertWhole.
        /// </summary>
        public virtual List<string> ListSourceTables(string fileName, bool all)
        {
            return new List<string>();
        }

        /// <summary>
        /// Because of short-circuiting, OpenSource runs only when the file exists; either failure
        /// reports OpenFailed with percent 2 and returns false. BackgroundWorker.ReportProgress
        /// throws unless WorkerReportsProgress is set on the worker.
        /// </summary>
        public bool CheckSourceExists(BackgroundWorker worker)
        {
            if (File.Exists(SourceFile) && OpenSource(worker))
            {
                return true;
            }
            worker.ReportProgress(2, new ProgressArgs(ProgressKind.OpenFailed, 0, SourceFile, ""));
            return false;
        }

        /// <summary>
        /// Returns false only when ResolveOutputFile yields -1, that is when a conflict is still
        /// unanswered; skipped outputs and conversions that return false still end with true.
        /// </summary>
        public bool ConvertAll(BackgroundWorker worker)
        {
            List<string> tables = ListSourceTables(SourceFile, true);
            // With tables, each one gets its own path resolution and ConvertTable call; -1 closes
            // the source and stops the whole loop, while 0 reports Skipped and moves on to the
            // next table.
            if (tables.Count() > 0)
            {
                foreach (string table in tables)
                {
                    // A null or empty SelectedTables means every listed table is converted;
                    // otherwise a table is kept only on a case-insensitive name match, so the
                    // selection ORDERS keeps the table Orders.
                    if ((SelectedTables != null) && (SelectedTables.Length > 0))
                    {
                        bool selected = false;
                        foreach (string selectedTable in SelectedTables)
                        {
                            if (selectedTable.ToLower() == table.ToLower())
                            {
                                selected = true;
                                break;
                            }
                        }
                        if (!selected)
                        {
                            continue;
                        }
                    }
                    CurrentTable = table;
                    int result = ResolveOutputFile(SourceFile, CurrentTable, worker);
                    if (result == -1)
                    {
                        CloseSource();
                        return false;
                    }
                    if (result == 0)
                    {
                        worker.ReportProgress(0, new ProgressArgs(ProgressKind.Skipped, 0, SkippedFile, ""));
                    }
                    else
                    {
                        worker.ReportProgress(0, new ProgressArgs(ProgressKind.StartConverting, 0, SourceFile, OutputFile));
                        // StartTime is taken after the conflict has been resolved, so the elapsed
                        // time in LogSummary leaves out any wait for an answer.
                        StartTime = DateTime.Now;
                        if (ConvertTable(worker))
                        {
                            worker.ReportProgress(0, new ProgressArgs(ProgressKind.Summary, 0, OutputFile, ""));
                        }
                    }
                }
            }
            else
            {
                // The whole-file path names one output file after the source and uses the same -1,
                // 0 and 1 handling as the table loop.
                int fileResult = ResolveOutputFile(SourceFile, null, worker);
                if (fileResult == -1)
                {
                    return false;
                }
                if (fileResult == 0)
                {
                    worker.ReportProgress(0, new ProgressArgs(ProgressKind.Skipped, 0, SkippedFile, ""));
                    return true;
                }
                worker.ReportProgress(0, new ProgressArgs(ProgressKind.StartConverting, 0, SourceFile, OutputFile));
                StartTime = DateTime.Now;
                if (ConvertWhole(worker))
                {
                    worker.ReportProgress(0, new ProgressArgs(ProgressKind.Summary, 0, OutputFile, ""));
                }
            }
            return true;
        }

        /// <summary>
        /// Adds or raises a numeric suffix before the extension until the name is free. For
        /// example, out.csv becomes out.1.csv; if that exists, the suffix 1 is parsed and gives
        /// out.2.csv. A non-numeric inner suffix parses as 0, so report.final.csv becomes
        /// report.1.csv.
        /// </summary>
        string MakeUniqueFileName(string fileName)
        {
            do
            {
                string extension = Path.GetExtension(fileName);
                if (extension.StartsWith("."))
                {
                    extension = extension.Substring(1);
                }
                string name = Path.GetFileNameWithoutExtension(fileName);
                string number = Path.GetExtension(name);
                if (number.StartsWith("."))
                {
                    number = number.Substring(1);
                }
                if (number.Length > 0)
                {
                    name = Path.GetFileNameWithoutExtension(name);
                }
                int counter = 0;
                int.TryParse(number, out counter);
                counter++;
                number = counter.ToString();
                fileName = Path.Combine(Path.GetDirectoryName(fileName), name + "." + number + "." + extension);
            }
            while (File.Exists(fileName));
            return fileName;
        }

        /// <summary>
        /// Sets OutputFile for a table, or for the whole source when table is null or empty, and
        /// applies the file conflict policy. Returns 1 to convert, 0 to skip with SkippedFile set,
        /// and -1 to cancel with Cancelled set.
        /// </summary>
        int ResolveOutputFile(string sourceFile, string table, BackgroundWorker worker)
        {
            string outputPath = App.AppCore.AppSettings.OutputFile;
            bool isDirectory = false;
            if (Directory.Exists(outputPath))
            {
                isDirectory = true;
            }
            // With SeparateFiles, each table gets table.ext in the configured directory, or next
            // to the configured file. Without it, a directory still gets table.ext inside, but a
            // file path is used unchanged, so every table resolves to that one file. For example,
            // the setting out\all.csv with table Orders and extension csv gives out\Orders.csv
            // only under SeparateFiles.
            if ((table != null) && (table.Length > 0))
            {
                string tableFile = table + "." + App.AppCore.AppSettings.OutputExtension;
                if (App.AppCore.AppSettings.SeparateFiles)
                {
                    if (!isDirectory)
                    {
                        outputPath = Path.GetDirectoryName(outputPath);
                    }
                    outputPath = Path.Combine(outputPath, tableFile);
                }
                else if (isDirectory)
                {
                    outputPath = Path.Combine(outputPath, tableFile);
                }
            }
            else
            {
                // ChangeExtension replaces the source's own extension, so data.dbf with the
                // extension csv gives data.csv.
                string outputName = Path.ChangeExtension(Path.GetFileName(sourceFile), App.AppCore.AppSettings.OutputExtension);
                if (App.AppCore.AppSettings.SeparateFiles)
                {
                    if (!isDirectory)
                    {
                        outputPath = Path.GetDirectoryName(outputPath);
                    }
                    outputPath = Path.Combine(outputPath, outputName);
                }
                else if (isDirectory)
                {
                    outputPath = Path.Combine(outputPath, outputName);
                }
            }
            // MapOutputPath lets a derived type rewrite the path before the existence check runs.
            OutputFile = MapOutputPath(outputPath);
            if (File.Exists(OutputFile))
            {
                // The policy is read from settings again on every conflict, so an earlier ask
                // answer does not carry over to the next file.
                FileConflictPolicy = App.AppCore.AppSettings.OverwriteFile;
                if (FileConflictPolicy == Options.ConflictAction.askType)
                {
                    // Blocks this worker thread until ConflictResolved is set; the switch below
                    // then acts on whatever FileConflictPolicy holds at that moment.
                    worker.ReportProgress(0, new ProgressArgs(ProgressKind.AskFileConflict, 0, SourceFile, OutputFile));
                    ConflictResolved.WaitOne();
                }
                switch (FileConflictPolicy)
                {
                    case Options.ConflictAction.useType:
                        {
                            break;
                        }
                    case Options.ConflictAction.skipType:
                        {
                            SkippedFile = OutputFile;
                            return 0;
                        }
                    case Options.ConflictAction.uniqueType:
                        {
                            OutputFile = MakeUniqueFileName(OutputFile);
                            break;
                        }
                    // A policy that is still askType after the wait means no choice was made, so
                    // the run is cancelled.
                    case Options.ConflictAction.askType:
                        {
                            Cancelled = true;
                            return -1;
                        }
                    // Any other policy deletes the existing file, unless it is the file this run
                    // already replaced; this keeps the output of earlier tables that share one
                    // file.
                    default:
                        {
                            if ((ReplacedFile != null) && (ReplacedFile == OutputFile))
                            {
                                break;
                            }
                            try
                            {
                                // ReplacedFile is set before the delete, so the path counts as
                                // replaced for later tables even when the delete fails. A failed
                                // delete is reported as RemoveFailed, but the method still returns
                                // 1.
                                ReplacedFile = OutputFile;
                                File.Delete(OutputFile);
                                break;
                            }
                            catch (Exception)
                            {
                                worker.ReportProgress(0, new ProgressArgs(ProgressKind.RemoveFailed, 0, OutputFile, ""));
                                break;
                            }
                        }
                }
            }
            else
            {
                // A file that did not exist also counts as replaced, so later tables that resolve
                // to it after it has been written do not delete it.
                ReplacedFile = OutputFile;
            }
            return 1;
        }

        public virtual string MapOutputPath(string path)
        {
            return path;
        }

        /// <summary>
        /// The base versions show a message box and report success; ConvertAll calls CloseSource
        /// only when it cancels inside the table loop.
        /// </summary>
        public virtual bool OpenSource(BackgroundWorker worker)
        {
            System.Windows.Forms.MessageBox.Show("Error in openSourceFile");
            return true;
        }

        public virtual bool CloseSource()
        {
            System.Windows.Forms.MessageBox.Show("Error in closeSourceFile");
            return true;
        }

        /// <summary>
        /// The base version only simulates progress: 100 steps about 10 ms apart, stopping early
        /// once Cancelled turns true. It reports OutputFile only when not cancelled and returns
        /// true either way, so ConvertAll still reports Summary.
        /// </summary>
        public virtual bool ConvertWhole(BackgroundWorker worker)
        {
            Progress = 100;
            worker.ReportProgress(0, new ProgressArgs(ProgressKind.ProgressReset, 100, "", ""));
            for (int step = 1; step <= 100; step++)
            {
                worker.ReportProgress(step, new ProgressArgs(ProgressKind.ProgressStep, step, "", ""));
                Thread.Sleep(10);
                if (Cancelled)
                {
                    break;
                }
            }
            if (!Cancelled)
            {
                worker.ReportProgress(0, new ProgressArgs(ProgressKind.OutputFile, 100, OutputFile, ""));
            }
            return true;
        }

        /// <summary>
        /// The base version converts nothing and only reports TableSummary for the current output
        /// file.
        /// </summary>
        public virtual bool ConvertTable(BackgroundWorker worker)
        {
            worker.ReportProgress(0, new ProgressArgs(ProgressKind.TableSummary, 100, OutputFile, ""));
            return true;
        }

        /// <summary>
        /// Opens the log in append mode for each message and swallows any write error, so a missing
        /// or locked log file never interrupts a conversion; a null LogFile turns logging off.
        /// </summary>
        public void AppendToLog(String message)
        {
            if (App.AppCore.AppSettings.LogFile != null)
            {
                try
                {
                    using (System.IO.StreamWriter writer = new System.IO.StreamWriter(App.AppCore.AppSettings.LogFile, true))
                    {
                        writer.WriteLine(message);
                    }
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Each Log method writes to textBox and to the log file, so it must run on the thread that
        /// owns textBox, not on the worker. Every message starts on a new line, and Skipped,
        /// Cancelled and Finished also end with one.
        /// </summary>
        public void LogSkipped(TextBox textBox, string fileName)
        {
            string message = string.Format("Skipped: {0}", fileName);
            textBox.AppendText(Environment.NewLine);
            textBox.AppendText(message);
            textBox.AppendText(Environment.NewLine);
            AppendToLog(message);
        }

        public void LogRemoveFailed(TextBox textBox, string fileName)
        {
            string message = string.Format("Cannot remove output file: {0}", fileName);
            textBox.AppendText(Environment.NewLine);
            textBox.AppendText(message);
            AppendToLog(message);
        }

        public void LogCreateFailed(TextBox textBox, string fileName)
        {
            string message = string.Format("Cannot create output file: {0}", fileName);
            textBox.AppendText(Environment.NewLine);
            textBox.AppendText(message);
            AppendToLog(message);
        }

        public void LogMessage(TextBox textBox, string text)
        {
            string message = string.Format("{0}", text);
            textBox.AppendText(Environment.NewLine);
            textBox.AppendText(message);
            AppendToLog(message);
        }

        public void LogLoading(TextBox textBox, string fileName)
        {
            string message = string.Format("Loading the file: {0}", fileName);
            textBox.AppendText(Environment.NewLine);
            textBox.AppendText(message);
            AppendToLog(message);
        }

        public void LogOpenFailed(TextBox textBox, string fileName)
        {
            string message = string.Format("Cannot open: {0}", fileName);
            textBox.AppendText(Environment.NewLine);
            textBox.AppendText(message);
            AppendToLog(message);
        }

        public void LogOpenOrCreateFailed(TextBox textBox, string fileName)
        {
            string message = string.Format("Cannot open or create: {0}", fileName);
            textBox.AppendText(Environment.NewLine);
            textBox.AppendText(message);
            AppendToLog(message);
        }

        public void LogSaveFailed(TextBox textBox, string fileName)
        {
            string message = string.Format("Cannot save: {0}", fileName);
            textBox.AppendText(Environment.NewLine);
            textBox.AppendText(message);
            AppendToLog(message);
        }

        public void LogStartConverting(TextBox textBox, string sourceFile, string outputFile)
        {
            string message = string.Format("Start converting: {0} -> {1}", sourceFile, outputFile);
            textBox.AppendText(Environment.NewLine);
            textBox.AppendText(message);
            AppendToLog(message);
        }

        public void LogTable(TextBox textBox, string table)
        {
            string message = string.Format("  Table: {0}", table);
            textBox.AppendText(Environment.NewLine);
            textBox.AppendText(message);
            AppendToLog(message);
        }

        public void LogEmptyStart(TextBox textBox)
        {
        }

        public void LogSkippedTable(TextBox textBox, string table)
        {
            string message = string.Format("  Skipped: {0}", table);
            textBox.AppendText(Environment.NewLine);
            textBox.AppendText(message);
            AppendToLog(message);
        }

        public void LogEmptyEnd(TextBox textBox)
        {
        }

        public void LogEmptyFinish(TextBox textBox)
        {
        }

        /// <summary>
        /// The size is 0 when the output file is missing. Hours come from TotalHours, so 26 hours,
        /// 4 minutes and 5 seconds prints as 26:04:05 instead of wrapping at a day.
        /// </summary>
        public void LogSummary(TextBox textBox, string fileName)
        {
            FileInfo info = new FileInfo(fileName);
            long size = info.Exists ? info.Length : 0;
            string summary = string.Format("Done, {0} records, size of the output file: {1} bytes", RecordCount, size);
            textBox.AppendText(Environment.NewLine);
            textBox.AppendText(summary);
            AppendToLog(summary);
            textBox.AppendText(Environment.NewLine);
            TimeSpan elapsed = DateTime.Now - StartTime;
            string time = string.Format("Time: {0:00}:{1:00}:{2:00}", (int)elapsed.TotalHours, elapsed.Minutes, elapsed.Seconds);
            textBox.AppendText(time);
            textBox.AppendText(Environment.NewLine);
            AppendToLog(time);
        }

        public void LogCancelled(TextBox textBox)
        {
            string message = "Cancelled!";
            textBox.AppendText(Environment.NewLine);
            textBox.AppendText(message);
            textBox.AppendText(Environment.NewLine);
            AppendToLog(message);
        }

        public void LogFinished(TextBox textBox)
        {
            string message = "Finished!";
            textBox.AppendText(Environment.NewLine);
            textBox.AppendText(message);
            textBox.AppendText(Environment.NewLine);
            AppendToLog(message);
        }

        /// <summary>
        /// FindItemWithText matches any item whose text begins with the given text, so Order is not
        /// added when Orders already exists; a new item uses the text as both key and label.
        /// </summary>
        public void AddListItemIfMissing(ListView listView, string text)
        {
            ListViewItem item = listView.FindItemWithText(text);
            if (item == null)
            {
                listView.Items.Add(text, text);
            }
        }

        /// <summary>
        /// The first switch picks the separator; a format not listed there gets no separator and an
        /// 8-character date.
        /// </summary>
        public string FormatDateTime(int year, int month, int day, int hour, int minute, int second)
        {
            string result = "";
            string dateSeparator = "";
            int dateLength = 10;
            switch (App.AppCore.AppSettings.DateFormat)
            {
                case Options.DateType.DayMonthYearDot:
                case Options.DateType.MonthDayYearDot:
                case Options.DateType.YearMonthDayDot:
                    {
                        dateSeparator = ".";
                        break;
                    }
                case Options.DateType.DayMonthYearDash:
                case Options.DateType.MonthDayYearDash:
                case Options.DateType.YearMonthDayDash:
                    {
                        dateSeparator = "-";
                        break;
                    }
                case Options.DateType.DayMonthYearSlash:
                case Options.DateType.MonthDayYearSlash:
                case Options.DateType.YearMonthDaySlash:
                    {
                        dateSeparator = "/";
                        break;
                    }
                default:
                    {
                        dateLength = 8;
                        break;
                    }
            }
            // YearMonthDayDot, YearMonthDayDash and any unlisted format fall through to the
            // year-first default. For year 1234, month 5 and day 6 this gives 1234.05.06 with Dot,
            // or 12340506 with no separator.
            switch (App.AppCore.AppSettings.DateFormat)
            {
                case Options.DateType.DayMonthYearDot:
                case Options.DateType.DayMonthYearDash:
                case Options.DateType.DayMonthYearSlash:
                    {
                        result = string.Format("{0:00}{1}{2:00}{3}{4:0000} {5:00}:{6:00}:{7:00}", day, dateSeparator, month, dateSeparator, year, hour, minute, second);
                        break;
                    }
                case Options.DateType.MonthDayYearDot:
                case Options.DateType.MonthDayYearDash:
                case Options.DateType.MonthDayYearSlash:
                    {
                        result = string.Format("{0:00}{1}{2:00}{3}{4:0000} {5:00}:{6:00}:{7:00}", month, dateSeparator, day, dateSeparator, year, hour, minute, second);
                        break;
                    }
                case Options.DateType.YearMonthDaySlash:
                default:
                    {
                        result = string.Format("{0:0000}{1}{2:00}{3}{4:00} {5:00}:{6:00}:{7:00}", year, dateSeparator, month, dateSeparator, day, hour, minute, second);
                        break;
                    }
            }
            // A time of all zeros is dropped by cutting the text to the date length, so 06.05.1234
            // 00:00:00 becomes 06.05.1234, and the separator-less form keeps its first 8
            // characters.
            if ((hour + minute + second) == 0)
            {
                result = result.Substring(0, dateLength);
            }
            return result;
        }

        /// <summary>
        /// Reads key from the IniFile setting, opened with the source file's name, or else from
        /// ColumnsPath, opened with the full SourceFile path. Returns 0 when neither file exists or
        /// the file has no entries, and -1 for an empty value. Otherwise it counts what it found:
        /// Customers;x sets name and extra and returns 3, Customers returns 2, and = leaves name
        /// null and returns 2.
        /// </summary>
        public int TryGetTableInfo(string key, out string name, out string extra)
        {
            name = null;
            extra = null;
            int found = 0;
            IniFiles.IniFile ini = null;
            if (File.Exists(App.AppCore.AppSettings.IniFile))
            {
                ini = new IniFiles.IniFile(App.AppCore.AppSettings.IniFile, Path.GetFileName(SourceFile));
            }
            else if (File.Exists(App.AppCore.AppSettings.ColumnsPath))
            {
                ini = new IniFiles.IniFile(App.AppCore.AppSettings.ColumnsPath, SourceFile);
            }
            if (ini == null)
            {
                return found;
            }
            if (!ini.HasEntries())
            {
                return found;
            }
            string value = ini.ReadValue(key);
            if (value == "")
            {
                return -1;
            }
            string[] parts = value.Split(new char[] { ';' });
            found++;
            if (parts != null)
            {
                if (parts.Length > 0)
                {
                    string first = parts[0];
                    if (first != "=")
                    {
                        name = first;
                    }
                    found++;
                }
                if (parts.Length > 1)
                {
                    extra = parts[1];
                    found++;
                }
            }
            return found;
        }

        /// <summary>
        /// Maps a file name through TryGetTableInfo. A result of -1 returns null and records
        /// nothing; a non-empty name replaces fileName; anything else keeps it. Both lists are
        /// appended together, so their indexes stay paired.
        /// </summary>
        public string RegisterRecord(int id, string fileName)
        {
            string result = fileName;
            string name = null;
            string extra = null;
            int found = TryGetTableInfo(result, out name, out extra);
            if (found == -1)
            {
                return null;
            }
            if ((found > 0) && (name != null) && (name.Length > 0))
            {
                result = name;
            }
            RecordIds.Add(id);
            RecordFileNames.Add(result);
            return result;
        }

        /// <summary>
        /// Strips the current group separator, then tries the current culture, then en-US, then the
        /// invariant culture, and takes the first that succeeds. With a comma as group separator,
        /// 1,234.5 becomes 1234.5. Null or blank text returns false with value 0, and a final
        /// failure leaves value at 0.
        /// </summary>
        public bool TryParseNumber(string text, out double value)
        {
            bool parsed = true;
            value = 0.0;
            if (text == null)
            {
                return false;
            }
            string trimmed = text.Trim();
            if (trimmed.Length == 0)
            {
                return false;
            }
            trimmed = trimmed.Replace(groupSeparator, "");
            if (!double.TryParse(trimmed, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.CurrentCulture, out value))
            {
                if (!double.TryParse(trimmed, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.GetCultureInfo("en-US"), out value))
                {
                    if (!double.TryParse(trimmed, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out value))
                    {
                        parsed = false;
                    }
                }
            }
            return parsed;
        }

        /// <summary>
        /// Deletes the named section from the columns file; a null section or a missing file does
        /// nothing.
        /// </summary>
        public void ClearColumnSelection(String section)
        {
            if (section == null)
            {
                return;
            }
            if (!File.Exists(App.AppCore.AppSettings.ColumnsPath))
            {
                return;
            }
            IniFiles.IniFile ini = new IniFiles.IniFile(App.AppCore.AppSettings.ColumnsPath, null);
            ini.DeleteSection(section);
        }

        /// <summary>
        /// The base returns null rather than an empty list.
        /// </summary>
        public virtual List<Dbf.DbfField> GetMappings(string fileName, string table)
        {
            return null;
        }
    }
}
