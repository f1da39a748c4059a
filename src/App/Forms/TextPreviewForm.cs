/*
 * Shows a file's whole text in a read-only, unwrapped text box with scroll bars that fills a 600
 * by 400 window. SetFile puts the path in the title bar and reads the file with the encoding
 * chosen by the shared settings' source code page.
 */
using System.IO;
using System.Windows.Forms;

namespace App.Forms
{
    /// <summary>
    /// Shows a file's text
    /// </summary>
    public class TextPreviewForm : Form
    {
        private System.Windows.Forms.TextBox textBox;

        public TextPreviewForm()
        {
            // Creates AppCore.AppSettings if it does not exist yet, because SetFile reads the code
            // page from it.
            Bootstrap.Initializer.EnsureInitialized();
            textBox = new System.Windows.Forms.TextBox();
            textBox.Dock = System.Windows.Forms.DockStyle.Fill;
            textBox.Multiline = true;
            textBox.Name = "textBox";
            textBox.ReadOnly = true;
            textBox.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            textBox.WordWrap = false;
            this.ClientSize = new System.Drawing.Size(600, 400);
            this.Controls.Add(textBox);
            this.Name = "TextPreviewForm";
        }

        public void SetFile(string path)
        {
            this.Text = path;
            textBox.Text = File.ReadAllText(path, App.AppCore.AppSettings.GetEncodingByCodePage(App.AppCore.AppSettings.SourceCharset));
        }
    }
}
