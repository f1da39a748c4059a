/*
 * A fixed-size dialog shows whether the stored key is valid. From it the user can enter a new
 * code, remove the stored one, open the order page or close. ValidateKey drives ShowStatus: if it
 * returns text, that licence text is shown and Remove is enabled. If it returns null, the dialog
 * shows the program as unregistered. A typed code is accepted only after it validates. It then
 * replaces the in-memory key and is saved, and the status is read again.
 */
using System;
using System.Windows.Forms;

namespace App.Registration
{
    /// <summary>
    /// Shows whether the program is registered, takes or removes a registration code
    /// </summary>
    public class RegistrationForm : Form
    {
        private System.Windows.Forms.Label statusLabel;
        private System.Windows.Forms.Label codeLabel;
        private System.Windows.Forms.TextBox codeBox;
        private System.Windows.Forms.Button registerButton;
        private System.Windows.Forms.Button removeButton;
        private System.Windows.Forms.Button orderButton;
        private System.Windows.Forms.Button closeButton;

        public RegistrationForm()
        {
            Bootstrap.Initializer.EnsureInitialized();
            InitializeComponent();
            ShowStatus();
        }

        private void ShowStatus()
        {
            string license = App.AppCore.AppSettings.ValidateKey(App.AppCore.AppSettings.Key);
            statusLabel.Text = license != null ? "Registered: " + license : "The program is not registered";
            removeButton.Enabled = license != null;
        }

        private void RegisterButton_Click(object sender, EventArgs e)
        {
            string code = codeBox.Text.Trim();
            if (App.AppCore.AppSettings.ValidateKey(code) == null)
            {
                statusLabel.Text = "Invalid registration code";
                return;
            }
            // Both the in-memory key that ShowStatus checks and the saved copy are updated. For an
            // invalid code, neither changes and the typed text stays in the box.
            App.AppCore.AppSettings.Key = code;
            App.AppCore.AppSettings.SaveKey(code);
            codeBox.Text = "";
            ShowStatus();
        }

        private void RemoveButton_Click(object sender, EventArgs e)
        {
            // The saved key is deleted and the in-memory key is cleared before ShowStatus runs, so
            // the status is read from the now-null key.
            App.AppCore.AppSettings.DeleteKey();
            App.AppCore.AppSettings.Key = null;
            ShowStatus();
        }

        private void OrderButton_Click(object sender, EventArgs e)
        {
            App.AppCore.AppInfo.OpenOrderPage();
        }

        private void CloseButton_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void InitializeComponent()
        {
            statusLabel = new System.Windows.Forms.Label();
            codeLabel = new System.Windows.Forms.Label();
            codeBox = new System.Windows.Forms.TextBox();
            registerButton = new System.Windows.Forms.Button();
            removeButton = new System.Windows.Forms.Button();
            orderButton = new System.Windows.Forms.Button();
            closeButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            statusLabel.Location = new System.Drawing.Point(12, 12);
            statusLabel.Name = "statusLabel";
            statusLabel.Size = new System.Drawing.Size(400, 23);
            codeLabel.Location = new System.Drawing.Point(12, 44);
            codeLabel.Name = "codeLabel";
            codeLabel.Size = new System.Drawing.Size(120, 20);
            codeLabel.Text = "Registration code:";
            codeBox.Location = new System.Drawing.Point(135, 44);
            codeBox.Name = "codeBox";
            codeBox.Size = new System.Drawing.Size(277, 20);
            registerButton.Location = new System.Drawing.Point(12, 80);
            registerButton.Name = "registerButton";
            registerButton.Size = new System.Drawing.Size(95, 23);
            registerButton.Text = "Register";
            registerButton.Click += new System.EventHandler(RegisterButton_Click);
            removeButton.Location = new System.Drawing.Point(113, 80);
            removeButton.Name = "removeButton";
            removeButton.Size = new System.Drawing.Size(95, 23);
            removeButton.Text = "Remove code";
            removeButton.Click += new System.EventHandler(RemoveButton_Click);
            orderButton.Location = new System.Drawing.Point(214, 80);
            orderButton.Name = "orderButton";
            orderButton.Size = new System.Drawing.Size(95, 23);
            orderButton.Text = "Order";
            orderButton.Click += new System.EventHandler(OrderButton_Click);
            closeButton.Location = new System.Drawing.Point(317, 80);
            closeButton.Name = "closeButton";
            closeButton.Size = new System.Drawing.Size(95, 23);
            closeButton.Text = "Close";
            closeButton.Click += new System.EventHandler(CloseButton_Click);
            this.ClientSize = new System.Drawing.Size(424, 115);
            this.Controls.Add(statusLabel);
            this.Controls.Add(codeLabel);
            this.Controls.Add(codeBox);
            this.Controls.Add(registerButton);
            this.Controls.Add(removeButton);
            this.Controls.Add(orderButton);
            this.Controls.Add(closeButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "RegistrationForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Registration";
            this.ResumeLayout(false);
        }
    }
}
