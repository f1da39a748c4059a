/*
 * Gives each converter test a fresh temporary folder, app settings whose data files point into it,
 * and a Windows Forms synchronization context, and Dispose undoes all three. Conversions go
 * through the public API with callbacks recorded into an ApiRun, and Pump runs the message loop
 * until the completion callback fires, so reports posted by the workers reach the test thread.
 * Tests must not run in parallel because the settings and worker are static members set on AppCore
 * and shared by all tests.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using App;
using NPOI.SS.UserModel;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Csv2Xls.Tests
{
    // Gives each test the program's settings and converter as a new start has them, with the app data files in its own folder.
    public abstract class TestBase : IDisposable
    {
        protected readonly string Dir;
        /// <summary>
        /// Captured before the constructor replaces the context, so Dispose can restore whatever
        /// the thread had before this test.
        /// </summary>
        private readonly SynchronizationContext context = SynchronizationContext.Current;

        protected TestBase()
        {
            // The "N" format gives 32 hex digits with no dashes, so each test gets its own folder
            // name.
            Dir = Path.Combine(Path.GetTempPath(), "csv2xls-test-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Dir);
            // the context a Windows Forms program runs in: the workers report on this thread
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            // Must run after Dir is set, because every settings path is built from Dir.
            Fresh();
        }

        // the settings and converter of a new start
        protected void Fresh()
        {
            var settings = new CsvToXls.CsvToXlsSettings();
            settings.SettingsPath = Path.Combine(Dir, "settings.xml");
            settings.KeyPath = Path.Combine(Dir, "key.xml");
            settings.FilesPath = Path.Combine(Dir, "files.xml");
            settings.ColumnsPath = Path.Combine(Dir, "columns.ini");
            AppCore.AppSettings = settings;
            AppCore.AppInfo = new CsvToXls.CsvToXlsWorker();
        }

        public void Dispose()
        {
            // ToList takes a copy first, since disposing a form removes it from OpenForms while
            // the loop is running.
            foreach (Form form in Application.OpenForms.OfType<Form>().ToList())
                form.Dispose();
            SynchronizationContext.SetSynchronizationContext(context);
            // An IOException, for example from a file still held open, is ignored and leaves the
            // folder behind; any other exception propagates.
            try { Directory.Delete(Dir, true); } catch (IOException) { }
        }

        protected string Csv(string name, params string[] lines)
        {
            string path = Path.Combine(Dir, name);
            File.WriteAllLines(path, lines);
            return path;
        }

        protected string Out(string name = "out")
        {
            string path = Path.Combine(Dir, name);
            Directory.CreateDirectory(path);
            return path;
        }

        /// <summary>
        /// Polls done about every 10 ms and calls DoEvents so posted callbacks run; after the given
        /// number of seconds (60 by default) the assertion fails.
        /// </summary>
        protected static void Pump(Func<bool> done, int seconds = 60)
        {
            DateTime end = DateTime.Now.AddSeconds(seconds);
            while (!done())
            {
                Assert.True(DateTime.Now < end, "timed out");
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        protected class ApiRun
        {
            public int Started;
            public string[] Outputs;
            public List<int> Failures = new List<int>();
            public List<int> Progress = new List<int>();
        }

        // converts through the public API as a caller of csv2xls.exe does
        protected static ApiRun Convert(params string[] parameters)
        {
            return Convert(new Converters.csv2xlsAPI(), parameters);
        }

        protected static ApiRun Convert(Converters.csv2xlsAPI api, string[] parameters)
        {
            var run = new ApiRun();
            api.conversionProgress = percent => run.Progress.Add(percent);
            api.conversionDidFail = code => run.Failures.Add(code);
            api.conversionComplete = files => run.Outputs = files;
            run.Started = api.StartConversion(parameters);
            // Only a start result of 1 waits for completion; any other result returns at once with
            // Outputs still null.
            if (run.Started == 1)
                Pump(() => run.Outputs != null);
            return run;
        }

        protected static IWorkbook Read(string path)
        {
            // Reading the bytes into memory first leaves no file handle open, so Dispose can
            // delete the folder.
            using (var stream = new MemoryStream(File.ReadAllBytes(path)))
                return WorkbookFactory.Create(stream);
        }
    }
}
