/*
 * Shows a fixed-size warning dialog when an output file or table already exists, and records which
 * of five buttons the user pressed. The constructor builds the controls, loads a logo and fills in
 * the source and destination. It also picks wording for a table or a file. Each button handler
 * stores one Options.ConflictAction value in SelectedAction and closes the form, so callers read
 * SelectedAction after the dialog returns.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace App.Forms
{
    /// <summary>
    /// Ask the user for an output file or a database table action
    /// </summary>
    public class ConflictDialog : Form
    {
        /// <summary>
        /// Action chosen by the user
        /// </summary>
        public Options.ConflictAction SelectedAction;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.PictureBox logoBox;
        private System.Windows.Forms.Label labelExists;
        private System.Windows.Forms.Label filesPrompt;
        private System.Windows.Forms.Label actionLabel;
        private System.Windows.Forms.Button overwriteButton;
        private System.Windows.Forms.Button useButton;
        private System.Windows.Forms.Button skipButton;
        private System.Windows.Forms.Button uniqueButton;
        private System.Windows.Forms.Button cancelButton;

        /// <summary>
        /// Ask the user for an output file or a database table action
        /// </summary>
        /// <param name="source">Source</param>
        /// <param name="destination">Destination</param>
        /// <param name="isTable">Is it a table?</param>
        public ConflictDialog(string source, string destination, bool isTable)
        {
            Bootstrap.Initializer.EnsureInitialized();
            InitializeComponent();
            // The logo is looked up in the resources under the product code; if nothing is found,
            // or the object is not an Image, the picture box stays empty.
            object logo = Converters.Properties.Resources.ResourceManager.GetObject(App.AppCore.AppInfo.GetProductCode());
            if (logo is System.Drawing.Image)
            {
                logoBox.Image = logo as System.Drawing.Image;
            }
            // Starting at askType means closing the window from its title bar leaves the same
            // value that Cancel sets.
            SelectedAction = Options.ConflictAction.askType;
            // For example, source "a.dbf" and destination "a.csv" show as "a.dbf >>> a.csv".
            filesPrompt.Text = source + " >>> " + destination;
            if (isTable)
            {
                labelExists.Text = "Output table already exists!";
                useButton.Text = "Append to existing table";
            }
            else
            {
                labelExists.Text = "Output file already exists!";
                useButton.Text = "Use exising file";
            }
        }

        private void OverwriteButton_Click(object sender, System.EventArgs e)
        {
            SelectedAction = Options.ConflictAction.overwriteType;
            Close();
        }

        private void UseButton_Click(object sender, System.EventArgs e)
        {
            SelectedAction = Options.ConflictAction.useType;
            Close();
        }

        private void SkipButton_Click(object sender, System.EventArgs e)
        {
            SelectedAction = Options.ConflictAction.skipType;
            Close();
        }

        private void UniqueButton_Click(object sender, System.EventArgs e)
        {
            SelectedAction = Options.ConflictAction.uniqueType;
            Close();
        }

        private void CancelButton_Click(object sender, System.EventArgs e)
        {
            // Cancel maps to askType rather than a value of its own, so callers see the same
            // result as when the window is closed without a button.
            SelectedAction = Options.ConflictAction.askType;
            Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Places the logo on the left, the labels on the right and five equal buttons along the
        /// bottom, each wired to its handler; the constructor then overwrites the labelExists,
        /// filesPrompt and useButton texts set here.
        /// </summary>
        private void InitializeComponent()
        {
            logoBox = new System.Windows.Forms.PictureBox();
            labelExists = new System.Windows.Forms.Label();
            filesPrompt = new System.Windows.Forms.Label();
            actionLabel = new System.Windows.Forms.Label();
            overwriteButton = new System.Windows.Forms.Button();
            useButton = new System.Windows.Forms.Button();
            skipButton = new System.Windows.Forms.Button();
            uniqueButton = new System.Windows.Forms.Button();
            cancelButton = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(logoBox)).BeginInit();
            this.SuspendLayout();
            // 
            // logoBox
            // 
            logoBox.Location = new System.Drawing.Point(10, 12);
            logoBox.Name = "logoBox";
            logoBox.Size = new System.Drawing.Size(120, 120);
            logoBox.TabIndex = 0;
            logoBox.TabStop = false;
            // 
            // labelExists
            // 
            labelExists.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            labelExists.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            labelExists.Location = new System.Drawing.Point(146, 15);
            labelExists.Name = "labelExists";
            labelExists.Size = new System.Drawing.Size(483, 23);
            labelExists.TabIndex = 1;
            labelExists.Text = "The output file already exists!";
            // 
            // filesPrompt
            // 
            filesPrompt.Location = new System.Drawing.Point(152, 41);
            filesPrompt.Name = "filesPrompt";
            filesPrompt.Size = new System.Drawing.Size(477, 55);
            filesPrompt.TabIndex = 2;
            filesPrompt.Text = "-";
            // 
            // label3
            // 
            actionLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            actionLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            actionLabel.Location = new System.Drawing.Point(146, 109);
            actionLabel.Name = "label3";
            actionLabel.Size = new System.Drawing.Size(483, 23);
            actionLabel.TabIndex = 3;
            actionLabel.Text = "Select an action:";
            actionLabel.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // overwriteButton
            // 
            overwriteButton.Location = new System.Drawing.Point(10, 155);
            overwriteButton.Name = "overwriteButton";
            overwriteButton.Size = new System.Drawing.Size(120, 23);
            overwriteButton.TabIndex = 4;
            overwriteButton.Text = "Overwrite";
            overwriteButton.UseVisualStyleBackColor = true;
            overwriteButton.Click += new System.EventHandler(OverwriteButton_Click);
            // 
            // useButton
            // 
            useButton.Location = new System.Drawing.Point(136, 155);
            useButton.Name = "useButton";
            useButton.Size = new System.Drawing.Size(120, 23);
            useButton.TabIndex = 5;
            useButton.Text = "Use existing file";
            useButton.UseVisualStyleBackColor = true;
            useButton.Click += new System.EventHandler(UseButton_Click);
            // 
            // skipButton
            // 
            skipButton.Location = new System.Drawing.Point(262, 155);
            skipButton.Name = "skipButton";
            skipButton.Size = new System.Drawing.Size(120, 23);
            skipButton.TabIndex = 6;
            skipButton.Text = "Skip";
            skipButton.UseVisualStyleBackColor = true;
            skipButton.Click += new System.EventHandler(SkipButton_Click);
            // 
            // uniqueButton
            // 
            uniqueButton.Location = new System.Drawing.Point(388, 155);
            uniqueButton.Name = "uniqueButton";
            uniqueButton.Size = new System.Drawing.Size(120, 23);
            uniqueButton.TabIndex = 7;
            uniqueButton.Text = "Create unique name";
            uniqueButton.UseVisualStyleBackColor = true;
            uniqueButton.Click += new System.EventHandler(UniqueButton_Click);
            // 
            // cancelButton
            // 
            cancelButton.Location = new System.Drawing.Point(514, 155);
            cancelButton.Name = "cancelButton";
            cancelButton.Size = new System.Drawing.Size(120, 23);
            cancelButton.TabIndex = 8;
            cancelButton.Text = "Cancel";
            cancelButton.UseVisualStyleBackColor = true;
            cancelButton.Click += new System.EventHandler(CancelButton_Click);
            // 
            // ActionBox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(641, 190);
            this.Controls.Add(cancelButton);
            this.Controls.Add(uniqueButton);
            this.Controls.Add(skipButton);
            this.Controls.Add(useButton);
            this.Controls.Add(overwriteButton);
            this.Controls.Add(actionLabel);
            this.Controls.Add(filesPrompt);
            this.Controls.Add(labelExists);
            this.Controls.Add(logoBox);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ActionBox";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Warning";
            ((System.ComponentModel.ISupportInitialize)(logoBox)).EndInit();
            this.ResumeLayout(false);

        }
    }

}
