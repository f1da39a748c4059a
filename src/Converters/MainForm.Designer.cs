namespace Transfer.Forms
{
    public partial class MainForm
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TabControl tabControl;
        private System.Windows.Forms.TabPage inputPage;
        private System.Windows.Forms.TabPage outputPage;
        private System.Windows.Forms.Button cancelButton;
        private System.Windows.Forms.Button nextButton;
        private System.Windows.Forms.Button helpButton;
        private System.Windows.Forms.Button settingsButton;
        private System.Windows.Forms.TreeView filesTree;
        private System.Windows.Forms.ComboBox encodingsList;
        private System.Windows.Forms.Button removeFilesButton;
        private System.Windows.Forms.Button addFilesButton;
        private System.Windows.Forms.CheckBox separate;
        private System.Windows.Forms.Button browseButton;
        private System.Windows.Forms.ComboBox outputBox;
        private System.Windows.Forms.GroupBox existingTables;
        private System.Windows.Forms.RadioButton overT5;
        private System.Windows.Forms.RadioButton overT4;
        private System.Windows.Forms.RadioButton overT3;
        private System.Windows.Forms.RadioButton overT2;
        private System.Windows.Forms.RadioButton overT1;
        private System.Windows.Forms.GroupBox existingFiles;
        private System.Windows.Forms.RadioButton overF5;
        private System.Windows.Forms.RadioButton overF4;
        private System.Windows.Forms.RadioButton overF3;
        private System.Windows.Forms.RadioButton overF2;
        private System.Windows.Forms.RadioButton overF1;
        private System.Windows.Forms.Panel backgroundPanel;
        public System.Windows.Forms.TabPage OptionsTab;
        private System.Windows.Forms.OpenFileDialog openFileDlg;
        private System.Windows.Forms.SaveFileDialog saveFileDlg;
        private System.Windows.Forms.Panel processPanel;
        private System.Windows.Forms.ListView outputFiles;
        private System.Windows.Forms.ColumnHeader fileNameColumn;
        private System.Windows.Forms.TextBox logWindow;
        private System.Windows.Forms.ProgressBar progressBar;
        private System.Windows.Forms.ContextMenuStrip browseMenu;
        private System.Windows.Forms.ToolStripMenuItem selectFileItem;
        private System.Windows.Forms.ToolStripMenuItem selectFolderItem;
        private System.Windows.Forms.ContextMenuStrip filePreviewMenu;
        private System.Windows.Forms.ToolStripMenuItem openPreview;
        private System.Windows.Forms.ToolStripMenuItem openInExternal;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem defAction;
        private System.Windows.Forms.ToolStripMenuItem defPreview;
        private System.Windows.Forms.ToolStripMenuItem defOpen;
        private System.Windows.Forms.PictureBox updateSpinner;
        private System.Windows.Forms.ComboBox targetCharset;
        private System.Windows.Forms.Label targetCharsetText;
        private System.Windows.Forms.GroupBox commonSpaceCRLF;
        private System.Windows.Forms.Label crlfLabel;
        private System.Windows.Forms.TextBox customCRLF;
        private System.Windows.Forms.ComboBox removeCRLF;
        private System.Windows.Forms.Label spacesLabel;
        private System.Windows.Forms.ComboBox removeSpaces;
        private System.Windows.Forms.Button checkAll;
        private System.Windows.Forms.Button uncheckAll;
        private System.Windows.Forms.Button multiRemove;
        private System.Windows.Forms.ContextMenuStrip removeOptions;
        private System.Windows.Forms.ToolStripMenuItem removeSelected;
        private System.Windows.Forms.ToolStripMenuItem removeChecked;
        private System.Windows.Forms.ToolStripMenuItem removeUnchecked;
        private System.Windows.Forms.ToolStripMenuItem removeAll;
        private System.Windows.Forms.Button expertMode;
        private System.Windows.Forms.CheckBox skipDel;
        protected System.Windows.Forms.Button applyPassword;
        protected System.Windows.Forms.TextBox PasswordBox;
        private System.Windows.Forms.ToolStripSeparator selectColumnsSep;
        private System.Windows.Forms.ToolStripMenuItem columnsItem;
        private System.Windows.Forms.ToolStripMenuItem selectAllColumns;
        private System.Windows.Forms.ToolStripMenuItem selectCertainColumns;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tabControl = new System.Windows.Forms.TabControl();
            this.inputPage = new System.Windows.Forms.TabPage();
            this.applyPassword = new System.Windows.Forms.Button();
            this.PasswordBox = new System.Windows.Forms.TextBox();
            this.uncheckAll = new System.Windows.Forms.Button();
            this.checkAll = new System.Windows.Forms.Button();
            this.updateSpinner = new System.Windows.Forms.PictureBox();
            this.encodingsList = new System.Windows.Forms.ComboBox();
            this.removeFilesButton = new System.Windows.Forms.Button();
            this.addFilesButton = new System.Windows.Forms.Button();
            this.filesTree = new System.Windows.Forms.TreeView();
            this.filePreviewMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.openPreview = new System.Windows.Forms.ToolStripMenuItem();
            this.openInExternal = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.defAction = new System.Windows.Forms.ToolStripMenuItem();
            this.defPreview = new System.Windows.Forms.ToolStripMenuItem();
            this.defOpen = new System.Windows.Forms.ToolStripMenuItem();
            this.selectColumnsSep = new System.Windows.Forms.ToolStripSeparator();
            this.columnsItem = new System.Windows.Forms.ToolStripMenuItem();
            this.selectAllColumns = new System.Windows.Forms.ToolStripMenuItem();
            this.selectCertainColumns = new System.Windows.Forms.ToolStripMenuItem();
            this.multiRemove = new System.Windows.Forms.Button();
            this.outputPage = new System.Windows.Forms.TabPage();
            this.targetCharsetText = new System.Windows.Forms.Label();
            this.targetCharset = new System.Windows.Forms.ComboBox();
            this.existingTables = new System.Windows.Forms.GroupBox();
            this.overT5 = new System.Windows.Forms.RadioButton();
            this.overT4 = new System.Windows.Forms.RadioButton();
            this.overT3 = new System.Windows.Forms.RadioButton();
            this.overT2 = new System.Windows.Forms.RadioButton();
            this.overT1 = new System.Windows.Forms.RadioButton();
            this.existingFiles = new System.Windows.Forms.GroupBox();
            this.overF5 = new System.Windows.Forms.RadioButton();
            this.overF4 = new System.Windows.Forms.RadioButton();
            this.overF3 = new System.Windows.Forms.RadioButton();
            this.overF2 = new System.Windows.Forms.RadioButton();
            this.overF1 = new System.Windows.Forms.RadioButton();
            this.separate = new System.Windows.Forms.CheckBox();
            this.browseButton = new System.Windows.Forms.Button();
            this.browseMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.selectFileItem = new System.Windows.Forms.ToolStripMenuItem();
            this.selectFolderItem = new System.Windows.Forms.ToolStripMenuItem();
            this.outputBox = new System.Windows.Forms.ComboBox();
            this.OptionsTab = new System.Windows.Forms.TabPage();
            this.commonSpaceCRLF = new System.Windows.Forms.GroupBox();
            this.skipDel = new System.Windows.Forms.CheckBox();
            this.crlfLabel = new System.Windows.Forms.Label();
            this.customCRLF = new System.Windows.Forms.TextBox();
            this.removeCRLF = new System.Windows.Forms.ComboBox();
            this.spacesLabel = new System.Windows.Forms.Label();
            this.removeSpaces = new System.Windows.Forms.ComboBox();
            this.cancelButton = new System.Windows.Forms.Button();
            this.nextButton = new System.Windows.Forms.Button();
            this.helpButton = new System.Windows.Forms.Button();
            this.settingsButton = new System.Windows.Forms.Button();
            this.backgroundPanel = new System.Windows.Forms.Panel();
            this.processPanel = new System.Windows.Forms.Panel();
            this.outputFiles = new System.Windows.Forms.ListView();
            this.fileNameColumn = new System.Windows.Forms.ColumnHeader();
            this.logWindow = new System.Windows.Forms.TextBox();
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.openFileDlg = new System.Windows.Forms.OpenFileDialog();
            this.saveFileDlg = new System.Windows.Forms.SaveFileDialog();
            this.removeOptions = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.removeSelected = new System.Windows.Forms.ToolStripMenuItem();
            this.removeChecked = new System.Windows.Forms.ToolStripMenuItem();
            this.removeUnchecked = new System.Windows.Forms.ToolStripMenuItem();
            this.removeAll = new System.Windows.Forms.ToolStripMenuItem();
            this.expertMode = new System.Windows.Forms.Button();
            this.tabControl.SuspendLayout();
            this.inputPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.updateSpinner)).BeginInit();
            this.filePreviewMenu.SuspendLayout();
            this.outputPage.SuspendLayout();
            this.existingTables.SuspendLayout();
            this.existingFiles.SuspendLayout();
            this.browseMenu.SuspendLayout();
            this.OptionsTab.SuspendLayout();
            this.commonSpaceCRLF.SuspendLayout();
            this.backgroundPanel.SuspendLayout();
            this.processPanel.SuspendLayout();
            this.removeOptions.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl
            // 
            this.tabControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControl.Controls.Add(this.inputPage);
            this.tabControl.Controls.Add(this.outputPage);
            this.tabControl.Controls.Add(this.OptionsTab);
            this.tabControl.Location = new System.Drawing.Point(13, 13);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new System.Drawing.Size(499, 405);
            this.tabControl.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
            this.tabControl.TabIndex = 0;
            // 
            // inputPage
            // 
            this.inputPage.Controls.Add(this.applyPassword);
            this.inputPage.Controls.Add(this.PasswordBox);
            this.inputPage.Controls.Add(this.uncheckAll);
            this.inputPage.Controls.Add(this.checkAll);
            this.inputPage.Controls.Add(this.updateSpinner);
            this.inputPage.Controls.Add(this.encodingsList);
            this.inputPage.Controls.Add(this.removeFilesButton);
            this.inputPage.Controls.Add(this.addFilesButton);
            this.inputPage.Controls.Add(this.filesTree);
            this.inputPage.Controls.Add(this.multiRemove);
            this.inputPage.Location = new System.Drawing.Point(4, 22);
            this.inputPage.Name = "inputPage";
            this.inputPage.Padding = new System.Windows.Forms.Padding(3);
            this.inputPage.Size = new System.Drawing.Size(491, 379);
            this.inputPage.TabIndex = 0;
            this.inputPage.Text = "Input";
            this.inputPage.UseVisualStyleBackColor = true;
            // 
            // applyPassword
            // 
            this.applyPassword.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.applyPassword.Location = new System.Drawing.Point(453, 344);
            this.applyPassword.Name = "applyPassword";
            this.applyPassword.Size = new System.Drawing.Size(32, 23);
            this.applyPassword.TabIndex = 12;
            this.applyPassword.Text = "Set";
            this.applyPassword.UseVisualStyleBackColor = true;
            this.applyPassword.Click += new System.EventHandler(this.applyPassword_Click);
            // 
            // password
            // 
            this.PasswordBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.PasswordBox.Location = new System.Drawing.Point(301, 345);
            this.PasswordBox.Name = "password";
            this.PasswordBox.PasswordChar = '*';
            this.PasswordBox.Size = new System.Drawing.Size(146, 20);
            this.PasswordBox.TabIndex = 11;
            // 
            // unckeckAll
            // 
            this.uncheckAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.uncheckAll.Location = new System.Drawing.Point(195, 344);
            this.uncheckAll.Name = "unckeckAll";
            this.uncheckAll.Size = new System.Drawing.Size(32, 23);
            this.uncheckAll.TabIndex = 6;
            this.uncheckAll.Text = "[-]";
            this.uncheckAll.UseVisualStyleBackColor = true;
            this.uncheckAll.Click += new System.EventHandler(this.clearAll_Click);
            // 
            // checkAll
            // 
            this.checkAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.checkAll.Location = new System.Drawing.Point(158, 344);
            this.checkAll.Name = "checkAll";
            this.checkAll.Size = new System.Drawing.Size(32, 23);
            this.checkAll.TabIndex = 5;
            this.checkAll.Text = "[+]";
            this.checkAll.UseVisualStyleBackColor = true;
            this.checkAll.Click += new System.EventHandler(this.applyAll_Click);
            // 
            // updateSpinner
            // 
            this.updateSpinner.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.updateSpinner.Image = global::Converters.Properties.Resources.spinner;
            this.updateSpinner.Location = new System.Drawing.Point(440, 15);
            this.updateSpinner.Name = "updateSpinner";
            this.updateSpinner.Size = new System.Drawing.Size(21, 21);
            this.updateSpinner.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.updateSpinner.TabIndex = 4;
            this.updateSpinner.TabStop = false;
            this.updateSpinner.Visible = false;
            // 
            // encodingsList
            // 
            this.encodingsList.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.encodingsList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.encodingsList.FormattingEnabled = true;
            this.encodingsList.Location = new System.Drawing.Point(234, 345);
            this.encodingsList.Name = "encodingsList";
            this.encodingsList.Size = new System.Drawing.Size(250, 21);
            this.encodingsList.TabIndex = 10;
            this.encodingsList.SelectedIndexChanged += new System.EventHandler(this.encodingsList_SelectedIndexChanged);
            // 
            // removeFilesButton
            // 
            this.removeFilesButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.removeFilesButton.Location = new System.Drawing.Point(73, 344);
            this.removeFilesButton.Name = "removeFilesButton";
            this.removeFilesButton.Size = new System.Drawing.Size(60, 23);
            this.removeFilesButton.TabIndex = 2;
            this.removeFilesButton.Text = "Remove";
            this.removeFilesButton.UseVisualStyleBackColor = true;
            this.removeFilesButton.Click += new System.EventHandler(this.removeFiles);
            // 
            // addFilesButton
            // 
            this.addFilesButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.addFilesButton.Location = new System.Drawing.Point(7, 344);
            this.addFilesButton.Name = "addFilesButton";
            this.addFilesButton.Size = new System.Drawing.Size(60, 23);
            this.addFilesButton.TabIndex = 1;
            this.addFilesButton.Text = "Add";
            this.addFilesButton.UseVisualStyleBackColor = true;
            this.addFilesButton.Click += new System.EventHandler(this.browse);
            // 
            // filesTree
            // 
            this.filesTree.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.filesTree.CheckBoxes = true;
            this.filesTree.ContextMenuStrip = this.filePreviewMenu;
            this.filesTree.FullRowSelect = true;
            this.filesTree.HideSelection = false;
            this.filesTree.Location = new System.Drawing.Point(7, 7);
            this.filesTree.Name = "filesTree";
            this.filesTree.Size = new System.Drawing.Size(478, 330);
            this.filesTree.TabIndex = 0;
            this.filesTree.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.filesTree_AfterCheck);
            this.filesTree.DoubleClick += new System.EventHandler(this.preview);
            this.filesTree.KeyDown += new System.Windows.Forms.KeyEventHandler(this.filesTree_KeyDown);
            this.filesTree.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.filesTree_KeyPress);
            // 
            // filePreviewMenu
            // 
            this.filePreviewMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.openPreview,
            this.openInExternal,
            this.toolStripSeparator1,
            this.defAction,
            this.selectColumnsSep,
            this.columnsItem});
            this.filePreviewMenu.Name = "filePreviewMenu";
            this.filePreviewMenu.Size = new System.Drawing.Size(226, 126);
            this.filePreviewMenu.Opening += new System.ComponentModel.CancelEventHandler(this.filePreviewMenu_Opening);
            // 
            // openPreview
            // 
            this.openPreview.Name = "openPreview";
            this.openPreview.Size = new System.Drawing.Size(225, 22);
            this.openPreview.Text = "Built-in Preview";
            this.openPreview.Click += new System.EventHandler(this.openPreview_Click);
            // 
            // openInExternal
            // 
            this.openInExternal.Name = "openInExternal";
            this.openInExternal.Size = new System.Drawing.Size(225, 22);
            this.openInExternal.Text = "Open In Associated Program";
            this.openInExternal.Click += new System.EventHandler(this.openInExternal_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(222, 6);
            // 
            // defAction
            // 
            this.defAction.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.defPreview,
            this.defOpen});
            this.defAction.Name = "defAction";
            this.defAction.Size = new System.Drawing.Size(225, 22);
            this.defAction.Text = "Double-click action";
            this.defAction.DropDownOpening += new System.EventHandler(this.defAction_DropDownOpening);
            // 
            // defPreview
            // 
            this.defPreview.Name = "defPreview";
            this.defPreview.Size = new System.Drawing.Size(125, 22);
            this.defPreview.Text = "Preview";
            this.defPreview.Click += new System.EventHandler(this.previewOnDoubleClick_Click);
            // 
            // defOpen
            // 
            this.defOpen.Name = "defOpen";
            this.defOpen.Size = new System.Drawing.Size(125, 22);
            this.defOpen.Text = "Open In...";
            this.defOpen.Click += new System.EventHandler(this.openOnDoubleClick_Click);
            // 
            // selectColumnsSep
            // 
            this.selectColumnsSep.Name = "selectColumnsSep";
            this.selectColumnsSep.Size = new System.Drawing.Size(222, 6);
            // 
            // columnsItem
            // 
            this.columnsItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.selectAllColumns,
            this.selectCertainColumns});
            this.columnsItem.Name = "columnsItem";
            this.columnsItem.Size = new System.Drawing.Size(225, 22);
            this.columnsItem.Text = "Columns";
            this.columnsItem.DropDownOpening += new System.EventHandler(this.columnsItem_DropDownOpening);
            // 
            // selectAllColumns
            // 
            this.selectAllColumns.Name = "selectAllColumns";
            this.selectAllColumns.Size = new System.Drawing.Size(204, 22);
            this.selectAllColumns.Text = "Convert all columns";
            this.selectAllColumns.Click += new System.EventHandler(this.selectAllColumns_Click);
            // 
            // selectCertainColumns
            // 
            this.selectCertainColumns.Name = "selectCertainColumns";
            this.selectCertainColumns.Size = new System.Drawing.Size(204, 22);
            this.selectCertainColumns.Text = "Convert certain columns";
            this.selectCertainColumns.Click += new System.EventHandler(this.selectCertainColumns_Click);
            // 
            // multiRemove
            // 
            this.multiRemove.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.multiRemove.BackColor = System.Drawing.Color.Transparent;
            this.multiRemove.Location = new System.Drawing.Point(73, 344);
            this.multiRemove.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.multiRemove.Name = "multiRemove";
            this.multiRemove.Size = new System.Drawing.Size(78, 23);
            this.multiRemove.TabIndex = 3;
            this.multiRemove.Text = "*";
            this.multiRemove.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.multiRemove.UseVisualStyleBackColor = false;
            this.multiRemove.Click += new System.EventHandler(this.multiRemove_Click);
            // 
            // outputPage
            // 
            this.outputPage.Controls.Add(this.targetCharsetText);
            this.outputPage.Controls.Add(this.targetCharset);
            this.outputPage.Controls.Add(this.existingTables);
            this.outputPage.Controls.Add(this.existingFiles);
            this.outputPage.Controls.Add(this.separate);
            this.outputPage.Controls.Add(this.browseButton);
            this.outputPage.Controls.Add(this.outputBox);
            this.outputPage.Location = new System.Drawing.Point(4, 22);
            this.outputPage.Name = "outputPage";
            this.outputPage.Padding = new System.Windows.Forms.Padding(3);
            this.outputPage.Size = new System.Drawing.Size(491, 379);
            this.outputPage.TabIndex = 1;
            this.outputPage.Text = "Output";
            this.outputPage.UseVisualStyleBackColor = true;
            // 
            // targetCharsetText
            // 
            this.targetCharsetText.Location = new System.Drawing.Point(23, 221);
            this.targetCharsetText.Name = "targetCharsetText";
            this.targetCharsetText.Size = new System.Drawing.Size(141, 20);
            this.targetCharsetText.TabIndex = 10;
            this.targetCharsetText.Text = "Output file encoding:";
            this.targetCharsetText.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // targetCharset
            // 
            this.targetCharset.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.targetCharset.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.targetCharset.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.targetCharset.FormattingEnabled = true;
            this.targetCharset.Location = new System.Drawing.Point(170, 221);
            this.targetCharset.Name = "targetCharset";
            this.targetCharset.Size = new System.Drawing.Size(300, 21);
            this.targetCharset.TabIndex = 7;
            this.targetCharset.SelectedIndexChanged += new System.EventHandler(this.expertTargetCharset_SelectedIndexChanged);
            // 
            // existingTables
            // 
            this.existingTables.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.existingTables.Controls.Add(this.overT5);
            this.existingTables.Controls.Add(this.overT4);
            this.existingTables.Controls.Add(this.overT3);
            this.existingTables.Controls.Add(this.overT2);
            this.existingTables.Controls.Add(this.overT1);
            this.existingTables.Location = new System.Drawing.Point(26, 215);
            this.existingTables.Name = "existingTables";
            this.existingTables.Size = new System.Drawing.Size(444, 138);
            this.existingTables.TabIndex = 4;
            this.existingTables.TabStop = false;
            this.existingTables.Text = "Existing tables";
            // 
            // overT5
            // 
            this.overT5.AutoSize = true;
            this.overT5.Location = new System.Drawing.Point(14, 111);
            this.overT5.Name = "overT5";
            this.overT5.Size = new System.Drawing.Size(43, 17);
            this.overT5.TabIndex = 4;
            this.overT5.TabStop = true;
            this.overT5.Text = "Ask";
            this.overT5.UseVisualStyleBackColor = true;
            this.overT5.CheckedChanged += new System.EventHandler(this.tableAsk_CheckedChanged);
            // 
            // overT4
            // 
            this.overT4.AutoSize = true;
            this.overT4.Location = new System.Drawing.Point(14, 88);
            this.overT4.Name = "overT4";
            this.overT4.Size = new System.Drawing.Size(135, 17);
            this.overT4.TabIndex = 3;
            this.overT4.TabStop = true;
            this.overT4.Text = "Create an unique name";
            this.overT4.UseVisualStyleBackColor = true;
            this.overT4.CheckedChanged += new System.EventHandler(this.tableUnique_CheckedChanged);
            // 
            // overT3
            // 
            this.overT3.AutoSize = true;
            this.overT3.Location = new System.Drawing.Point(14, 65);
            this.overT3.Name = "overT3";
            this.overT3.Size = new System.Drawing.Size(46, 17);
            this.overT3.TabIndex = 2;
            this.overT3.TabStop = true;
            this.overT3.Text = "Skip";
            this.overT3.UseVisualStyleBackColor = true;
            this.overT3.CheckedChanged += new System.EventHandler(this.tableSkip_CheckedChanged);
            // 
            // overT2
            // 
            this.overT2.AutoSize = true;
            this.overT2.Location = new System.Drawing.Point(14, 42);
            this.overT2.Name = "overT2";
            this.overT2.Size = new System.Drawing.Size(44, 17);
            this.overT2.TabIndex = 1;
            this.overT2.TabStop = true;
            this.overT2.Text = "Use";
            this.overT2.UseVisualStyleBackColor = true;
            this.overT2.CheckedChanged += new System.EventHandler(this.tableUse_CheckedChanged);
            // 
            // overT1
            // 
            this.overT1.AutoSize = true;
            this.overT1.Location = new System.Drawing.Point(14, 19);
            this.overT1.Name = "overT1";
            this.overT1.Size = new System.Drawing.Size(70, 17);
            this.overT1.TabIndex = 0;
            this.overT1.TabStop = true;
            this.overT1.Text = "Overwrite";
            this.overT1.UseVisualStyleBackColor = true;
            this.overT1.CheckedChanged += new System.EventHandler(this.tableOverwrite_CheckedChanged);
            // 
            // existingFiles
            // 
            this.existingFiles.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.existingFiles.Controls.Add(this.overF5);
            this.existingFiles.Controls.Add(this.overF4);
            this.existingFiles.Controls.Add(this.overF3);
            this.existingFiles.Controls.Add(this.overF2);
            this.existingFiles.Controls.Add(this.overF1);
            this.existingFiles.Location = new System.Drawing.Point(25, 72);
            this.existingFiles.Name = "existingFiles";
            this.existingFiles.Size = new System.Drawing.Size(444, 138);
            this.existingFiles.TabIndex = 3;
            this.existingFiles.TabStop = false;
            this.existingFiles.Text = "Existing files";
            // 
            // overF5
            // 
            this.overF5.AutoSize = true;
            this.overF5.Location = new System.Drawing.Point(14, 111);
            this.overF5.Name = "overF5";
            this.overF5.Size = new System.Drawing.Size(43, 17);
            this.overF5.TabIndex = 4;
            this.overF5.TabStop = true;
            this.overF5.Text = "Ask";
            this.overF5.UseVisualStyleBackColor = true;
            this.overF5.CheckedChanged += new System.EventHandler(this.fileAsk_CheckedChanged);
            // 
            // overF4
            // 
            this.overF4.AutoSize = true;
            this.overF4.Location = new System.Drawing.Point(14, 88);
            this.overF4.Name = "overF4";
            this.overF4.Size = new System.Drawing.Size(135, 17);
            this.overF4.TabIndex = 3;
            this.overF4.TabStop = true;
            this.overF4.Text = "Create an unique name";
            this.overF4.UseVisualStyleBackColor = true;
            this.overF4.CheckedChanged += new System.EventHandler(this.fileUnique_CheckedChanged);
            // 
            // overF3
            // 
            this.overF3.AutoSize = true;
            this.overF3.Location = new System.Drawing.Point(14, 65);
            this.overF3.Name = "overF3";
            this.overF3.Size = new System.Drawing.Size(46, 17);
            this.overF3.TabIndex = 2;
            this.overF3.TabStop = true;
            this.overF3.Text = "Skip";
            this.overF3.UseVisualStyleBackColor = true;
            this.overF3.CheckedChanged += new System.EventHandler(this.fileSkip_CheckedChanged);
            // 
            // overF2
            // 
            this.overF2.AutoSize = true;
            this.overF2.Location = new System.Drawing.Point(14, 42);
            this.overF2.Name = "overF2";
            this.overF2.Size = new System.Drawing.Size(44, 17);
            this.overF2.TabIndex = 1;
            this.overF2.TabStop = true;
            this.overF2.Text = "Use";
            this.overF2.UseVisualStyleBackColor = true;
            this.overF2.CheckedChanged += new System.EventHandler(this.fileUse_CheckedChanged);
            // 
            // overF1
            // 
            this.overF1.AutoSize = true;
            this.overF1.Location = new System.Drawing.Point(14, 19);
            this.overF1.Name = "overF1";
            this.overF1.Size = new System.Drawing.Size(70, 17);
            this.overF1.TabIndex = 0;
            this.overF1.TabStop = true;
            this.overF1.Text = "Overwrite";
            this.overF1.UseVisualStyleBackColor = true;
            this.overF1.CheckedChanged += new System.EventHandler(this.fileOverwrite_CheckedChanged);
            // 
            // separate
            // 
            this.separate.AutoSize = true;
            this.separate.Location = new System.Drawing.Point(24, 49);
            this.separate.Name = "separate";
            this.separate.Size = new System.Drawing.Size(219, 17);
            this.separate.TabIndex = 2;
            this.separate.Text = "Create a separate file for each source file";
            this.separate.UseVisualStyleBackColor = true;
            this.separate.CheckedChanged += new System.EventHandler(this.separate_CheckedChanged);
            // 
            // BrowseButton
            // 
            this.browseButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.browseButton.ContextMenuStrip = this.browseMenu;
            this.browseButton.Location = new System.Drawing.Point(370, 22);
            this.browseButton.Name = "BrowseButton";
            this.browseButton.Size = new System.Drawing.Size(100, 23);
            this.browseButton.TabIndex = 1;
            this.browseButton.Text = "Browse...";
            this.browseButton.UseVisualStyleBackColor = true;
            this.browseButton.Click += new System.EventHandler(this.BrowseButton_Click);
            // 
            // BrowseMenu
            // 
            this.browseMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.selectFileItem,
            this.selectFolderItem});
            this.browseMenu.Name = "browseMenu";
            this.browseMenu.Size = new System.Drawing.Size(142, 48);
            this.browseMenu.Opening += new System.ComponentModel.CancelEventHandler(this.browseMenu_Opening);
            // 
            // selectFileItem
            // 
            this.selectFileItem.Name = "selectFileItem";
            this.selectFileItem.Size = new System.Drawing.Size(141, 22);
            this.selectFileItem.Text = "Select File";
            this.selectFileItem.Click += new System.EventHandler(this.OutFileClick);
            // 
            // selectFolderItem
            // 
            this.selectFolderItem.Name = "selectFolderItem";
            this.selectFolderItem.Size = new System.Drawing.Size(141, 22);
            this.selectFolderItem.Text = "Select Folder";
            this.selectFolderItem.Click += new System.EventHandler(this.OutFolderClick);
            // 
            // outputBox
            // 
            this.outputBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.outputBox.FormattingEnabled = true;
            this.outputBox.Location = new System.Drawing.Point(24, 22);
            this.outputBox.Name = "outputBox";
            this.outputBox.Size = new System.Drawing.Size(340, 21);
            this.outputBox.TabIndex = 0;
            this.outputBox.SelectedIndexChanged += new System.EventHandler(this.outputBox_SelectedIndexChanged);
            this.outputBox.Leave += new System.EventHandler(this.outputBox_Leave);
            // 
            // optionsPage
            // 
            this.OptionsTab.Controls.Add(this.commonSpaceCRLF);
            this.OptionsTab.Location = new System.Drawing.Point(4, 22);
            this.OptionsTab.Name = "optionsPage";
            this.OptionsTab.Size = new System.Drawing.Size(491, 379);
            this.OptionsTab.TabIndex = 2;
            this.OptionsTab.Text = "Options";
            this.OptionsTab.UseVisualStyleBackColor = true;
            // 
            // CommonSpaceCRLF
            // 
            this.commonSpaceCRLF.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.commonSpaceCRLF.Controls.Add(this.skipDel);
            this.commonSpaceCRLF.Controls.Add(this.crlfLabel);
            this.commonSpaceCRLF.Controls.Add(this.customCRLF);
            this.commonSpaceCRLF.Controls.Add(this.removeCRLF);
            this.commonSpaceCRLF.Controls.Add(this.spacesLabel);
            this.commonSpaceCRLF.Controls.Add(this.removeSpaces);
            this.commonSpaceCRLF.Location = new System.Drawing.Point(10, 287);
            this.commonSpaceCRLF.Name = "CommonSpaceCRLF";
            this.commonSpaceCRLF.Size = new System.Drawing.Size(471, 82);
            this.commonSpaceCRLF.TabIndex = 3;
            this.commonSpaceCRLF.TabStop = false;
            // 
            // skipDel
            // 
            this.skipDel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.skipDel.AutoSize = true;
            this.skipDel.Location = new System.Drawing.Point(335, 22);
            this.skipDel.Name = "skipDel";
            this.skipDel.Size = new System.Drawing.Size(123, 17);
            this.skipDel.TabIndex = 16;
            this.skipDel.Text = "Skip deleted records";
            this.skipDel.UseVisualStyleBackColor = true;
            // 
            // label8
            // 
            this.crlfLabel.Location = new System.Drawing.Point(19, 51);
            this.crlfLabel.Name = "label8";
            this.crlfLabel.Size = new System.Drawing.Size(62, 20);
            this.crlfLabel.TabIndex = 15;
            this.crlfLabel.Text = "CR+LF:";
            this.crlfLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // customCRLF
            // 
            this.customCRLF.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.customCRLF.Location = new System.Drawing.Point(332, 50);
            this.customCRLF.Name = "customCRLF";
            this.customCRLF.Size = new System.Drawing.Size(120, 20);
            this.customCRLF.TabIndex = 14;
            // 
            // removeCRLF
            // 
            this.removeCRLF.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.removeCRLF.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.removeCRLF.FormattingEnabled = true;
            this.removeCRLF.Items.AddRange(new object[] {
            "Keep CR, LF",
            "Remove CR, LF",
            "Replace CR, LF to ..."});
            this.removeCRLF.Location = new System.Drawing.Point(118, 50);
            this.removeCRLF.Name = "removeCRLF";
            this.removeCRLF.Size = new System.Drawing.Size(207, 21);
            this.removeCRLF.TabIndex = 13;
            // 
            // label7
            // 
            this.spacesLabel.Location = new System.Drawing.Point(19, 20);
            this.spacesLabel.Name = "label7";
            this.spacesLabel.Size = new System.Drawing.Size(62, 20);
            this.spacesLabel.TabIndex = 12;
            this.spacesLabel.Text = "Spaces:";
            this.spacesLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // removeSpaces
            // 
            this.removeSpaces.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.removeSpaces.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.removeSpaces.FormattingEnabled = true;
            this.removeSpaces.Items.AddRange(new object[] {
            "Remove trailing spaces",
            "Keep all spaces",
            "Remove both leading and trailing spaces"});
            this.removeSpaces.Location = new System.Drawing.Point(118, 18);
            this.removeSpaces.Name = "removeSpaces";
            this.removeSpaces.Size = new System.Drawing.Size(207, 21);
            this.removeSpaces.TabIndex = 4;
            // 
            // cancelButton
            // 
            this.cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cancelButton.Location = new System.Drawing.Point(407, 427);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(100, 23);
            this.cancelButton.TabIndex = 1;
            this.cancelButton.Text = "Cancel";
            this.cancelButton.UseVisualStyleBackColor = true;
            this.cancelButton.Click += new System.EventHandler(this.cancel);
            // 
            // nextButton
            // 
            this.nextButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.nextButton.Location = new System.Drawing.Point(301, 427);
            this.nextButton.Name = "nextButton";
            this.nextButton.Size = new System.Drawing.Size(100, 23);
            this.nextButton.TabIndex = 2;
            this.nextButton.Text = "Next";
            this.nextButton.UseVisualStyleBackColor = true;
            this.nextButton.Click += new System.EventHandler(this.next);
            // 
            // helpButton
            // 
            this.helpButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.helpButton.Location = new System.Drawing.Point(13, 427);
            this.helpButton.Name = "helpButton";
            this.helpButton.Size = new System.Drawing.Size(22, 23);
            this.helpButton.TabIndex = 3;
            this.helpButton.Text = "?";
            this.helpButton.UseVisualStyleBackColor = true;
            this.helpButton.Click += new System.EventHandler(this.helpButton_Click);
            // 
            // settingsButton
            // 
            this.settingsButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.settingsButton.Location = new System.Drawing.Point(41, 427);
            this.settingsButton.Name = "settingsButton";
            this.settingsButton.Size = new System.Drawing.Size(100, 23);
            this.settingsButton.TabIndex = 4;
            this.settingsButton.Text = "Settings";
            this.settingsButton.UseVisualStyleBackColor = true;
            this.settingsButton.Click += new System.EventHandler(this.settingsButton_Click);
            // 
            // backgroundPanel
            // 
            this.backgroundPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.backgroundPanel.Controls.Add(this.processPanel);
            this.backgroundPanel.Location = new System.Drawing.Point(4, 4);
            this.backgroundPanel.Name = "backgroundPanel";
            this.backgroundPanel.Size = new System.Drawing.Size(517, 414);
            this.backgroundPanel.TabIndex = 5;
            // 
            // processPanel
            // 
            this.processPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.processPanel.Controls.Add(this.outputFiles);
            this.processPanel.Controls.Add(this.logWindow);
            this.processPanel.Controls.Add(this.progressBar);
            this.processPanel.Location = new System.Drawing.Point(16, 21);
            this.processPanel.Name = "processPanel";
            this.processPanel.Size = new System.Drawing.Size(484, 372);
            this.processPanel.TabIndex = 1;
            // 
            // outputFiles
            // 
            this.outputFiles.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.outputFiles.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.fileNameColumn});
            this.outputFiles.ContextMenuStrip = this.filePreviewMenu;
            this.outputFiles.FullRowSelect = true;
            this.outputFiles.GridLines = true;
            this.outputFiles.HideSelection = false;
            this.outputFiles.Location = new System.Drawing.Point(4, 214);
            this.outputFiles.MultiSelect = false;
            this.outputFiles.Name = "outputFiles";
            this.outputFiles.Size = new System.Drawing.Size(477, 155);
            this.outputFiles.TabIndex = 2;
            this.outputFiles.UseCompatibleStateImageBehavior = false;
            this.outputFiles.View = System.Windows.Forms.View.Details;
            this.outputFiles.DoubleClick += new System.EventHandler(this.outputFiles_DoubleClick);
            this.outputFiles.Resize += new System.EventHandler(this.outputFiles_Resize);
            // 
            // fileNameColumn
            // 
            this.fileNameColumn.Text = "File name";
            // 
            // logWindow
            // 
            this.logWindow.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.logWindow.Location = new System.Drawing.Point(4, 35);
            this.logWindow.Multiline = true;
            this.logWindow.Name = "logWindow";
            this.logWindow.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.logWindow.Size = new System.Drawing.Size(477, 173);
            this.logWindow.TabIndex = 1;
            // 
            // progressBar
            // 
            this.progressBar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.progressBar.Location = new System.Drawing.Point(4, 4);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(477, 23);
            this.progressBar.TabIndex = 0;
            // 
            // OpenFileDlg
            // 
            this.openFileDlg.AddExtension = false;
            this.openFileDlg.Multiselect = true;
            this.openFileDlg.SupportMultiDottedExtensions = true;
            // 
            // SaveFileDlg
            // 
            this.saveFileDlg.AddExtension = false;
            this.saveFileDlg.CheckPathExists = false;
            this.saveFileDlg.OverwritePrompt = false;
            this.saveFileDlg.RestoreDirectory = true;
            // 
            // removeOptions
            // 
            this.removeOptions.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.removeSelected,
            this.removeChecked,
            this.removeUnchecked,
            this.removeAll});
            this.removeOptions.Name = "removeOptions";
            this.removeOptions.Size = new System.Drawing.Size(212, 92);
            // 
            // removeSelectedFiles
            // 
            this.removeSelected.Name = "removeSelected";
            this.removeSelected.ShortcutKeys = System.Windows.Forms.Keys.Delete;
            this.removeSelected.Size = new System.Drawing.Size(211, 22);
            this.removeSelected.Text = "Remove selected files";
            this.removeSelected.Click += new System.EventHandler(this.removeSelectedFiles_Click);
            // 
            // removeCheckedFiles
            // 
            this.removeChecked.Name = "removeChecked";
            this.removeChecked.Size = new System.Drawing.Size(211, 22);
            this.removeChecked.Text = "Remove checked files";
            this.removeChecked.Click += new System.EventHandler(this.removeCheckedFiles_Click);
            // 
            // removeUncheckedFiles
            // 
            this.removeUnchecked.Name = "removeUnchecked";
            this.removeUnchecked.Size = new System.Drawing.Size(211, 22);
            this.removeUnchecked.Text = "Remove unchecked files";
            this.removeUnchecked.Click += new System.EventHandler(this.removeUnchecked_Click);
            // 
            // removeAllFiles
            // 
            this.removeAll.Name = "removeAll";
            this.removeAll.Size = new System.Drawing.Size(211, 22);
            this.removeAll.Text = "Remove all files";
            this.removeAll.Click += new System.EventHandler(this.removeAllFiles_Click);
            // 
            // expertMode
            // 
            this.expertMode.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.expertMode.Location = new System.Drawing.Point(148, 427);
            this.expertMode.Name = "expertMode";
            this.expertMode.Size = new System.Drawing.Size(100, 23);
            this.expertMode.TabIndex = 6;
            this.expertMode.Text = "Expert mode";
            this.expertMode.UseVisualStyleBackColor = true;
            this.expertMode.Click += new System.EventHandler(this.expert);
            // 
            // MainForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(524, 462);
            this.Controls.Add(this.expertMode);
            this.Controls.Add(this.settingsButton);
            this.Controls.Add(this.helpButton);
            this.Controls.Add(this.nextButton);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.tabControl);
            this.Controls.Add(this.backgroundPanel);
            this.MinimumSize = new System.Drawing.Size(540, 500);
            this.Name = "mainForm";
            this.Text = "Converter";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainFormClosing);
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.Shown += new System.EventHandler(this.MainForm_Shown);
            this.tabControl.ResumeLayout(false);
            this.inputPage.ResumeLayout(false);
            this.inputPage.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.updateSpinner)).EndInit();
            this.filePreviewMenu.ResumeLayout(false);
            this.outputPage.ResumeLayout(false);
            this.outputPage.PerformLayout();
            this.existingTables.ResumeLayout(false);
            this.existingTables.PerformLayout();
            this.existingFiles.ResumeLayout(false);
            this.existingFiles.PerformLayout();
            this.browseMenu.ResumeLayout(false);
            this.OptionsTab.ResumeLayout(false);
            this.commonSpaceCRLF.ResumeLayout(false);
            this.commonSpaceCRLF.PerformLayout();
            this.backgroundPanel.ResumeLayout(false);
            this.processPanel.ResumeLayout(false);
            this.processPanel.PerformLayout();
            this.removeOptions.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
