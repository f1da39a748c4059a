/*
 * Builds a checkable list of command-line parameters from the current settings and the source
 * tree, and turns the checked entries into a command line, an INI file, a BAT file or a shortcut.
 * On Load the Add methods fill the list in a fixed order, RemoveExcludedItems prunes it and
 * UpdateCommandLine renders the text box; every later check change renders it again. Lines
 * starting with ";" are headers: they are left out of the command line but written to INI files as
 * comments. BAT files and shortcuts both run the executable with "@" and an INI file of the same
 * base name, which is written next to them.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;

namespace App.Forms.Editor
{
    /// <summary>
    /// Command line editor
    /// </summary>
    public class ParameterEditorForm : Form
    {
        /// <summary>
        /// Source tree
        /// </summary>
        public TreeView SourceTree;
        /// <summary>
        /// Scratch item reused while AddSourceParameters builds rows; it carries no state between
        /// calls.
        /// </summary>
        private ListViewItem currentItem;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.SplitContainer splitContainer;
        private System.Windows.Forms.ListView paramList;
        private System.Windows.Forms.ColumnHeader parameterColumn;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel;
        private System.Windows.Forms.TextBox paramLine;
        private System.Windows.Forms.GroupBox fileGroupBox;
        private System.Windows.Forms.Button iniButton;
        private System.Windows.Forms.Button batButton;
        private System.Windows.Forms.Button shortcutButton;
        private System.Windows.Forms.Panel closePanel;
        private System.Windows.Forms.Button closeButton;
        private System.Windows.Forms.Panel actionPanel;
        private System.Windows.Forms.Button applyButton;
        private System.Windows.Forms.Button copyButton;
        private System.Windows.Forms.SaveFileDialog saveFileDialog;
        private System.Windows.Forms.CheckBox keyCheck;

        /// <summary>
        /// Command line editor
        /// </summary>
        public ParameterEditorForm()
        {
            Bootstrap.Initializer.EnsureInitialized();
            InitializeComponent();
            // Keeps the bottom area (command line and buttons) at least 120 pixels tall; because
            // Panel2 is the fixed panel, resizing the form grows or shrinks only the list.
            splitContainer.Panel2MinSize = 120;
        }

        /// <summary>
        /// Header rows are checked so that SaveIniFile writes them, and tinted so they stand apart;
        /// UpdateCommandLine skips them because their text starts with ";".
        /// </summary>
        private ListViewItem CreateHeaderItem(string text)
        {
            return new ListViewItem(text) { Checked = true, BackColor = System.Drawing.Color.LightCyan };
        }

        /// <summary>
        /// -- Source parameters --
        /// </summary>
        public void AddSourceParameters()
        {
            paramList.Items.Add(CreateHeaderItem("; -- Source parameters -- "));
            System.Collections.Generic.List<string> checkedTables;
            bool hasUnchecked;
            string tableParam;
            // SourceTree must be assigned before the form loads, because Load calls this method
            // and it reads the nodes directly.
            foreach (TreeNode node in this.SourceTree.Nodes)
            {
                // Nodes in a TreeView's root collection have no parent, so each root becomes one
                // row, checked the same way as its node.
                if (node.Parent == null)
                {
                    currentItem = new ListViewItem(node.Text);
                    currentItem.Checked = node.Checked;
                    paramList.Items.Add(currentItem);
                    checkedTables = new System.Collections.Generic.List<string>();
                    hasUnchecked = false;
                    if (node.Nodes.Count > 0)
                    {
                        foreach (TreeNode child in node.Nodes)
                        {
                            if (child.Checked)
                            {
                                checkedTables.Add(child.Text);
                            }
                            else
                            {
                                hasUnchecked = true;
                            }
                        }
                    }
                    // Table filters are added only for a partial selection. With three child
                    // tables of which two are checked, two "-table=" rows follow the root row. If
                    // all or none are checked, no table rows are added and the root row alone
                    // stands for the source.
                    if (hasUnchecked && (checkedTables.Count > 0))
                    {
                        foreach (string table in checkedTables)
                        {
                            tableParam = "-table=" + table;
                            currentItem = new ListViewItem(tableParam);
                            currentItem.Checked = true;
                            paramList.Items.Add(currentItem);
                        }
                    }
                }
            }
            paramList.Items.Add(App.AppCore.AppSettings.CharsetInItem());
            paramList.Items.Add(App.AppCore.AppSettings.PasswordItem());
        }

        /// <summary>
        /// -- Output parameters --
        /// </summary>
        public void AddOutputParameters()
        {
            paramList.Items.Add(CreateHeaderItem("; -- Output parameters -- "));
            paramList.Items.Add(App.AppCore.AppSettings.OutputItem());
            paramList.Items.Add(App.AppCore.AppSettings.SheetItem());
            paramList.Items.Add(App.AppCore.AppSettings.SeparateItem());
            paramList.Items.Add(App.AppCore.AppSettings.CharsetOutItem());
            paramList.Items.Add(App.AppCore.AppSettings.FilesItem());
            paramList.Items.Add(App.AppCore.AppSettings.TablesItem());
        }

        /// <summary>
        /// -- Options --
        /// </summary>
        public void AddOptions()
        {
            paramList.Items.Add(CreateHeaderItem("; -- Options -- "));
            paramList.Items.Add(App.AppCore.AppSettings.HeaderItem());
            paramList.Items.Add(App.AppCore.AppSettings.BodyItem());
            paramList.Items.Add(App.AppCore.AppSettings.TypesItem());
            paramList.Items.Add(App.AppCore.AppSettings.RecordsItem());
            paramList.Items.Add(App.AppCore.AppSettings.FieldsItem());
            paramList.Items.Add(App.AppCore.AppSettings.EmptyDelimiterItem());
            paramList.Items.Add(App.AppCore.AppSettings.QuotesItem());
            paramList.Items.Add(App.AppCore.AppSettings.AllInQuotesItem());
            paramList.Items.Add(App.AppCore.AppSettings.BeforeSlashItem());
            paramList.Items.Add(App.AppCore.AppSettings.BeforeQuotesItem());
            paramList.Items.Add(App.AppCore.AppSettings.RemoveCrlfItem());
            paramList.Items.Add(App.AppCore.AppSettings.SpacesItem());
            paramList.Items.Add(App.AppCore.AppSettings.CrlfItem());
            paramList.Items.Add(App.AppCore.AppSettings.DateFormatItem());
            paramList.Items.Add(App.AppCore.AppSettings.NullDateItem());
            paramList.Items.Add(App.AppCore.AppSettings.LogicalItem());
            paramList.Items.Add(App.AppCore.AppSettings.BlockSizeItem());
            paramList.Items.Add(App.AppCore.AppSettings.DriverItem());
            paramList.Items.Add(App.AppCore.AppSettings.SkipDeletedItem());
            paramList.Items.Add(App.AppCore.AppSettings.RecallItem());
            paramList.Items.Add(App.AppCore.AppSettings.RecordNumbersItem());
            paramList.Items.Add(App.AppCore.AppSettings.DeletionMarkItem());
            paramList.Items.Add(App.AppCore.AppSettings.CDataItem());
            paramList.Items.Add(App.AppCore.AppSettings.BracketsItem());
            paramList.Items.Add(App.AppCore.AppSettings.BackticksItem());
            paramList.Items.Add(App.AppCore.AppSettings.FieldNamesNameItem());
            paramList.Items.Add(App.AppCore.AppSettings.AddGoItem());
            paramList.Items.Add(App.AppCore.AppSettings.DropTableItem());
            paramList.Items.Add(App.AppCore.AppSettings.TypeItem());
            paramList.Items.Add(App.AppCore.AppSettings.EmptyQuotesTypeItem());
            paramList.Items.Add(App.AppCore.AppSettings.FirstLineItem());
            paramList.Items.Add(App.AppCore.AppSettings.AllCharacterItem());
            paramList.Items.Add(App.AppCore.AppSettings.UpperNamesItem());
            paramList.Items.Add(App.AppCore.AppSettings.MemoCharacterItem());
            paramList.Items.Add(App.AppCore.AppSettings.PrecisionItem());
            paramList.Items.Add(App.AppCore.AppSettings.SpacingItem());
            paramList.Items.Add(App.AppCore.AppSettings.SkipZeroesItem());
            paramList.Items.Add(App.AppCore.AppSettings.MaxFileSizeItem());
            paramList.Items.Add(App.AppCore.AppSettings.StartRowItem());
        }

        /// <summary>
        /// -batch, -silent and log file parameters
        /// </summary>
        public void AddWindowParameters()
        {
            paramList.Items.Add(CreateHeaderItem("; -- -batch displays the main window -- "));
            paramList.Items.Add(App.AppCore.AppSettings.BatchItem());
            paramList.Items.Add(CreateHeaderItem("; -- -silent hides the main window -- "));
            paramList.Items.Add(App.AppCore.AppSettings.SilentItem());
            paramList.Items.Add(CreateHeaderItem("; -- provide a log file name if necessary -- "));
            paramList.Items.Add(App.AppCore.AppSettings.LogFileItem());
        }

        /// <summary>
        /// Column widths and types
        /// </summary>
        public void AddListParameters()
        {
            paramList.Items.Add(App.AppCore.AppSettings.ColumnWidthsItem());
            paramList.Items.Add(App.AppCore.AppSettings.ColumnTypesItem());
            // Items added from plain strings start unchecked, so these "-ct=" and "-byte=" rows
            // appear in the list but stay out of every output until the user checks them.
            foreach (string ct in App.AppCore.AppSettings.ExtraColumnTypes)
            {
                paramList.Items.Add("-ct=" + ct);
            }
            foreach (string byteValue in App.AppCore.AppSettings.ByteColumns)
            {
                paramList.Items.Add("-byte=" + byteValue);
            }
        }

        /// <summary>
        /// Remove empty lines and excluded parameters
        /// </summary>
        public void RemoveExcludedItems()
        {
            // Walking backward keeps the remaining indices valid while rows with empty text are
            // removed.
            for (int i = paramList.Items.Count - 1; i >= 0; i--)
            {
                if (paramList.Items[i].Text == "")
                {
                    paramList.Items.RemoveAt(i);
                }
            }
            // Each returned string is treated as a prefix. For each prefix only the first item
            // whose text starts with it is removed, and the break leaves the foreach before the
            // changed collection is enumerated again.
            System.Collections.Generic.List<string> excluded = App.AppCore.AppSettings.CreateEmptyNameList();
            foreach (string prefix in excluded)
            {
                foreach (ListViewItem item in paramList.Items)
                {
                    if (item.Text.StartsWith(prefix))
                    {
                        paramList.Items.Remove(item);
                        break;
                    }
                }
            }
        }

        private void ParameterEditorForm_Load(object sender, System.EventArgs e)
        {
            // Order matters: the list must be complete and pruned before UpdateCommandLine renders
            // it, and the sections appear in the list, the INI file and the command line in this
            // order.
            AddSourceParameters();
            AddOutputParameters();
            AddOptions();
            AddWindowParameters();
            AddListParameters();
            RemoveExcludedItems();
            UpdateCommandLine();
            // Without a stored key the check box cannot be turned on, so neither the INI file nor
            // the copied text gets a "-key=" line.
            if (App.AppCore.AppSettings.Key == null || App.AppCore.AppSettings.Key.Length == 0)
            {
                keyCheck.Enabled = false;
            }
            // The tooltip appears after one second and stays for five seconds.
            new ToolTip { AutoPopDelay = 5000, InitialDelay = 1000, ReshowDelay = 500 }.SetToolTip(keyCheck, "Switch it ON if you want to include your registration code to the list of parameters");
        }

        private void CloseButton_Click(object sender, System.EventArgs e)
        {
            Close();
        }

        private void IniButton_Click(object sender, System.EventArgs e)
        {
            // The filter is set on every click because one SaveFileDialog is shared by all three
            // file buttons.
            saveFileDialog.Filter = "INI files|*.ini";
            if (saveFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                SaveIniFile(saveFileDialog.FileName);
            }
        }

        private void ShortcutButton_Click(object sender, System.EventArgs e)
        {
            saveFileDialog.Filter = "Shortcut files|*.lnk";
            if (saveFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                // The INI path is the chosen name with its extension swapped, e.g.
                // "C:\Jobs\run.lnk" gives "C:\Jobs\run.ini". The shortcut points to that file,
                // which is written right after it.
                string iniPath = System.IO.Path.ChangeExtension(saveFileDialog.FileName, ".ini");
                CreateShortcut(saveFileDialog.FileName, iniPath);
                SaveIniFile(iniPath);
            }
        }

        private void BatButton_Click(object sender, System.EventArgs e)
        {
            saveFileDialog.Filter = "BAT files|*.bat";
            if (saveFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                // Same pairing as for shortcuts: "run.bat" gets "run.ini" beside it, and the BAT
                // line refers to that INI file.
                string iniPath = System.IO.Path.ChangeExtension(saveFileDialog.FileName, ".ini");
                CreateBatFile(saveFileDialog.FileName, iniPath);
                SaveIniFile(iniPath);
            }
        }

        private void SaveIniFile(string path)
        {
            try
            {
                // UTF-8 without a byte order mark; an existing file is overwritten, not appended
                // to.
                System.Text.Encoding encoding = new System.Text.UTF8Encoding(false);
                using (System.IO.StreamWriter writer = new System.IO.StreamWriter(path, false, encoding))
                {
                    writer.AutoFlush = true;
                    writer.WriteLine("; This file was created by " + App.AppCore.AppInfo.GetConverterName());
                    // The second comment line shows how to pass this file to the program with the
                    // "@" prefix.
                    writer.WriteLine("; you can use it as " + App.AppCore.AppInfo.GetProductCode() + ".exe @" + path);
                    writer.WriteLine("");
                    string line;
                    foreach (ListViewItem item in paramList.Items)
                    {
                        if (item.Checked)
                        {
                            line = item.Text;
                            // A header row gets a blank line before and after it, so each section
                            // stands apart in the INI file.
                            if (line.StartsWith(";"))
                            {
                                writer.WriteLine("");
                            }
                            writer.WriteLine(line);
                            if (line.StartsWith(";"))
                            {
                                writer.WriteLine("");
                            }
                        }
                    }
                    // The key is written last, only when the check box is on and a non-empty key
                    // exists.
                    if (((keyCheck.Checked) && (App.AppCore.AppSettings.Key != null)) && (App.AppCore.AppSettings.Key.Length > 0))
                    {
                        writer.WriteLine("");
                        writer.WriteLine("; Thank you for support!");
                        writer.WriteLine("");
                        writer.WriteLine("-key=" + App.AppCore.AppSettings.Key);
                        writer.WriteLine("");
                    }
                    writer.Flush();
                    writer.Close();
                }
            }
            catch (Exception)
            {
                // Any failure while opening or writing, such as a bad path or denied access, ends
                // here and only shows this message.
                MessageBox.Show("Cannot create INI file" + Environment.NewLine + path);
            }
        }

        private void CreateShortcut(string shortcutPath, string iniPath)
        {
            try
            {
                // The shortcut targets the running executable itself, and its icon comes from the
                // same file.
                string exePath = System.Diagnostics.Process.GetCurrentProcess().MainModule.FileName;
                string iniArg = iniPath;
                // The INI path is quoted when it contains a space, so it reaches the program as
                // one argument. The target path needs no quotes because it is a separate shortcut
                // field.
                if (iniArg.Contains<char>(' '))
                {
                    iniArg = ("\"" + iniArg) + "\"";
                }
                IWshRuntimeLibrary.WshShell shell = new IWshRuntimeLibrary.WshShell();
                IWshRuntimeLibrary.WshShortcut shortcut = (IWshRuntimeLibrary.WshShortcut)shell.CreateShortcut(shortcutPath);
                shortcut.TargetPath = exePath;
                // ",0" selects the first icon stored in the executable.
                shortcut.IconLocation = exePath + ",0";
                shortcut.WorkingDirectory = Application.StartupPath;
                // Produces an argument such as " @C:\Jobs\run.ini", which tells the program to
                // read its parameters from that INI file.
                shortcut.Arguments = " @" + iniArg;
                shortcut.Save();
            }
            catch (Exception)
            {
                MessageBox.Show("Cannot create LNK file" + Environment.NewLine + shortcutPath);
            }
        }

        private void CreateBatFile(string batPath, string iniPath)
        {
            try
            {
                string exePath = System.Diagnostics.Process.GetCurrentProcess().MainModule.FileName;
                // Both paths are quoted only when they contain a space. This gives a line such as
                // "C:\Program Files\App\app.exe" @C:\Jobs\run.ini.
                if (exePath.Contains<char>(' '))
                {
                    exePath = ("\"" + exePath) + "\"";
                }
                string iniArg = iniPath;
                if (iniArg.Contains<char>(' '))
                {
                    iniArg = ("\"" + iniArg) + "\"";
                }
                System.Text.Encoding encoding = new System.Text.UTF8Encoding(false);
                using (System.IO.StreamWriter writer = new System.IO.StreamWriter(batPath, false, encoding))
                {
                    writer.AutoFlush = true;
                    writer.WriteLine((exePath + " @") + iniArg);
                    writer.Flush();
                    writer.Close();
                }
            }
            catch (Exception)
            {
                MessageBox.Show("Cannot create BAT file" + Environment.NewLine + batPath);
            }
        }

        private void ParamList_ItemChecked(object sender, ItemCheckedEventArgs e)
        {
            // Each check or uncheck rebuilds the whole command line from scratch rather than
            // editing the text in place.
            UpdateCommandLine();
        }

        private void UpdateCommandLine()
        {
            string commandLine = "";
            // Taken from the current process, so the command line always names the executable that
            // is actually running.
            string exePath = System.Diagnostics.Process.GetCurrentProcess().MainModule.FileName;
            if (exePath.Contains<char>(' '))
            {
                exePath = ("\"" + exePath) + "\"";
            }
            commandLine = exePath;
            string text;
            foreach (ListViewItem item in paramList.Items)
            {
                if (item.Checked)
                {
                    text = item.Text;
                    // Header rows are skipped. Any other checked item containing a space is quoted
                    // whole, so -output=C:\My Data\out.csv becomes "-output=C:\My Data\out.csv".
                    if (!(text.StartsWith(";")))
                    {
                        if (text.Contains<char>(' '))
                        {
                            text = ("\"" + text) + "\"";
                        }
                        commandLine = (commandLine + " ") + text;
                    }
                }
            }
            this.paramLine.Text = commandLine;
        }

        private void ParamList_Resize(object sender, System.EventArgs e)
        {
            // Leaves room for the scroll bar. For example, a list 549 pixels wide with 17-pixel
            // scroll bars gets a 515-pixel column.
            paramList.Columns[0].Width = paramList.Size.Width - SystemInformation.VerticalScrollBarWidth * 2;
        }

        private void CopyButton_Click(object sender, System.EventArgs e)
        {
            // The REM line makes the clipboard text usable as a batch file. The key, when
            // included, is appended to the end of the command line without quotes.
            string text = "REM using INI files is more convenient because a command line is shorter" + Environment.NewLine + paramLine.Text;
            if ((keyCheck.Checked) && ((App.AppCore.AppSettings.Key != null) && (App.AppCore.AppSettings.Key.Length > 0)))
            {
                text = (text + " -key=") + App.AppCore.AppSettings.Key;
            }
            text = text + Environment.NewLine;
            Clipboard.SetText(text);
        }

        protected override void Dispose(bool disposing)
        {
            // The components container is disposed only when managed resources are being released.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out a horizontal split with the checkable list on top. Below it sits a two-column
        /// table holding the command-line text box, the Copy and key panel, the three file buttons
        /// and Close. keyCheck has no handler, so toggling it does not refresh the text box; its
        /// state is read only when saving or copying.
        /// </summary>
        private void InitializeComponent()
        {
            splitContainer = new System.Windows.Forms.SplitContainer();
            paramList = new System.Windows.Forms.ListView();
            parameterColumn = new System.Windows.Forms.ColumnHeader();
            tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            paramLine = new System.Windows.Forms.TextBox();
            fileGroupBox = new System.Windows.Forms.GroupBox();
            iniButton = new System.Windows.Forms.Button();
            batButton = new System.Windows.Forms.Button();
            shortcutButton = new System.Windows.Forms.Button();
            closePanel = new System.Windows.Forms.Panel();
            closeButton = new System.Windows.Forms.Button();
            actionPanel = new System.Windows.Forms.Panel();
            keyCheck = new System.Windows.Forms.CheckBox();
            applyButton = new System.Windows.Forms.Button();
            copyButton = new System.Windows.Forms.Button();
            saveFileDialog = new System.Windows.Forms.SaveFileDialog();
            splitContainer.Panel1.SuspendLayout();
            splitContainer.Panel2.SuspendLayout();
            splitContainer.SuspendLayout();
            tableLayoutPanel.SuspendLayout();
            fileGroupBox.SuspendLayout();
            closePanel.SuspendLayout();
            actionPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            splitContainer.Anchor = (System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right));
            splitContainer.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            splitContainer.Location = new System.Drawing.Point(0, 0);
            splitContainer.Name = "splitContainer1";
            splitContainer.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            splitContainer.Panel1.Controls.Add(paramList);
            // 
            // splitContainer1.Panel2
            // 
            splitContainer.Panel2.Controls.Add(tableLayoutPanel);
            splitContainer.Size = new System.Drawing.Size(555, 480);
            splitContainer.SplitterDistance = 337;
            splitContainer.TabIndex = 2;
            // 
            // paramList
            // 
            paramList.Anchor = (System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right));
            paramList.CheckBoxes = true;
            paramList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] { parameterColumn });
            paramList.Font = new System.Drawing.Font("Courier New", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            paramList.FullRowSelect = true;
            paramList.GridLines = true;
            paramList.Location = new System.Drawing.Point(3, 3);
            paramList.Name = "paramList";
            paramList.Size = new System.Drawing.Size(549, 331);
            paramList.TabIndex = 1;
            paramList.UseCompatibleStateImageBehavior = false;
            paramList.View = System.Windows.Forms.View.Details;
            paramList.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(ParamList_ItemChecked);
            paramList.Resize += new System.EventHandler(ParamList_Resize);
            // 
            // columnHeader1
            // 
            parameterColumn.Text = "Parameter";
            parameterColumn.Width = 509;
            // 
            // tableLayoutPanel1
            // 
            tableLayoutPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            tableLayoutPanel.ColumnCount = 2;
            tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 110F));
            tableLayoutPanel.Controls.Add(paramLine, 0, 0);
            tableLayoutPanel.Controls.Add(fileGroupBox, 0, 1);
            tableLayoutPanel.Controls.Add(closePanel, 1, 1);
            tableLayoutPanel.Controls.Add(actionPanel, 1, 0);
            tableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            tableLayoutPanel.Name = "tableLayoutPanel1";
            tableLayoutPanel.RowCount = 2;
            tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 53F));
            tableLayoutPanel.Size = new System.Drawing.Size(552, 139);
            tableLayoutPanel.TabIndex = 2;
            // 
            // paramLine
            // 
            paramLine.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            paramLine.Location = new System.Drawing.Point(3, 3);
            paramLine.Multiline = true;
            paramLine.Name = "paramLine";
            paramLine.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            paramLine.Size = new System.Drawing.Size(436, 80);
            paramLine.TabIndex = 0;
            // 
            // groupBox1
            // 
            fileGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            fileGroupBox.Controls.Add(iniButton);
            fileGroupBox.Controls.Add(batButton);
            fileGroupBox.Controls.Add(shortcutButton);
            fileGroupBox.Location = new System.Drawing.Point(3, 89);
            fileGroupBox.Name = "groupBox1";
            fileGroupBox.Size = new System.Drawing.Size(436, 47);
            fileGroupBox.TabIndex = 2;
            fileGroupBox.TabStop = false;
            // 
            // ini
            // 
            iniButton.Location = new System.Drawing.Point(293, 15);
            iniButton.Name = "ini";
            iniButton.Size = new System.Drawing.Size(138, 23);
            iniButton.TabIndex = 2;
            iniButton.Text = "Create .INI file";
            iniButton.UseVisualStyleBackColor = true;
            iniButton.Click += new System.EventHandler(IniButton_Click);
            // 
            // bat
            // 
            batButton.Location = new System.Drawing.Point(150, 15);
            batButton.Name = "bat";
            batButton.Size = new System.Drawing.Size(138, 23);
            batButton.TabIndex = 1;
            batButton.Text = "Create .BAT file";
            batButton.UseVisualStyleBackColor = true;
            batButton.Click += new System.EventHandler(BatButton_Click);
            // 
            // shortcut
            // 
            shortcutButton.Location = new System.Drawing.Point(6, 15);
            shortcutButton.Name = "shortcut";
            shortcutButton.Size = new System.Drawing.Size(138, 23);
            shortcutButton.TabIndex = 0;
            shortcutButton.Text = "Create Shortcut";
            shortcutButton.UseVisualStyleBackColor = true;
            shortcutButton.Click += new System.EventHandler(ShortcutButton_Click);
            // 
            // panel1
            // 
            closePanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            closePanel.Controls.Add(closeButton);
            closePanel.Location = new System.Drawing.Point(445, 89);
            closePanel.Name = "panel1";
            closePanel.Size = new System.Drawing.Size(104, 47);
            closePanel.TabIndex = 4;
            // 
            // close
            // 
            closeButton.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            closeButton.Location = new System.Drawing.Point(0, 15);
            closeButton.Name = "close";
            closeButton.Size = new System.Drawing.Size(104, 23);
            closeButton.TabIndex = 4;
            closeButton.Text = "Close";
            closeButton.UseVisualStyleBackColor = true;
            closeButton.Click += new System.EventHandler(CloseButton_Click);
            // 
            // panel2
            // 
            actionPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            actionPanel.Controls.Add(keyCheck);
            actionPanel.Controls.Add(applyButton);
            actionPanel.Controls.Add(copyButton);
            actionPanel.Location = new System.Drawing.Point(445, 3);
            actionPanel.Name = "panel2";
            actionPanel.Size = new System.Drawing.Size(104, 80);
            actionPanel.TabIndex = 5;
            // 
            // keyCheck
            // 
            keyCheck.Location = new System.Drawing.Point(1, 30);
            keyCheck.Name = "keyCheck";
            keyCheck.Size = new System.Drawing.Size(103, 24);
            keyCheck.TabIndex = 6;
            keyCheck.Text = "Add reg. code";
            keyCheck.UseVisualStyleBackColor = true;
            // 
            // apply
            // 
            applyButton.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            applyButton.Location = new System.Drawing.Point(0, 57);
            applyButton.Name = "apply";
            applyButton.Size = new System.Drawing.Size(104, 23);
            applyButton.TabIndex = 5;
            applyButton.Text = "Apply";
            applyButton.UseVisualStyleBackColor = true;
            applyButton.Visible = false;
            // 
            // parse
            // 
            copyButton.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            copyButton.Location = new System.Drawing.Point(0, 0);
            copyButton.Name = "parse";
            copyButton.Size = new System.Drawing.Size(104, 23);
            copyButton.TabIndex = 4;
            copyButton.Text = "Copy";
            copyButton.UseVisualStyleBackColor = true;
            copyButton.Click += new System.EventHandler(CopyButton_Click);
            // 
            // clEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(554, 482);
            this.Controls.Add(splitContainer);
            this.MinimumSize = new System.Drawing.Size(570, 420);
            this.Name = "clEditor";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Command line parameters editor";
            this.Load += new System.EventHandler(ParameterEditorForm_Load);
            splitContainer.Panel1.ResumeLayout(false);
            splitContainer.Panel2.ResumeLayout(false);
            splitContainer.ResumeLayout(false);
            tableLayoutPanel.ResumeLayout(false);
            tableLayoutPanel.PerformLayout();
            fileGroupBox.ResumeLayout(false);
            closePanel.ResumeLayout(false);
            actionPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }


}
