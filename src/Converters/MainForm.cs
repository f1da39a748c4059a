/*
 * Runs a three-tab wizard (Input, Output, Options) that gathers source files and their sheets in a
 * checked tree, an output path and option values, then runs the conversion on a BackgroundWorker
 * while a progress panel covers the tabs. Values move both ways between the controls and the
 * shared AppCore.AppSettings object. ShowSettingsInControls and PopulateOptionsPage copy values
 * into the controls, and CollectSettings copies them back before a run and on close. The file tree
 * is saved to a tab-separated file between sessions, and its sheet lists are re-read in the
 * background. The converting flag stops that refresh once a run starts. The next handler moves
 * through the tabs and starts the run from Options; while a run is going, the same button only
 * sets AppInfo.Cancelled, which ConvertSources checks before each source file.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using App.Forms;
using App.Forms.Editor;
using App.Registration;
using App;
using Converters.Properties;
using Dbf;
using FieldExport;
using IniFiles;
using Options;
using Progress;
using Trees;

namespace Transfer.Forms
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// True from StartConversion until ConversionCompleted. While it is set, the Next button
        /// and closing the form set the cancel flag instead of acting. The sheet-refresh worker
        /// also reads it from its own thread and stops early.
        /// </summary>
        private bool converting = false;
        /// <summary>
        /// Set when a run ends. The next press of the button, now labelled Restart, on the Options
        /// tab then returns to Input instead of starting another run.
        /// </summary>
        private bool conversionDone = false;

        /// <summary>
        /// InitializeComponent has to run first because every later step uses the controls it
        /// creates. ShowSettingsInControls restores the tree and other values, and
        /// RefreshSheetLists then re-checks the restored files' sheets in the background.
        /// </summary>
        public MainForm()
        {
            InitializeComponent();
            // Without AllowDrop the form raises neither DragEnter nor DragDrop, so the two
            // handlers wired below would never run.
            this.AllowDrop = true;
            this.DragEnter += new System.Windows.Forms.DragEventHandler(this.MainForm_DragEnter);
            this.DragDrop += new System.Windows.Forms.DragEventHandler(this.MainForm_DragDrop);

            ShowSettingsInControls();

            RefreshSheetLists();
            AppCore.AppSettings.SendUsagePing("open");
            PasswordBox.Hide();
            applyPassword.Hide();
            ToolTip toolTip1 = new ToolTip();
            toolTip1.SetToolTip(this.PasswordBox, "Optional password");
            PasswordBox.Text = AppCore.AppSettings.Password;
        }
        private void MainForm_DragEnter(object sender, DragEventArgs e)
        {
            // Only file-drop data gets the Copy effect. For any other data the effect stays None,
            // Windows refuses the drop, and MainForm_DragDrop is never called.
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
                e.Effect = DragDropEffects.Copy;
                
        }

        private void MainForm_DragDrop(object sender, DragEventArgs e)
        {
            string[] files = (string[])e.Data.GetData(DataFormats.FileDrop);
            // Each dropped path goes through addFile. A file already in the tree has its sheets
            // reloaded instead of being listed twice.
            foreach (string file in files)
            {
                addFile(file);
            }            
        }

        public void ShowSettingsInControls()
        {
            AppCore.AppSettings.GetAppDataPath("");

            // The icon resource is looked up by product code plus "ico". When no such resource
            // exists, or it is not an Icon, the form keeps its current icon.
            object ico = Resources.ResourceManager.GetObject(AppCore.AppInfo.GetProductCode() + "ico");
            if (ico is Icon)
                this.Icon = ico as Icon;

            // Attached after InitializeComponent, so only tab changes from here on relabel the
            // Next button.
            this.tabControl.SelectedIndexChanged += new EventHandler(this.tabControl_SelectedIndexChanged);
            // The saved tree is restored before the command-line input files are applied. Those
            // files then either replace it or are merged into it.
            LoadTree();
            AppCore.AppSettings.FillEncodingList(this.encodingsList);
            // The list must be filled before the index is set, so that indices line up with
            // GetEncodingIndexByCodePage. Setting SelectedIndex raises
            // encodingsList_SelectedIndexChanged, which writes the same code page back to
            // SourceCharset.
            this.encodingsList.SelectedIndex = AppCore.AppSettings.GetEncodingIndexByCodePage(AppCore.AppSettings.SourceCharset);
            AppCore.AppSettings.FillEncodingList(this.targetCharset);
            // Same pattern for the output encoding: expertTargetCharset_SelectedIndexChanged fires
            // and stores TargetCharset again.
            this.targetCharset.SelectedIndex = AppCore.AppSettings.GetEncodingIndexByCodePage(AppCore.AppSettings.TargetCharset);
            // The dialog filter is a chain of "label|pattern" pairs. Because the all-files pair is
            // appended directly, a non-empty InputFilter has to end with "|" for the result to
            // parse.
            this.openFileDlg.Filter = AppCore.AppSettings.InputFilter + "All files (*.*)|*.*";
                
            if (AppCore.AppSettings.InputFiles.Count > 0)
            {
                // In silent or batch mode the restored tree is dropped, so only the given files
                // are converted. Otherwise they are added alongside the restored entries.
                if (AppCore.AppSettings.Silent || AppCore.AppSettings.Batch) 
                    this.filesTree.Nodes.Clear();
                foreach (string path in AppCore.AppSettings.InputFiles)
                {
                    addFile(path);
                }
            }
            // The recent outputs are loaded first. addToPath then moves the current output file to
            // the top and removes its older copy further down.
            foreach (string str in AppCore.AppSettings.OutputFiles)
                this.outputBox.Items.Add(str);
            addToPath(AppCore.AppSettings.OutputFile);            
            this.outputBox.Text = AppCore.AppSettings.OutputFile;
            this.separate.Checked = AppCore.AppSettings.SeparateFiles;                
            // Unknown values fall through to default and check Overwrite, so one button is always
            // checked. Checking a radio button raises its CheckedChanged handler, which writes the
            // matching value back into OverwriteFile.
            switch (AppCore.AppSettings.OverwriteFile)
            {
                case ConflictAction.overwriteType:
                default:
                    this.overF1.Checked = true;
                    break;
                case ConflictAction.useType:
                    this.overF2.Checked = true;
                    break;
                case ConflictAction.skipType:
                    this.overF3.Checked = true;
                    break;
                case ConflictAction.uniqueType:
                    this.overF4.Checked = true;
                    break;
                case ConflictAction.askType:
                    this.overF5.Checked = true;
                    break;
            }
            // Same mapping for existing tables, feeding OverwriteTable through the overT handlers.
            switch (AppCore.AppSettings.OverwriteTable)
            {
                case ConflictAction.overwriteType:
                default:
                    this.overT1.Checked = true;
                    break;
                case ConflictAction.useType:
                    this.overT2.Checked = true;
                    break;
                case ConflictAction.skipType:
                    this.overT3.Checked = true;
                    break;
                case ConflictAction.uniqueType:
                    this.overT4.Checked = true;
                    break;
                case ConflictAction.askType:
                    this.overT5.Checked = true;
                    break;
            }
            // Selecting the node on any mouse click, right-click included, means
            // filePreviewMenu_Opening reads the node under the pointer instead of an older
            // selection.
            this.filesTree.NodeMouseClick += new TreeNodeMouseClickEventHandler(this.filesTree_NodeMouseClick);
            ToolTip toolTip1 = new ToolTip();
            toolTip1.SetToolTip(this.updateSpinner, "The app is checking that tables in source files were not changed since last use.\nIt could take some time for large files.\nDo not worry, you can still use the program.");
            // The save dialog's default extension and filter come from the output format. The
            // filter follows the same trailing "|" rule as the open dialog's filter.
            this.saveFileDlg.DefaultExt = AppCore.AppSettings.OutputExtension;
            this.saveFileDlg.Filter = AppCore.AppSettings.OutputFilter + "All files (*.*)|*.*";
        }
        /// <summary>
        /// Each line holds kind, check flag and text, separated by tabs. "F" is a root file; "S" is
        /// a sheet under the nearest preceding F. For example, "F\t1\tC:\in\a.xls" followed by
        /// "S\t0\tSheet1" gives a checked file with one unchecked sheet.
        /// </summary>
        private void LoadTree()
        {
            try
            {
                if (File.Exists(AppCore.AppSettings.FilesPath))
                {
                    List<TreeNode> nodes = new List<TreeNode>();
                    TreeNode file = null;
                    foreach (string line in File.ReadAllLines(AppCore.AppSettings.FilesPath))
                    {
                        // The split limit of 3 keeps any tab inside the text part as part of the
                        // node text.
                        string[] parts = line.Split(new[] { '\t' }, 3);
                        // A line with fewer than three parts aborts the whole load through the
                        // catch below.
                        if (parts.Length != 3)
                            throw new InvalidDataException();
                        // Any flag other than "1" loads as unchecked.
                        TreeNode node = new TreeNode(parts[2]);
                        node.Checked = parts[1] == "1";
                        if (parts[0] == "F")
                        {
                            file = node;
                            nodes.Add(node);
                        }
                        else if (parts[0] == "S" && file != null)
                            file.Nodes.Add(node);
                        else
                            throw new InvalidDataException();
                    }
                    
                    // The tree is replaced only after every line has parsed. A bad file therefore
                    // leaves the existing nodes untouched.
                    filesTree.Nodes.Clear();
                    filesTree.Nodes.AddRange(nodes.ToArray());
                }
            }
            catch (Exception)
            {
                // Read and parse errors are ignored. The tree stays as it was, which during
                // construction is the empty designer tree.
                ;
            }
        }

        /// <summary>
        /// Writes the format that LoadTree reads. It is skipped in silent or batch mode, so a run
        /// whose tree came from input files leaves the saved interactive tree as it was.
        /// </summary>
        private void SaveTree()
        {
            if (!AppCore.AppSettings.Silent && !AppCore.AppSettings.Batch)
            {
                try
                {
                    List<string> lines = new List<string>();
                    foreach (TreeNode file in filesTree.Nodes)
                    {
                        // Roots and their sheets are written in tree order, so every S line
                        // follows its F line, as LoadTree requires.
                        lines.Add("F\t" + (file.Checked ? "1" : "0") + "\t" + file.Text);
                        foreach (TreeNode sheet in file.Nodes)
                            lines.Add("S\t" + (sheet.Checked ? "1" : "0") + "\t" + sheet.Text);
                    }
                    // Write errors are ignored below; the previous file, if any, is left in place.
                    File.WriteAllLines(AppCore.AppSettings.FilesPath, lines);
                }
                catch (Exception)
                {
                    ;
                }
            }
        }
        /// <summary>
        /// Each option control is found by its Name anywhere under the Options tab. A control that
        /// is not present is skipped, so that setting is left as it is. The casts are direct, so a
        /// control that matches by name but has another type throws InvalidCastException.
        /// </summary>
        public void PopulateOptionsPage()
        {
            CheckBox cb;

            cb = (CheckBox)FindControlByName(this.OptionsTab, "firstLine");
            if (cb != null) 
                cb.Checked = AppCore.AppSettings.FirstLine;
            cb = (CheckBox)FindControlByName(this.OptionsTab, "allCharacter");
            if (cb != null) 
                cb.Checked = AppCore.AppSettings.AllCharacter;
            cb = (CheckBox)FindControlByName(this.OptionsTab, "memoCharacter");
            if (cb != null) 
                cb.Checked = AppCore.AppSettings.MemoCharacter;
            cb = (CheckBox)FindControlByName(this.OptionsTab, "skipZeroes");
            if (cb != null) 
                cb.Checked = AppCore.AppSettings.SkipZeroes;

            NumericUpDown n;

            // The numeric maxCharLen box and the precision combo further down both read Precision.
            n = (NumericUpDown)FindControlByName(this.OptionsTab, "maxCharLen");
            if (n != null) 
                n.Value = AppCore.AppSettings.Precision;
            n = (NumericUpDown)FindControlByName(this.OptionsTab, "spacing");
            if (n != null) 
                n.Value = AppCore.AppSettings.Spacing;
            n = (NumericUpDown)FindControlByName(this.OptionsTab, "startRow");
            if (n != null) 
                n.Value = AppCore.AppSettings.StartRow;
            
            ComboBox delim;

            delim = (ComboBox)FindControlByName(this.OptionsTab, "delimiterFields");
            if (delim != null) 
                delim.Text = AppCore.AppSettings.DelimiterFields;
            delim = (ComboBox)FindControlByName(this.OptionsTab, "delimiterRecords");
            // IndexOf gives -1 when the stored delimiter is not among the items. Math.Max turns
            // that into 0, so the first item is selected.
            if (delim != null) 
                delim.SelectedIndex = Math.Max(0, delim.Items.IndexOf(AppCore.AppSettings.DelimiterRecords));
            
            delim = (ComboBox)FindControlByName(this.OptionsTab, "dateFormat");
            if (delim != null) 
                delim.SelectedIndex = AppCore.AppSettings.DateFormat;
            cb = (CheckBox)FindControlByName(this.OptionsTab, "dateAsNull");
            if (cb != null) 
                cb.Checked = AppCore.AppSettings.DateAsNull;
            
            // skipDel is a designer field and is set directly, even when HideSkipDeleted has
            // hidden it.
            skipDel.Checked = AppCore.AppSettings.SkipDeleted;
            delim = (ComboBox)FindControlByName(this.OptionsTab, "typeOfFile");
            if (delim != null) 
                delim.SelectedIndex = AppCore.AppSettings.TypeOfFile;
            // This finds the designer combo inside the CommonSpaceCRLF group by recursion. Index 0
            // is "Remove trailing spaces", 1 is "Keep all spaces" and 2 is "Remove both leading
            // and trailing spaces".
            delim = (ComboBox)FindControlByName(this.OptionsTab, "removeSpaces");
            if (delim != null) 
                delim.SelectedIndex = AppCore.AppSettings.RemoveSpacesMode;
            // Index 0 keeps CR and LF, 1 removes them, and 2 replaces them with the text in
            // customCRLF.
            delim = (ComboBox)FindControlByName(this.OptionsTab, "removeCRLF");
            if (delim != null) 
                delim.SelectedIndex = AppCore.AppSettings.RemoveCrlfMode;
            delim = (ComboBox)FindControlByName(this.OptionsTab, "logical");
            if (delim != null) 
                delim.SelectedIndex = AppCore.AppSettings.LogicalMode;
            cb = (CheckBox)FindControlByName(this.OptionsTab, "textInQuotes");
            if (cb != null) 
                cb.Checked = AppCore.AppSettings.TextInQuotes;
            cb = (CheckBox)FindControlByName(this.OptionsTab, "allInQuotes");
            if (cb != null) 
                cb.Checked = AppCore.AppSettings.AllInQuotes;
            TextBox escapeQuote;
            
            escapeQuote = (TextBox)FindControlByName(this.OptionsTab, "escapeQuote");
            if (escapeQuote != null) 
                escapeQuote.Text = AppCore.AppSettings.EscapeQuote;
            TextBox escapeChar;
            
            escapeChar = (TextBox)FindControlByName(this.OptionsTab, "escapeChar");
            if (escapeChar != null) 
                escapeChar.Text = AppCore.AppSettings.EscapeChar;
            TextBox customCRLF;
            
            // The local variable hides the field of the same name, but the lookup returns the same
            // designer text box.
            customCRLF = (TextBox)FindControlByName(this.OptionsTab, "customCRLF");
            if (customCRLF != null) 
                customCRLF.Text = AppCore.AppSettings.CustomCrlf;
            TextBox driverName;
            
            driverName = (TextBox)FindControlByName(this.OptionsTab, "driverName");
            if (driverName != null) 
                driverName.Text = AppCore.AppSettings.DriverName;
            TextBox singleSheet;
            
            singleSheet = (TextBox)FindControlByName(this.OptionsTab, "singleSheet");
            if (singleSheet != null) 
                singleSheet.Text = AppCore.AppSettings.SingleSheet;
            cb = (CheckBox)FindControlByName(this.OptionsTab, "upperNames");
            if (cb != null) 
                cb.Checked = AppCore.AppSettings.UpperNames;
            cb = (CheckBox)FindControlByName(this.OptionsTab, "fileHeader");
            if (cb != null) 
                cb.Checked = AppCore.AppSettings.FileHeader;
            cb = (CheckBox)FindControlByName(this.OptionsTab, "fileBody");
            if (cb != null) 
                cb.Checked = AppCore.AppSettings.FileBody;
            cb = (CheckBox)FindControlByName(this.OptionsTab, "dropTable");
            if (cb != null) 
                cb.Checked = AppCore.AppSettings.DropTable;
            cb = (CheckBox)FindControlByName(this.OptionsTab, "deleteTable");
            if (cb != null) 
                cb.Checked = AppCore.AppSettings.DeleteTable;
            cb = (CheckBox)FindControlByName(this.OptionsTab, "brackets");
            if (cb != null) 
                cb.Checked = AppCore.AppSettings.Brackets;
            cb = (CheckBox)FindControlByName(this.OptionsTab, "backticks");
            if (cb != null) 
                cb.Checked = AppCore.AppSettings.Backticks;
            cb = (CheckBox)FindControlByName(this.OptionsTab, "fieldNames");
            if (cb != null) 
                cb.Checked = AppCore.AppSettings.FieldNames;
            cb = (CheckBox)FindControlByName(this.OptionsTab, "typesInFile");
            if (cb != null) 
                cb.Checked = AppCore.AppSettings.TypesInFile;
            cb = (CheckBox)FindControlByName(this.OptionsTab, "numberOfRecord");
            if (cb != null) 
                cb.Checked = AppCore.AppSettings.RecordNumbers;
            cb = (CheckBox)FindControlByName(this.OptionsTab, "deletionMark"); 
            if (cb != null) 
                cb.Checked = AppCore.AppSettings.DeletionMark;
            cb = (CheckBox)FindControlByName(this.OptionsTab, "cData");
            if (cb != null) 
                cb.Checked = AppCore.AppSettings.CData;
            
            // The items are rebuilt from BlockSizes in order, so combo index i stands for
            // BlockSizes[i]. CollectSettings relies on that when reading the choice back.
            delim = (ComboBox)FindControlByName(this.OptionsTab, "blockSize");
            if (delim != null)
            {
                delim.Items.Clear();
                for (int i = 0; i < AppCore.AppSettings.BlockSizes.Count(); i++)
                    delim.Items.Add(AppCore.AppSettings.BlockSizes[i].ToString());

                delim.SelectedIndex = AppCore.AppSettings.GetBlockSizeIndex(AppCore.AppSettings.BlockSize);
            }
            
            delim = (ComboBox)FindControlByName(this.OptionsTab, "precision");
            if (delim != null)
                delim.SelectedIndex = AppCore.AppSettings.Precision;

            delim = (ComboBox)FindControlByName(this.OptionsTab, "quotesType");
            if (delim != null)
                delim.SelectedIndex = AppCore.AppSettings.QuotesType;

            TrackBar b;
            
            // The track bar works in units of 10: AddGo 250 shows as 25. Maximum is raised first
            // because a Value above Maximum throws ArgumentOutOfRangeException. Integer division
            // drops the rest, so 255 shows as 25 and is saved back as 250.
            b = (TrackBar)FindControlByName(this.OptionsTab, "addGo");
            if (b != null)
            {
                b.Maximum = Math.Max(b.Maximum, AppCore.AppSettings.AddGo / 10);
                b.Value = AppCore.AppSettings.AddGo / 10;
            }
            
            // Units of 1000 here: MaxFileSize 4500 shows as 4 and CollectSettings stores it back
            // as 4000.
            b = (TrackBar)FindControlByName(this.OptionsTab, "maxFileSize");
            if (b != null)
            {
                b.Maximum = Math.Max(b.Maximum, AppCore.AppSettings.MaxFileSize / 1000);
                b.Value = AppCore.AppSettings.MaxFileSize / 1000;
            }
        }
        public void HideEncodingsCombo()
        {
                this.encodingsList.Visible = false;
        }
        /// <summary>
        /// Only hides the group. The OverwriteTable value set through the overT buttons stays in
        /// the settings.
        /// </summary>
        public void HideExistingTables()
        {
            this.existingTables.Visible = false;
        }
        public void HideTargetCharset()
        {
            this.targetCharset.Visible = false;
            this.targetCharsetText.Visible = false;
        }
        /// <summary>
        /// Hidden or not, CollectSettings still copies skipDel.Checked into SkipDeleted.
        /// </summary>
        public void HideSkipDeleted()
        {
            skipDel.Visible = false;
        }

        /// <summary>
        /// These two flags make refreshes run one at a time. A request made while a refresh is
        /// running is recorded and replayed once when it finishes, so any number of such requests
        /// becomes a single extra pass.
        /// </summary>
        private bool refreshingSheets = false;
        private bool refreshSheetsAgain = false;
        /// <summary>
        /// Lists the tables of every root file on a worker thread and compares them with the file's
        /// current child nodes. Changes are sent through ReportProgress, so tree edits happen on
        /// the UI thread in AddSheetsList_ProgressChanged.
        /// </summary>
        private void RefreshSheetLists()
        {
            if (refreshingSheets)
            {
                refreshSheetsAgain = true;
                return;
            }
            refreshingSheets = true;
            // The array is copied on the UI thread, so the worker does not enumerate the live node
            // collection while the user edits it.
            TreeNode[] nodes = filesTree.Nodes.Cast<TreeNode>().ToArray();
            BackgroundWorker bw = new BackgroundWorker();
            bw.WorkerReportsProgress = true;
            bw.DoWork += (o, args) =>
            {
                foreach (TreeNode node in nodes)
                {
                        // Checked before each file, so a run started with StartConversion stops
                        // the refresh before it reads the next source.
                        if (converting) break;
                        if (node.Parent == null)
                        {
                            List<String> recentSheets = AppCore.AppInfo.ListSourceTables(node.Text, false);

                            // A file with no listed tables and no child nodes needs no update and
                            // is passed over.
                            if (recentSheets.Count > 0 || node.Nodes.Count > 0)
                            {
                                bool change = true;
                                // The list counts as unchanged only when the counts match and
                                // every child's name is in the list; order is ignored. Children
                                // {A,B} against list {B,A} give no change. Children {A,B} against
                                // list {A,C} give a change.
                                if (recentSheets.Count == node.Nodes.Count)
                                {
                                    change = false;
                                    foreach (TreeNode n in node.Nodes)
                                    {
                                        if (recentSheets.IndexOf(n.Text) < 0)
                                        {
                                            change = true;
                                            break;
                                        }
                                    }
                                }

                                if (converting) break;
                                if (change)
                                {
                                    // A tag with no sheet comes first, so the handler clears the
                                    // old children, then one tag per sheet re-adds them.
                                    // ProgressChanged events arrive in order on the UI thread.
                                    bw.ReportProgress(0, new NodeTag(node, null));
                                    foreach (string sheet in recentSheets)
                                        bw.ReportProgress(0, new NodeTag(node, sheet));
                                }
                            }
                        }
                }
            };
            bw.ProgressChanged += AddSheetsList_ProgressChanged;
            // Runs on the UI thread after the worker ends. It hides the spinner and releases the
            // guard before any replay, so the replayed call is not recorded again as a pending
            // request.
            bw.RunWorkerCompleted += (o, args) =>
            {
                updateSpinner.Visible = false;
                refreshingSheets = false;
                if (refreshSheetsAgain)
                {
                    refreshSheetsAgain = false;
                    RefreshSheetLists();
                }
            };
            try
            {
                // The spinner is shown before the worker starts. If RunWorkerAsync throws, the
                // exception text is shown in a message box.
                updateSpinner.Visible = true;
                bw.RunWorkerAsync();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }
        /// <summary>
        /// Runs on the UI thread for every report from the refresh worker. Re-added sheets take the
        /// file node's current check state, so per-sheet checks on a file whose list changed are
        /// replaced. Errors from a single report are ignored.
        /// </summary>
        private void AddSheetsList_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            try
            {
                NodeTag n = (NodeTag)e.UserState;
                // a tag without a sheet clears the file's sheets before they are added again
                if (n.Key == null)
                    n.Node.Nodes.Clear();
                else
                    addSheet(n.Node, n.Key, n.Node.Checked);
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Acts like three presses of Next. Input moves to Output only if some file or sheet is
        /// checked. Output moves to Options only with a non-blank path. The third press starts the
        /// run. Returns true only when a conversion is running afterwards; MainForm_Shown calls
        /// this in batch mode.
        /// </summary>
        public bool IsReadyToConvert()
        {
            next(null, null);
            if (tabControl.SelectedTab != outputPage)
                return false;
            next(null, null);
            if (tabControl.SelectedTab != OptionsTab)
                return false;
            next(null, null);
            if (!converting)
                return false;


            return true;
        }

        /// <summary>
        /// Mirror of PopulateOptionsPage. It saves the tree first, then copies each option control
        /// that exists back into AppSettings. When both maxCharLen and precision exist, the later
        /// precision combo decides the stored Precision.
        /// </summary>
        private void CollectSettings()
        {
            SaveTree();

            CheckBox cb;

            cb = (CheckBox)FindControlByName(this.OptionsTab, "firstLine");
            if (cb != null) 
                AppCore.AppSettings.FirstLine = cb.Checked;
            cb = (CheckBox)FindControlByName(this.OptionsTab, "allCharacter");
            if (cb != null) 
                AppCore.AppSettings.AllCharacter = cb.Checked;
            cb = (CheckBox)FindControlByName(this.OptionsTab, "memoCharacter");
            if (cb != null) 
                AppCore.AppSettings.MemoCharacter = cb.Checked;
            cb = (CheckBox)FindControlByName(this.OptionsTab, "skipZeroes");
            if (cb != null) 
                AppCore.AppSettings.SkipZeroes = cb.Checked;

            NumericUpDown n;

            n = (NumericUpDown)FindControlByName(this.OptionsTab, "maxCharLen");
            if (n != null)
                AppCore.AppSettings.Precision = (int)n.Value;
            n = (NumericUpDown)FindControlByName(this.OptionsTab, "spacing");
            if (n != null)
                AppCore.AppSettings.Spacing = (int)n.Value;
            n = (NumericUpDown)FindControlByName(this.OptionsTab, "startRow");
            if (n != null)
                AppCore.AppSettings.StartRow = (int)n.Value;

            ComboBox delim;
            
            delim = (ComboBox)FindControlByName(this.OptionsTab, "delimiterFields");
            if (delim != null)
                AppCore.AppSettings.DelimiterFields = delim.Text;
            delim = (ComboBox)FindControlByName(this.OptionsTab, "delimiterRecords");
            // Needs a selected item. With no selection SelectedItem is null and ToString throws;
            // PopulateOptionsPage selects at least index 0 when the list has items.
            if (delim != null)
                AppCore.AppSettings.DelimiterRecords = delim.SelectedItem.ToString();
            
            delim = (ComboBox)FindControlByName(this.OptionsTab, "dateFormat");
            if (delim != null)
                AppCore.AppSettings.DateFormat = delim.SelectedIndex;
            cb = (CheckBox)FindControlByName(this.OptionsTab, "dateAsNull");
            if (cb != null)
                AppCore.AppSettings.DateAsNull = cb.Checked;

            AppCore.AppSettings.SkipDeleted = skipDel.Checked;
            delim = (ComboBox)FindControlByName(this.OptionsTab, "typeOfFile");
            if (delim != null)
                AppCore.AppSettings.TypeOfFile = delim.SelectedIndex;
            delim = (ComboBox)FindControlByName(this.OptionsTab, "removeSpaces");
            if (delim != null)
                AppCore.AppSettings.RemoveSpacesMode = delim.SelectedIndex;
            delim = (ComboBox)FindControlByName(this.OptionsTab, "removeCRLF");
            if (delim != null)
                AppCore.AppSettings.RemoveCrlfMode = delim.SelectedIndex;
            delim = (ComboBox)FindControlByName(this.OptionsTab, "logical");
            if (delim != null)
                AppCore.AppSettings.LogicalMode = delim.SelectedIndex;
            cb = (CheckBox)FindControlByName(this.OptionsTab, "textInQuotes");
            if (cb != null)
                AppCore.AppSettings.TextInQuotes = cb.Checked;
            cb = (CheckBox)FindControlByName(this.OptionsTab, "allInQuotes");
            if (cb != null)
                AppCore.AppSettings.AllInQuotes = cb.Checked;
            TextBox escapeQuote;
            
            escapeQuote = (TextBox)FindControlByName(this.OptionsTab, "escapeQuote");
            if (escapeQuote != null)
                AppCore.AppSettings.EscapeQuote = escapeQuote.Text;
            TextBox escapeChar;
            
            escapeChar = (TextBox)FindControlByName(this.OptionsTab, "escapeChar");
            if (escapeChar != null)
                AppCore.AppSettings.EscapeChar = escapeChar.Text;
            TextBox customCRLF;
            
            customCRLF = (TextBox)FindControlByName(this.OptionsTab, "customCRLF");
            if (customCRLF != null)
                AppCore.AppSettings.CustomCrlf = customCRLF.Text;
            TextBox driverName;
            
            driverName = (TextBox)FindControlByName(this.OptionsTab, "driverName");
            if (driverName != null)
                AppCore.AppSettings.DriverName = driverName.Text;
            TextBox singleSheet;
            
            singleSheet = (TextBox)FindControlByName(this.OptionsTab, "singleSheet");
            if (singleSheet != null)
                AppCore.AppSettings.SingleSheet = singleSheet.Text;
            cb = (CheckBox)FindControlByName(this.OptionsTab, "upperNames");
            if (cb != null)
                AppCore.AppSettings.UpperNames = cb.Checked;
            cb = (CheckBox)FindControlByName(this.OptionsTab, "fileHeader");
            if (cb != null)
                AppCore.AppSettings.FileHeader = cb.Checked;
            cb = (CheckBox)FindControlByName(this.OptionsTab, "fileBody");
            if (cb != null)
                AppCore.AppSettings.FileBody = cb.Checked;
            cb = (CheckBox)FindControlByName(this.OptionsTab, "dropTable");
            if (cb != null)
                AppCore.AppSettings.DropTable = cb.Checked;
            cb = (CheckBox)FindControlByName(this.OptionsTab, "deleteTable");
            if (cb != null)
                AppCore.AppSettings.DeleteTable = cb.Checked;
            cb = (CheckBox)FindControlByName(this.OptionsTab, "brackets");
            if (cb != null)
                AppCore.AppSettings.Brackets = cb.Checked;
            cb = (CheckBox)FindControlByName(this.OptionsTab, "backticks");
            if (cb != null)
                AppCore.AppSettings.Backticks = cb.Checked;
            cb = (CheckBox)FindControlByName(this.OptionsTab, "fieldNames");
            if (cb != null)
                AppCore.AppSettings.FieldNames = cb.Checked;
            cb = (CheckBox)FindControlByName(this.OptionsTab, "typesInFile");
            if (cb != null)
                AppCore.AppSettings.TypesInFile = cb.Checked;
            cb = (CheckBox)FindControlByName(this.OptionsTab, "numberOfRecord");
            if (cb != null)
                AppCore.AppSettings.RecordNumbers = cb.Checked;
            cb = (CheckBox)FindControlByName(this.OptionsTab, "deletionMark"); 
            if (cb != null)
                AppCore.AppSettings.DeletionMark = cb.Checked;
            cb = (CheckBox)FindControlByName(this.OptionsTab, "cData");
            if (cb != null)
                AppCore.AppSettings.CData = cb.Checked;
            
            delim = (ComboBox)FindControlByName(this.OptionsTab, "blockSize");
            // Indexes BlockSizes by the combo position, which matches because PopulateOptionsPage
            // filled the items from BlockSizes in the same order. An index of -1 would throw.
            if (delim != null)
                AppCore.AppSettings.BlockSize = AppCore.AppSettings.BlockSizes[delim.SelectedIndex];
            
            delim = (ComboBox)FindControlByName(this.OptionsTab, "precision");
            if (delim != null)
                AppCore.AppSettings.Precision = delim.SelectedIndex;

            delim = (ComboBox)FindControlByName(this.OptionsTab, "quotesType");
            if (delim != null)
                AppCore.AppSettings.QuotesType = delim.SelectedIndex;

            TrackBar b;
        
            b = (TrackBar)FindControlByName(this.OptionsTab, "addGo");
            // Undoes the display scaling: a track bar at 25 stores AddGo 250, and maxFileSize at 4
            // stores 4000.
            if (b != null)
                AppCore.AppSettings.AddGo = b.Value * 10;
            b = (TrackBar)FindControlByName(this.OptionsTab, "maxFileSize");
            if (b != null)
                AppCore.AppSettings.MaxFileSize = b.Value * 1000;
        }

        /// <summary>
        /// Searches depth-first in Controls order, testing each child before descending into it,
        /// and returns the first match or null. The test compares the Name property exactly, not
        /// the field name. The spaces label is Name "label7" and the CR+LF group is
        /// "CommonSpaceCRLF".
        /// </summary>
        public Control FindControlByName(Control o, string name) 
        {
            foreach (Control ctl in o.Controls)
            {
                if (ctl.Name == name)
                    return ctl;
                if (ctl.Controls.Count > 0)
                {
                    Control c = FindControlByName(ctl, name);
                    if (c != null)
                        return c;
                }
            }
            return null;
        } 
        /// <summary>
        /// Adds a root node for a source file, with the given check state, at the end of the tree.
        /// </summary>
        private TreeNode addToTreeView(string path, bool isChecked)
        {
            TreeNode n = filesTree.Nodes.Add(path);
            n.Checked = isChecked;
            return n;
        }
        /// <summary>
        /// Adds a sheet node under a file node, with the given check state.
        /// </summary>
        private void addSheet(TreeNode parent, string caption, bool isChecked)
        {
            TreeNode n = parent.Nodes.Add(caption);
            n.Checked = isChecked;

        }
        /// <summary>
        /// Compares lower-cased text, so "C:\IN\A.DBF" and "c:\in\a.dbf" find the same node. Only
        /// root nodes are searched, because filesTree.Nodes holds only the top level.
        /// </summary>
        private TreeNode treeSearch(string path)
        {
            foreach (TreeNode tree in filesTree.Nodes)
            {
                if (tree.Parent == null && tree.Text.ToLower() == path.ToLower())
                    return tree;
            }
            return null;
        }
        /// <summary>
        /// For a path already in the tree, its sheets are cleared and re-listed while the file's
        /// own check state is kept. A new path gets a checked root node. Each listed sheet is added
        /// checked. ListSourceTables runs on the UI thread here, which is why browse shows a wait
        /// cursor around it.
        /// </summary>
        private void addFile(string path)
        {
            TreeNode tree = treeSearch(path);
            if (tree != null)
                tree.Nodes.Clear();
            else
                tree = addToTreeView(path, true);
            List<string> recentSheets = AppCore.AppInfo.ListSourceTables(path, false);
            for (int i = 0; i < recentSheets.Count(); i++)
                addSheet(tree, recentSheets[i], true);
        }

        private void browse(object sender, EventArgs e)
        {
            // The open dialog allows multiple selection, so one OK can add many files.
            DialogResult dr = openFileDlg.ShowDialog();
            if (dr == DialogResult.OK)
            {
                try
                {
                    Cursor.Current = Cursors.WaitCursor;
                    foreach (string path in openFileDlg.FileNames)
                        addFile(path);
                }
                finally
                {
                    // Reset in finally, so the cursor returns even when adding a file throws.
                    Cursor.Current = Cursors.Default;

                }
            }
        }
        /// <summary>
        /// First clears stored column selections: a node with no children uses UnregisterNode,
        /// otherwise UnregisterNodeTree covers the children and the node. A root node, including a
        /// file with no sheets, is then removed. A sheet node stays in the tree but is unchecked.
        /// </summary>
        private void removeFiles(object sender, EventArgs e)
        {
            if (this.filesTree.SelectedNode != null)
            {
                if (this.filesTree.SelectedNode.Nodes.Count == 0)
                    this.UnregisterNode(this.filesTree.SelectedNode);
                else
                    this.UnregisterNodeTree(this.filesTree.SelectedNode);
                if (this.filesTree.SelectedNode.Parent == null)
                {
                    this.filesTree.SelectedNode.Remove();
                    return;
                } 
                this.filesTree.SelectedNode.Checked = false;
            }
        }
        private void cancel(object sender, EventArgs e)
        {
            // Close goes through MainFormClosing, which may refuse while a run is going.
            this.Close();
        }
        /// <summary>
        /// While converting, the close is cancelled and the run is asked to stop; a later close
        /// after ConversionCompleted goes through. On every close attempt outside the designer, the
        /// window geometry, option values and tree are collected and saved.
        /// </summary>
        private void MainFormClosing(object sender, FormClosingEventArgs e)
        {
            if (this.Site == null || !this.Site.DesignMode)
            {
                if (converting)
                {
                    AppCore.AppInfo.Cancelled = true;
                    e.Cancel = true;
                }
                AppCore.AppSettings.GetAppDataPath("");
                saveFormSizeData();
                CollectSettings();
                AppCore.AppSettings.SaveSettings();
            }
        }
        /// <summary>
        /// Advances the wizard one step from the current tab. During a run it only requests
        /// cancellation. Any step that fails its check stays on the current tab or goes back, as
        /// the branches below show.
        /// </summary>
        private void next(object sender, EventArgs e)
        {
            if (converting)
            {
                AppCore.AppInfo.Cancelled = true;
                return;
            }
            if (tabControl.SelectedTab == this.inputPage)
            {
                // CollectSources returns false when no file or sheet is checked, so the user stays
                // on Input.
                if (this.CollectSources())
                    this.tabControl.SelectedTab = this.outputPage;
                return;
            }
            if (this.tabControl.SelectedTab == this.outputPage)
            {
                // A blank or whitespace-only output path keeps the user on Output.
                if (this.outputBox.Text.Trim().Length == 0) return;
                this.tabControl.SelectedTab = this.OptionsTab;
                return;
            }
            if (this.tabControl.SelectedTab == this.OptionsTab)
            {
                // After a finished run, this press resets the wizard to Input and restores the
                // Cancel label.
                if (conversionDone)
                {
                    this.tabControl.SelectedTab = this.inputPage;
                    // StartConversion brought the progress panel over the tabs; sending it back
                    // shows the tab control again.
                    this.backgroundPanel.SendToBack();
                    conversionDone = false;
                    this.cancelButton.Text = "Cancel";
                    return;
                }
                // Sources are collected again, because the tree may have changed since the Input
                // tab. Without a path the user is sent to Output; without a checked source, to
                // Input.
                if (this.CollectSources())
                {
                    if (this.outputBox.Text.Trim().Length == 0)
                    {
                        this.tabControl.SelectedTab = this.outputPage;
                        return;
                    }
                    this.StartConversion();
                    return;
                }
                this.tabControl.SelectedTab = this.inputPage;
                return;
            }
        }
        /// <summary>
        /// Labels the button "Start" on Options and "Next" on the other tabs, which also replaces
        /// the "Restart" or "Stop" text after a tab change.
        /// </summary>
        private void tabControl_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.Site == null || !this.Site.DesignMode)
            {
                if (this.tabControl.SelectedTab == this.OptionsTab)
                {
                    this.nextButton.Text = "Start";
                    return;
                }
                this.nextButton.Text = "Next";
            }
        }

        private void encodingsList_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The source code page is stored as soon as the selection changes, not only at
            // CollectSettings time.
            if (this.Site == null || !this.Site.DesignMode)
                AppCore.AppSettings.SourceCharset = AppCore.AppSettings.GetCodePageByIndex(encodingsList.SelectedIndex);
        }
        private void settingsButton_Click(object sender, EventArgs e)
        {
            RegistrationForm dlg = new RegistrationForm();
            dlg.ShowDialog();
        }
        /// <summary>
        /// Double-clicking a sheet opens its parent file, because a sheet node's text is only the
        /// sheet name.
        /// </summary>
        private void preview(object sender, EventArgs e)
        {
            if (this.filesTree.SelectedNode != null)
            {
                string filename = this.filesTree.SelectedNode.Text;
                if (this.filesTree.SelectedNode.Parent != null)
                    filename = this.filesTree.SelectedNode.Parent.Text;
                this.OpenFile(filename);
            }
        }
        /// <summary>
        /// Rebuilds AppInfo.Tables from scratch. A file is added if it is checked or has at least
        /// one checked sheet, mapped to the names of its checked sheets. Unchecked a.xls with S1
        /// checked and S2 not gives a.xls → ["S1"]; checked b.dbf with no sheets gives b.dbf → [].
        /// Returns whether any file was added.
        /// </summary>
        private bool CollectSources()
        {
            bool flag = false;
            AppCore.AppInfo.Tables.Clear();
            foreach (TreeNode node in filesTree.Nodes)
            {
                if (node.Parent == null)
                {
                    List<String> checkedSheets = new List<string>();
                    if (node.Nodes.Count > 0)
                    {
                        foreach (TreeNode n in node.Nodes)
                        {
                            if (n.Checked)
                                checkedSheets.Add(n.Text);
                        }   
                    }
                    if (node.Checked || checkedSheets.Count > 0)
                    {
                        AppCore.AppInfo.Tables.Add(node.Text, checkedSheets.ToArray());
                        flag = true;
                    }
                }
            }
            return flag;
        }
        private void browseMenu_Opening(object sender, CancelEventArgs e)
        {
        }
        /// <summary>
        /// Opens the menu at the button's bottom-left corner. The point is converted to screen
        /// coordinates because ContextMenuStrip.Show(Point) expects them.
        /// </summary>
        private void BrowseButton_Click(object sender, EventArgs e)
        {
            var btn = (Button)sender;
            var p = new Point(0, btn.Height);
            p = btn.PointToScreen(p);
            this.browseMenu.Show(p);
        }

        /// <summary>
        /// Keeps a recent-paths list: inserts p at the top, removes the first later item equal to
        /// it, then trims to 15 items. With [B, A, C] and p = A, the list becomes [A, B, A, C],
        /// then [A, B, C]. A null p inserts nothing, but the list is still trimmed.
        /// </summary>
        private void addToPath(string p)
        {
            if (p != null) outputBox.Items.Insert(0, p);
            for (int i = 1; i < outputBox.Items.Count; i++)
            {
                if ((string)outputBox.Items[i] == p)
                {
                    outputBox.Items.RemoveAt(i);
                    break;
                }
            }
            while (outputBox.Items.Count > 15)
                outputBox.Items.RemoveAt(15);
        }

        /// <summary>
        /// Ignores blank paths and paths equal to the stored OutputFile. Otherwise it records the
        /// path in the recent list and stores the trimmed text both in the settings and in the box.
        /// </summary>
        private void saveOutputPath(string p)
        {
            if (p.Trim().Length == 0) return;
            if (AppCore.AppSettings.OutputFile == p) return;
            addToPath(p);
            AppCore.AppSettings.OutputFile = outputBox.Text = p.Trim();
        }
        private void OutFileClick(object sender, EventArgs e)
        {
            if (this.saveFileDlg.ShowDialog() == DialogResult.OK)
                this.saveOutputPath(this.saveFileDlg.FileName);
        }
        private void OutFolderClick(object sender, EventArgs e)
        {
            // The folder dialog is disposed by using when it closes. A chosen folder goes through
            // the same saveOutputPath rules as a file.
            using (FolderBrowserDialog dlg = new FolderBrowserDialog())
            {
                dlg.Description = "Select a folder";
                if (dlg.ShowDialog() == DialogResult.OK)
                    this.saveOutputPath(dlg.SelectedPath);
            }
        }
        private void separate_CheckedChanged(object sender, EventArgs e)
        {
            // Stored at once, so it is already set when CollectSettings and SaveSettings run.
            AppCore.AppSettings.SeparateFiles = this.separate.Checked;
        }
        /// <summary>
        /// Each radio handler fires both for the button being checked and for the one being
        /// unchecked. Only the checked one writes, so each change stores its action once.
        /// </summary>
        private void fileOverwrite_CheckedChanged(object sender, EventArgs e)
        {
            if ((sender as RadioButton).Checked)
                AppCore.AppSettings.OverwriteFile = ConflictAction.overwriteType;
        }
        private void fileUse_CheckedChanged(object sender, EventArgs e)
        {
            if ((sender as RadioButton).Checked)
                AppCore.AppSettings.OverwriteFile = ConflictAction.useType;
        }
        private void fileSkip_CheckedChanged(object sender, EventArgs e)
        {
            if ((sender as RadioButton).Checked)
                AppCore.AppSettings.OverwriteFile = ConflictAction.skipType;
        }
        private void fileUnique_CheckedChanged(object sender, EventArgs e)
        {
            if ((sender as RadioButton).Checked)
                AppCore.AppSettings.OverwriteFile = ConflictAction.uniqueType;
        }
        private void fileAsk_CheckedChanged(object sender, EventArgs e)
        {
            if ((sender as RadioButton).Checked)
                AppCore.AppSettings.OverwriteFile = ConflictAction.askType;
        }
        private void tableOverwrite_CheckedChanged(object sender, EventArgs e)
        {
            if ((sender as RadioButton).Checked)
                AppCore.AppSettings.OverwriteTable = ConflictAction.overwriteType;
        }
        private void tableUse_CheckedChanged(object sender, EventArgs e)
        {
            if ((sender as RadioButton).Checked)
                AppCore.AppSettings.OverwriteTable = ConflictAction.useType;
        }
        private void tableSkip_CheckedChanged(object sender, EventArgs e)
        {
            if ((sender as RadioButton).Checked)
                AppCore.AppSettings.OverwriteTable = ConflictAction.skipType;
        }
        private void tableUnique_CheckedChanged(object sender, EventArgs e)
        {
            if ((sender as RadioButton).Checked)
                AppCore.AppSettings.OverwriteTable = ConflictAction.uniqueType;
        }
        private void tableAsk_CheckedChanged(object sender, EventArgs e)
        {
            if ((sender as RadioButton).Checked)
                AppCore.AppSettings.OverwriteTable = ConflictAction.askType;
        }
        private void filesTree_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            // Sets the selection before the context menu opens, so right-clicking an unselected
            // node targets that node.
            this.filesTree.SelectedNode = e.Node;
        }
        private void outputBox_SelectedIndexChanged(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// A typed path is committed when focus leaves the box. The whole recent list is then
        /// copied into OutputFiles so SaveSettings keeps it.
        /// </summary>
        private void outputBox_Leave(object sender, EventArgs e)
        {
            this.saveOutputPath(this.outputBox.Text.Trim());
            AppCore.AppSettings.OutputFiles.Clear();
            foreach(var item in outputBox.Items)
                AppCore.AppSettings.OutputFiles.Add(item.ToString());
        }
        private void MainForm_Shown(object sender, EventArgs e)
        {
            // Sizes the single column once the form is visible, calling the resize handler with
            // null arguments, which it does not use.
            this.outputFiles_Resize(null, null);
            if (this.Site == null || !this.Site.DesignMode)
            {
                if (AppCore.AppInfo != null)
                    Text = AppCore.AppInfo.GetConverterName();
                // In batch mode the wizard is driven automatically as soon as the form is visible.
                if (AppCore.AppSettings != null && AppCore.AppSettings.Batch)
                    this.IsReadyToConvert();
            }
        }
        /// <summary>
        /// The converting guard prevents a second start. The progress panel covers the tabs, and
        /// Next becomes "Stop", which in next sets Cancelled. Settings are collected and saved
        /// before the worker starts, so the worker reads the final values.
        /// </summary>
        private void StartConversion()
        {
            if (converting)
                return;
            converting = true;
            this.backgroundPanel.BringToFront();
            nextButton.Text = "Stop";
            CollectSettings();
            AppCore.AppSettings.SaveSettings();

            // When ValidateKey returns non-null for the stored Key, MaxRecords is set to
            // uint.MaxValue; otherwise it keeps its current value.
            if (AppCore.AppSettings.ValidateKey(AppCore.AppSettings.Key) != null)
                AppCore.AppInfo.MaxRecords = uint.MaxValue;

            BackgroundWorker bw = new BackgroundWorker();                
            bw.WorkerReportsProgress = true;
            bw.DoWork += ConvertSources;
            bw.ProgressChanged += ConversionProgressChanged;
            bw.RunWorkerCompleted += ConversionCompleted;
            try
            {
                bw.RunWorkerAsync();
                // The batch usage ping is sent only after RunWorkerAsync has returned without
                // throwing.
                if (AppCore.AppSettings.Silent || AppCore.AppSettings.Batch)
                    AppCore.AppSettings.SendUsagePing("conversion-batch");
            }
            catch(Exception ex)
            {
                AppCore.AppSettings.SendUsagePing("conversion-error");
                MessageBox.Show(ex.ToString());
            }
        }
        /// <summary>
        /// Runs on the worker thread and touches no control; all UI updates go out through
        /// bw.ReportProgress. Each source's checked sheets are set as the current work. A source
        /// that fails CheckSourceExists is skipped, and a false result from ConvertAll ends the
        /// whole run after its source is closed.
        /// </summary>
        private static void ConvertSources(object sender, DoWorkEventArgs args)
        {
            BackgroundWorker bw = sender as BackgroundWorker;
            AppCore.AppInfo.ResetState();
            // The format string starts with a newline character, which is copied as is, so each
            // timestamp starts a new log line.
            AppCore.AppInfo.AppendToLog(DateTime.Now.ToString("\nyyyy.MM.dd HH:mm:ss"));
            foreach (KeyValuePair<string, Array> kvp in AppCore.AppInfo.Tables)
            {
                if (AppCore.AppInfo.Cancelled)
                    break;
                // Waits 100 ms before each source file.
                Thread.Sleep(100);
                AppCore.AppInfo.SourceFile = kvp.Key;
                AppCore.AppInfo.SelectedTables = kvp.Value;
                AppCore.AppInfo.CurrentTable = null;
                if (AppCore.AppInfo.CheckSourceExists(bw))
                {
                    bool f = AppCore.AppInfo.ConvertAll(bw);
                    AppCore.AppInfo.CloseSource();
                    if (!f) break;
                }
            }
        }
        /// <summary>
        /// Runs on the UI thread for every report from ConvertSources and sends each kind either to
        /// a log helper, the output list, the progress bar or a conflict dialog.
        /// </summary>
        private void ConversionProgressChanged(object sender, ProgressChangedEventArgs args)
        {
            ProgressArgs n = (ProgressArgs)args.UserState;
            switch (n.Kind)
            {
                case ProgressKind.StartConverting:
                    AppCore.AppInfo.LogStartConverting(this.logWindow, n.Path, n.Detail);
                    break;
                case ProgressKind.Loading:
                    AppCore.AppInfo.LogLoading(this.logWindow, n.Path);
                    break;
                case ProgressKind.OpenFailed:
                    AppCore.AppInfo.LogOpenFailed(this.logWindow, n.Path);
                    break;
                case ProgressKind.RemoveFailed:
                    AppCore.AppInfo.LogRemoveFailed(this.logWindow, n.Path);
                    break;
                case ProgressKind.OpenOrCreateFailed:
                    AppCore.AppInfo.LogOpenOrCreateFailed(this.logWindow, n.Path);
                    break;
                case ProgressKind.SaveFailed:
                    AppCore.AppInfo.LogSaveFailed(this.logWindow, n.Path);
                    break;
                case ProgressKind.Skipped:
                    AppCore.AppInfo.LogSkipped(this.logWindow, n.Path);
                    break;
                case ProgressKind.OutputFile:
                    AppCore.AppInfo.AddListItemIfMissing(this.outputFiles, n.Path);
                    break;
                case ProgressKind.Table:
                    AppCore.AppInfo.LogTable(this.logWindow, n.Path);
                    break;
                case ProgressKind.ProgressReset:
                case ProgressKind.SheetProgressReset:
                    // Both reset kinds take the bar's range from AppInfo.Progress and start from
                    // zero.
                    this.progressBar.Maximum = AppCore.AppInfo.Progress;
                    this.progressBar.Value = 0;
                    break;
                case ProgressKind.ProgressStep:
                case ProgressKind.SheetProgressStep:
                    // ProgressPercentage is used as an absolute value against that Maximum, not as
                    // a percentage. A value above Maximum makes ProgressBar throw
                    // ArgumentOutOfRangeException.
                    this.progressBar.Value = args.ProgressPercentage;
                    break;
                case ProgressKind.SkippedTable:
                    AppCore.AppInfo.LogSkippedTable(this.logWindow, n.Path);
                    break;
                case ProgressKind.Summary:
                case ProgressKind.TableSummary:
                    AppCore.AppInfo.LogSummary(this.logWindow, n.Path);
                    break;
                case ProgressKind.Message:
                    AppCore.AppInfo.LogMessage(this.logWindow, n.Path);
                    break;
                case ProgressKind.AskFileConflict:
                    // The dialog is modal on this form. The chosen action is stored before
                    // ConflictResolved.Set(), so a thread waiting on that event finds the policy
                    // already in place. The third argument is false here and true for the table
                    // case below.
                    ConflictDialog fileConflictDialog = new ConflictDialog(n.Path, n.Detail, false);
                    fileConflictDialog.ShowDialog(this);
                    AppCore.AppInfo.FileConflictPolicy = fileConflictDialog.SelectedAction;
                    fileConflictDialog.Dispose();
                    AppCore.AppInfo.ConflictResolved.Set();
                    break;
                case ProgressKind.AskTableConflict:
                    ConflictDialog tableConflictDialog = new ConflictDialog(n.Path, n.Detail, true);
                    tableConflictDialog.ShowDialog(this);
                    AppCore.AppInfo.TableConflictPolicy = tableConflictDialog.SelectedAction;
                    tableConflictDialog.Dispose();
                    AppCore.AppInfo.ConflictResolved.Set();
                    break;
            }
        }
        /// <summary>
        /// Runs on the UI thread after the worker ends. It logs cancellation or completion, fills
        /// the bar on success and resets both flags so the next press of Next means Restart. Silent
        /// mode then exits the application, and batch mode closes the form; converting is already
        /// false, so the close is not refused.
        /// </summary>
        private void ConversionCompleted(object sender, RunWorkerCompletedEventArgs args)
        {
            if (AppCore.AppInfo.Cancelled)
                AppCore.AppInfo.LogCancelled(this.logWindow);
            else
            {
                AppCore.AppInfo.LogFinished(this.logWindow);
                this.progressBar.Value = this.progressBar.Maximum;
            }
            
            converting = false;
            AppCore.AppInfo.Cancelled = false;
            nextButton.Text = "Restart";
            cancelButton.Text = "Finish";
            conversionDone = true;
            AppCore.AppSettings.SendUsagePing("conversion-complete");
            AppCore.AppInfo.AppendToLog(DateTime.Now.ToString("\nyyyy.MM.dd HH:mm:ss"));
            if (AppCore.AppSettings.Silent)
                Application.Exit();
            if (AppCore.AppSettings.Batch)
                this.Close();
        }
        /// <summary>
        /// Checking a file checks or unchecks all its sheets. Each child change raises this event
        /// again, but a child has a parent, so nothing cascades further. Checking a sheet does not
        /// change its file.
        /// </summary>
        private void filesTree_AfterCheck(object sender, TreeViewEventArgs e)
        {
            if (e.Node.Parent == null)
            {
                foreach (TreeNode node in e.Node.Nodes)
                    node.Checked = e.Node.Checked;
            }
        }
        private void outputFiles_Resize(object sender, EventArgs e)
        {
            // The only column fills the list width minus a vertical scrollbar's width, so a
            // horizontal scrollbar does not appear when the vertical one shows.
            this.outputFiles.Columns[0].Width = this.outputFiles.Size.Width - SystemInformation.VerticalScrollBarWidth;
        }
        private void outputFiles_DoubleClick(object sender, EventArgs e)
        {
            // Only the first selected item is opened; the list allows one selection at a time
            // anyway.
            if (this.outputFiles.SelectedItems.Count > 0)
                this.OpenFile(this.outputFiles.SelectedItems[0].Text);
        }
        /// <summary>
        /// A maximized window saves only the flag, so the last normal position and size remain
        /// stored. A minimized window changes nothing.
        /// </summary>
        private void saveFormSizeData()
        {
            if (this.WindowState == FormWindowState.Maximized)
            {
                AppCore.AppSettings.FormMaximized = true;
                AppCore.AppSettings.FormSaved = true;
            }
            else if (this.WindowState == FormWindowState.Normal)
            {
                AppCore.AppSettings.FormPosition = Location;
                AppCore.AppSettings.FormSize = Size;
                AppCore.AppSettings.FormMaximized = false;
                AppCore.AppSettings.FormSaved = true;
            }
        }
        private void MainForm_Load(object sender, EventArgs e)
        {
            if (this.Site == null || !this.Site.DesignMode)
            {
                if (AppCore.AppSettings != null && AppCore.AppSettings.FormSaved)
                {
                    // Position and size are restored before maximizing, so leaving the maximized
                    // state returns to the saved normal bounds.
                    if (AppCore.AppSettings.FormMaximized)
                    {    
                        Location = AppCore.AppSettings.FormPosition;
                        Size = AppCore.AppSettings.FormSize;
                        WindowState = FormWindowState.Maximized;
                    }
                    else
                    {
                        Location = AppCore.AppSettings.FormPosition;
                        Size = AppCore.AppSettings.FormSize;
                        WindowState = FormWindowState.Normal;
                    }
                }
            }
        }
        /// <summary>
        /// Tries each format hook in order and stops at the first that returns true; the plain text
        /// preview is the fallback. All hooks return false here, so this form always uses the text
        /// preview unless a subclass overrides them.
        /// </summary>
        public void OpenPathForPreview(string path)
        {
            if (showXlsPreview(path))
                return;
            else if (TryOpenFormatOne(path))
                return;
            else if (TryOpenFormatTwo(path))
                return;
            else if (TryOpenFormatThree(path))
                return;
            else
                ShowBuiltInPreview(path);
        }
        public virtual void ShowBuiltInPreview(string filename)
        {
            TextPreviewForm previewForm = new TextPreviewForm();
            previewForm.SetFile(filename);
            previewForm.Show();
        }
        public virtual bool showXlsPreview(string filename)
        {
            return false;
        }
        public virtual bool TryOpenFormatOne(string filename)
        {
            return false;
        }
        public virtual bool TryOpenFormatTwo(string filename)
        {
            return false;
        }
        public virtual bool TryOpenFormatThree(string filename)
        {
            return false;
        }
        private void helpButton_Click(object sender, EventArgs e)
        {
            AppCore.AppInfo.OpenHelpPage();
        }
        private void openPreview_Click(object sender, EventArgs e)
        {
            // The path comes from the menu's Text, where filePreviewMenu_Opening stored it.
            OpenPathForPreview(this.filePreviewMenu.Text);
        }
        private void defAction_DropDownOpening(object sender, EventArgs e)
        {
            // Exactly one of the two items shows a check mark, depending on DefaultOnDblClick.
            this.defOpen.Checked = AppCore.AppSettings.DefaultOnDblClick;
            this.defPreview.Checked = !AppCore.AppSettings.DefaultOnDblClick;
        }
        private void previewOnDoubleClick_Click(object sender, EventArgs e)
        {
            AppCore.AppSettings.DefaultOnDblClick = false;
        }
        private void openOnDoubleClick_Click(object sender, EventArgs e)
        {
            AppCore.AppSettings.DefaultOnDblClick = true;
        }
        /// <summary>
        /// Stores the target path in the menu's Text for the click handlers. On the tree a sheet
        /// node resolves to its parent file. Opening is cancelled when nothing is selected or the
        /// menu was opened from another control.
        /// </summary>
        private void filePreviewMenu_Opening(object sender, CancelEventArgs e)
        {
            if ((sender as ContextMenuStrip).SourceControl == this.filesTree)
            {
                if (this.filesTree.SelectedNode != null)
                {
                    string filename;
                    if (this.filesTree.SelectedNode.Parent != null)
                        filename = this.filesTree.SelectedNode.Parent.Text;
                    else
                        filename = this.filesTree.SelectedNode.Text;

                    // The Columns submenu is hidden whichever node is selected; the separator
                    // shows only for nodes with no children.
                    columnsItem.Visible = false;

                    selectColumnsSep.Visible = this.filesTree.SelectedNode.Nodes.Count == 0;
                    this.filePreviewMenu.Text = filename;
                }
                else
                    e.Cancel = true;
            }
            else if ((sender as ContextMenuStrip).SourceControl == this.outputFiles)
            {
                columnsItem.Visible = false;
                selectColumnsSep.Visible = false;
                if (this.outputFiles.SelectedItems.Count > 0)
                    this.filePreviewMenu.Text = this.outputFiles.SelectedItems[0].Text;
                else
                    e.Cancel = true;
            }
            else
                e.Cancel = true;
        }
        private void openInExternal_Click(object sender, EventArgs e)
        {
            // Passes the path that filePreviewMenu_Opening stored to Process.Start.
            System.Diagnostics.Process.Start(this.filePreviewMenu.Text);
        }
        private void OpenFile(string filename)
        {
            // DefaultOnDblClick chooses between the associated program and the in-app preview
            // chain.
            if (AppCore.AppSettings.DefaultOnDblClick)
                System.Diagnostics.Process.Start(filename);
            else
                OpenPathForPreview(filename);
        }
        /// <summary>
        /// Setting a root's Checked already cascades to its sheets through filesTree_AfterCheck;
        /// the inner loop sets the same values again.
        /// </summary>
        private void applyAll_Click(object sender, EventArgs e)
        {
            foreach (TreeNode node in this.filesTree.Nodes)
            {
                node.Checked = true;
                if (node.Nodes.Count > 0)

                    foreach (TreeNode subnode in node.Nodes)
                        subnode.Checked = true;
            }
        }
        private void clearAll_Click(object sender, EventArgs e)
        {
            foreach (TreeNode node in this.filesTree.Nodes)
            {
                node.Checked = false;
                if (node.Nodes.Count > 0)
                    foreach (TreeNode subnode in node.Nodes)
                        subnode.Checked = false;
            }
        }
        private void removeSelectedFiles_Click(object sender, EventArgs e)
        {
            removeFiles(sender, e);
        }
        /// <summary>
        /// Removing a node inside foreach would break the enumeration, so each removal restarts the
        /// scan until a full pass removes nothing. With [a✓, b✗, c✓] and true, a goes, then c,
        /// leaving [b]. Column selections are cleared before each file is removed.
        /// </summary>
        private void removeFilesByCheckedState(bool isChecked)
        {
            bool repeat = false;
            do
            {
                repeat = false;
                foreach (TreeNode tree in filesTree.Nodes)
                {
                    if (tree.Parent == null && tree.Checked == isChecked)
                    {
                        this.UnregisterNodeTree(tree);
                        tree.Remove();
                        repeat = true;
                        break;
                    }
                }
            } while (repeat);
        }
        private void removeCheckedFiles_Click(object sender, EventArgs e)
        {
            removeFilesByCheckedState(true);
        }
        private void removeUnchecked_Click(object sender, EventArgs e)
        {
            removeFilesByCheckedState(false);
        }
        private void removeAllFiles_Click(object sender, EventArgs e)
        {
            // Clears the tree only; the stored column selections for the removed files stay in
            // place.
            filesTree.Nodes.Clear();
        }
        private void multiRemove_Click(object sender, EventArgs e)
        {
            // Same placement as BrowseButton_Click: the remove menu opens below the button's
            // bottom-left corner.
            var btn = (Button)sender;
            var p = new Point(0, btn.Height);
            p = btn.PointToScreen(p);
            this.removeOptions.Show(p);
        }
        private void expert(object sender, EventArgs e)
        {
            // Settings and sources are collected first, so the editor works from current values.
            // The editor gets the live tree control, not a copy.
            CollectSettings();
            CollectSources();
            ParameterEditorForm advancedSettings = new ParameterEditorForm();
            advancedSettings.SourceTree = filesTree;
            advancedSettings.ShowDialog();
        }
        private void expertTargetCharset_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The output code page is stored as soon as the selection changes.
            AppCore.AppSettings.TargetCharset = AppCore.AppSettings.GetCodePageByIndex(targetCharset.SelectedIndex);
        }
        private void applyPassword_Click(object sender, EventArgs e)
        {
            // An empty box stores null instead of an empty string. The sheet lists of all files
            // are then read again with the new value.
            if (PasswordBox.Text.Length > 0)
                AppCore.AppSettings.Password = PasswordBox.Text;
            else
                AppCore.AppSettings.Password = null;
            RefreshSheetLists();
        }
        private void filesTree_KeyDown(object sender, KeyEventArgs e)
        {
            // The plus keys check everything, the minus key unchecks everything, and Insert opens
            // the add dialog. Delete removes only a selected file node, after clearing its column
            // selections.
            switch (e.KeyCode)
            {
                case Keys.Add:
                case Keys.Oemplus:
                    applyAll_Click(sender, e);
                    break;
                case Keys.OemMinus:
                    clearAll_Click(sender, e);
                    break;
                case Keys.Insert:
                    browse(sender, e);
                    break;
                case Keys.Delete:
                    if (this.filesTree.SelectedNode != null)
                        if (this.filesTree.SelectedNode.Parent == null)
                        {
                            this.UnregisterNodeTree(this.filesTree.SelectedNode);                            
                            this.filesTree.Nodes.Remove(this.filesTree.SelectedNode);
                        }
                    break;
                default:
                    break;
            }

        }
        /// <summary>
        /// Catches '-' as a character, so the same key press can also have run clearAll_Click from
        /// KeyDown. The second pass finds every node already unchecked.
        /// </summary>
        private void filesTree_KeyPress(object sender, KeyPressEventArgs e)
        {
            char keyChar = e.KeyChar;
            switch (keyChar)
            {
                default:
                    break;
                case '-':
                    clearAll_Click(sender, e);
                    return;
            }
        }
        private void selectAllColumns_Click(object sender, EventArgs e)
        {
            // Clears the stored column selection for the selected node's key.
            this.UnregisterNode(this.filesTree.SelectedNode);
        }
        private void UnregisterNode(TreeNode node)
        {
            AppCore.AppInfo.ClearColumnSelection(this.NodeKey(node));
        }
        /// <summary>
        /// Clears the selections of the direct children first, then the node's own.
        /// </summary>
        public void UnregisterNodeTree(TreeNode node)
        {
            foreach (TreeNode n in node.Nodes)
                this.UnregisterNode(n);
            this.UnregisterNode(node);

        }
        /// <summary>
        /// A root's key is its path; a sheet's key is "path|sheet", for example
        /// "C:\in\a.xls|Sheet1". A null node gives null.
        /// </summary>
        private string NodeKey(TreeNode n)
        {
            if (n == null)
                return null;
            if (n.Parent == null)
                return n.Text;
            else
                return n.Parent.Text + "|" + n.Text;
        }
        private void selectCertainColumns_Click(object sender, EventArgs e)
        {
            // The dialog gets the field list that GetMappings returns for the selected file or
            // sheet.
            ColumnsBuilderForm dlg = new ColumnsBuilderForm();
            dlg.SetFields(GetSelectedFields());
            dlg.ShowDialog();
        }
        /// <summary>
        /// Assumes a selected node: a root asks for the file's mappings with a null sheet, and a
        /// sheet asks with its parent path and its own name.
        /// </summary>
        private List<DbfField> GetSelectedFields()
        {
            List<DbfField> fields = null;
            if (this.filesTree.SelectedNode.Parent == null)
                fields = AppCore.AppInfo.GetMappings(this.filesTree.SelectedNode.Text, null);
            else
                fields = AppCore.AppInfo.GetMappings(this.filesTree.SelectedNode.Parent.Text, this.filesTree.SelectedNode.Text);
            return fields;
        }
        private void columnsItem_DropDownOpening(object sender, EventArgs e)
        {
            // Looks in the INI file at ColumnsPath using the selected node's key. Any entries
            // there mean a column selection exists, so the "certain columns" item is checked;
            // otherwise "all columns" is checked.
            IniFile ini = new IniFile(AppCore.AppSettings.ColumnsPath, this.NodeKey(this.filesTree.SelectedNode));
            bool c = ini.HasEntries();
            selectAllColumns.Checked = !c;
            selectCertainColumns.Checked = c;
        }
    }
}
