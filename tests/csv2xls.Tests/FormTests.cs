/*
 * Builds the application's forms in process, sets their controls by name, and drives them with
 * clicks and message pumping. It checks what reaches the shared settings, the logs and the output
 * files. AppCore.AppSettings is loaded with ParseArguments before a form is created, and Fresh is
 * called before anything saved is read again. The tests cover the wizard's conversion, the
 * conflict dialogs, the kept file list, the built-in preview, the registration dialog, the
 * expert-mode ini round trip and the help button.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using App.Forms;
using App.Forms.Editor;
using App.Registration;
using App;
using CsvToXls;
using NPOI.SS.UserModel;
using Options;
using Xunit;

namespace Csv2Xls.Tests
{
    public class FormTests : TestBase
    {
        /// <summary>
        /// Searches all descendants and requires exactly one control with the name, so a renamed or
        /// duplicated control fails the test here.
        /// </summary>
        private static T Find<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true).Single();
        }

        private static string Convert(CsvToXlsForm form)
        {
            // The form must report that it is ready. The helper then pumps messages until the log
            // shows Finished! or Cancelled!, and returns the whole log.
            Assert.True(form.IsReadyToConvert());
            var log = Find<TextBox>(form, "logWindow");
            Pump(() => log.Text.Contains("Finished!") || log.Text.Contains("Cancelled!"));
            return log.Text;
        }

        [Fact]
        public void WizardConvertsWhatTheOptionsTabSays()
        {
            string a = Csv("a.csv", "name;qty;date", "apple;3;2024-01-15");
            // The settings are parsed before the form is built, so its options tab must already
            // show ';', Xlsx and the dash date format.
            AppCore.AppSettings.ParseArguments(new[] { a, "missing.csv", "-fields=;", "-type=xlsx", "-date=yyyy-mm-dd", "-output=" + Out() });
            var form = new CsvToXlsForm();
            form.Show();
            Assert.Equal(";", Find<ComboBox>(form.OptionsTab, "delimiterFields").Text);
            Assert.Equal(XLSTypes.Xlsx, Find<ComboBox>(form.OptionsTab, "typeOfFile").SelectedIndex);
            Assert.Equal(DateType.YearMonthDayDash, Find<ComboBox>(form.OptionsTab, "dateFormat").SelectedIndex);

            // Changes made on the tab afterwards must reach the conversion: .xls output, start row
            // 1, no header line and sheet Fruit. Xls must also be written back into the shared
            // settings.
            Find<ComboBox>(form.OptionsTab, "typeOfFile").SelectedIndex = XLSTypes.Xls;
            Find<NumericUpDown>(form.OptionsTab, "startRow").Value = 1;
            Find<CheckBox>(form.OptionsTab, "firstLine").Checked = false;
            Find<TextBox>(form.OptionsTab, "singleSheet").Text = "Fruit";
            string log = Convert(form);

            string output = Path.Combine(Dir, "out", "a.xls");
            // The missing.csv failure does not stop a.csv, and the byte size logged for it must
            // match the file on disk.
            Assert.Contains("Start converting: " + a + " -> " + output, log);
            Assert.Contains("Loading the file: " + a, log);
            Assert.Contains("Done, 1 records, size of the output file: " + new FileInfo(output).Length + " bytes", log);
            Assert.Contains("Cannot open: missing.csv", log);
            Assert.Equal(output, Find<ListView>(form, "outputFiles").Items.Cast<ListViewItem>().Single().Text);
            Assert.Equal(XLSTypes.Xls, AppCore.AppSettings.TypeOfFile);
            // With start row 1 and no header line, apple lands in row 0.
            IRow row = Read(output).GetSheet("Fruit").GetRow(0);
            Assert.Equal("apple", row.GetCell(0).StringCellValue);
            Assert.Equal(3.0, row.GetCell(1).NumericCellValue);
        }

        [Theory]
        [InlineData(false, "Output file already exists!", "a.1.xls")]
        [InlineData(true, "Output table already exists!", "a.xls")]
        public void AskShowsTheConflictDialog(bool table, string question, string written)
        {
            string a = Csv("a.csv", "x,y", "1,2");
            AppCore.AppSettings.ParseArguments(new[] { a, "-output=" + Out() });
            var form = new CsvToXlsForm();
            form.Show();
            // The first run writes a.xls, so after Fresh the second run finds it under an ask
            // policy.
            Convert(form);
            form.Dispose();
            Fresh();
            AppCore.AppSettings.ParseArguments(new[] { a, "-output=" + Out(), table ? "-files=use" : "-files=ask", table ? "-tables=ask" : "-tables=overwrite" });
            form = new CsvToXlsForm();
            form.Show();
            string asked = null;
            // This timer ticks on the message loop that Convert pumps. It finds the conflict
            // dialog, records its question and presses the unique button.
            var timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += (sender, e) =>
            {
                ConflictDialog dialog = Application.OpenForms.OfType<ConflictDialog>().FirstOrDefault();
                if (dialog == null)
                    return;
                timer.Stop();
                asked = Find<Label>(dialog, "labelExists").Text;
                Find<Button>(dialog, "uniqueButton").PerformClick();
            };
            timer.Start();
            Convert(form);
            Assert.Equal(question, asked);
            IWorkbook book = Read(Path.Combine(Dir, "out", written));
            // Choosing unique under -files=ask writes a.1.xls and leaves a.xls as it was. Under
            // -tables=ask, it adds sheet a.1 to a.xls.
            Assert.Equal(table ? "a,a.1" : "a", string.Join(",", Enumerable.Range(0, book.NumberOfSheets).Select(book.GetSheetName)));
        }

        [Fact]
        public void FileListAndSettingsAreKeptBetweenRuns()
        {
            AppCore.AppSettings.ParseArguments(new[] { Csv("a.csv", "a"), Csv("b.csv", "b"), "-type=xlsx", "-output=" + Out() });
            var form = new CsvToXlsForm();
            form.Show();
            var tree = Find<TreeView>(form, "filesTree");
            // After every check is cleared, only the first node is checked again. Closing the form
            // must then save both the file list and its check marks.
            Find<Button>(form, "unckeckAll").PerformClick();
            Assert.All(tree.Nodes.Cast<TreeNode>(), node => Assert.False(node.Checked));
            tree.Nodes[0].Checked = true;
            form.Close();

            Fresh();
            // LoadSettings after Fresh reads what the closed form saved: the type, the output
            // folder and, through a new form, each file with its check mark.
            AppCore.AppSettings.LoadSettings();
            Assert.Equal(XLSTypes.Xlsx, AppCore.AppSettings.TypeOfFile);
            Assert.Equal(Path.Combine(Dir, "out"), AppCore.AppSettings.OutputFile);
            tree = Find<TreeView>(new CsvToXlsForm(), "filesTree");
            Assert.Equal(new[] { "a.csv:True", "b.csv:False" }, tree.Nodes.Cast<TreeNode>().Select(node => Path.GetFileName(node.Text) + ":" + node.Checked));
        }

        [Fact]
        public void BuiltInPreviewShowsTheText()
        {
            string a = Csv("a.csv", "name;qty", "apple;3");
            // The built-in TextPreviewForm must show the file's text exactly as it is on disk.
            new CsvToXlsForm().OpenPathForPreview(a);
            TextPreviewForm preview = Application.OpenForms.OfType<TextPreviewForm>().Single();
            Assert.Equal(File.ReadAllText(a), Find<TextBox>(preview, "textBox").Text);
        }

        [Fact]
        public void RegistrationRefusesAnInvalidCode()
        {
            const string code = "csv2xls-ABCD-EFGH-IJKL-MNOP-QRST";
            // Passing the code as -key still leaves the program unregistered, because the code
            // does not validate.
            AppCore.AppSettings.ParseArguments(new[] { "-key=" + code });
            var dialog = new RegistrationForm();
            dialog.Show();
            Assert.Equal("The program is not registered", Find<Label>(dialog, "statusLabel").Text);
            Find<TextBox>(dialog, "codeBox").Text = code;
            // Registering the same code in the dialog is refused, the key stays null, and no file
            // appears at KeyPath.
            Find<Button>(dialog, "registerButton").PerformClick();
            Assert.Equal("Invalid registration code", Find<Label>(dialog, "statusLabel").Text);
            Assert.Null(AppCore.AppSettings.Key);
            Assert.False(File.Exists(AppCore.AppSettings.KeyPath));
        }

        [Fact]
        public void ExpertModeIniConvertsTheSameWay()
        {
            string a = Csv("a.csv", "a");
            // The editor lists -silent as checked for these parameters, and unchecking it removes
            // it from the command line the editor shows.
            string[] parameters = { a, "-output=" + Out(), "-type=xlsx", "-fields=;", "-date=yyyy-mm-dd", "-sheet=Data", "-startrow=2", "-coltypes=2=C", "-files=unique", "-info=1", "-deletionmark=1", "-log=" + Path.Combine(Dir, "log.txt"), "-batch" };
            AppCore.AppSettings.ParseArguments(parameters);
            var tree = new TreeView { CheckBoxes = true };
            tree.Nodes.Add(a).Checked = true;
            var editor = new ParameterEditorForm { SourceTree = tree };
            editor.Show();
            ListViewItem silent = Find<ListView>(editor, "paramList").Items.Cast<ListViewItem>().Single(item => item.Text == "-silent");
            Assert.Contains(" -silent", Find<TextBox>(editor, "paramLine").Text);
            silent.Checked = false;
            Assert.DoesNotContain(" -silent", Find<TextBox>(editor, "paramLine").Text);
            string ini = Path.Combine(Dir, "params.ini");
            // SaveIniFile is not public, so it is called by reflection to write the parameters to
            // params.ini.
            typeof(ParameterEditorForm).GetMethod("SaveIniFile", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(editor, new object[] { ini });

            // before holds the settings object that was in use before Fresh. Parsing the saved
            // file into the new object must give the same values, with Batch on and Silent off
            // because -silent was unchecked.
            var before = AppCore.AppSettings;
            Fresh();
            AppCore.AppSettings.ParseArguments(new[] { "@" + ini });
            var after = AppCore.AppSettings;
            Assert.Equal(before.InputFiles, after.InputFiles);
            Assert.Equal(before.OutputFile, after.OutputFile);
            Assert.Equal(XLSTypes.Xlsx, after.TypeOfFile);
            Assert.Equal(";", after.DelimiterFields);
            Assert.Equal(DateType.YearMonthDayDash, after.DateFormat);
            Assert.Equal("Data", after.SingleSheet);
            Assert.Equal(2, after.StartRow);
            Assert.Equal(new[] { "2=C" }, after.ColumnTypes);
            Assert.Equal(ConflictAction.uniqueType, after.OverwriteFile);
            Assert.True(after.FileBody);
            Assert.True(after.DeletionMark);
            Assert.Equal(before.LogFile, after.LogFile);
            Assert.True(after.Batch);
            Assert.False(after.Silent);
        }

        [Fact]
        public void HelpOpensTheProductsHelpPage()
        {
            // the shell can't open addresses here: the site is pointed at a folder where the help page's address is a script
            string page = Path.Combine(Dir, "winhelp", "winhelp.php?product=csv2xls");
            Directory.CreateDirectory(Path.GetDirectoryName(page));
            File.WriteAllText(page, "#!/bin/sh\ntouch \"$0.opened\"\n");
            System.Diagnostics.Process.Start("chmod", "+x \"" + page + "\"").WaitForExit();
            // The test expects the help button to start SiteUrl followed by
            // winhelp/winhelp.php?product=csv2xls. That script creates the .opened file the test
            // waits for.
            AppCore.AppInfo.SiteUrl = Dir + "/";
            var form = new CsvToXlsForm();
            form.Show();
            Find<Button>(form, "helpButton").PerformClick();
            Pump(() => File.Exists(page + ".opened"), 10);
        }
    }
}
