/*
 * Lays out the converter's options page by placing each input control at a fixed vertical offset
 * on the inherited OptionsTab. It then hides two inherited settings and calls PopulateOptionsPage.
 */
using System.Windows.Forms;
using Transfer.Forms;

namespace CsvToXls
{
    /// <summary>
    /// The main form of CSV to XLS Converter: the wizard with the CSV options
    /// </summary>
    public class CsvToXlsForm : MainForm
    {
        public CsvToXlsForm()
        {
            Bootstrap.Initializer.EnsureInitialized();
            // DropDown style lets the user type a delimiter beyond the four listed; the other
            // combo boxes use DropDownList, which accepts listed values only.
            AddOption("Field delimiter:", new ComboBox { Name = "delimiterFields", DropDownStyle = ComboBoxStyle.DropDown }, 15, ",", ";", "TAB", "PIPE");
            AddOption("Output file type:", new ComboBox { Name = "typeOfFile", DropDownStyle = ComboBoxStyle.DropDownList }, 45, "XLS", "XLSX");
            AddOption("Date format:", new ComboBox { Name = "dateFormat", DropDownStyle = ComboBoxStyle.DropDownList }, 75,
                "dd.mm.yyyy", "mm.dd.yyyy", "yyyy.mm.dd", "dd-mm-yyyy", "mm-dd-yyyy", "yyyy-mm-dd", "dd/mm/yyyy", "mm/dd/yyyy", "yyyy/mm/dd", "yyyymmdd");
            // NumericUpDown's default Maximum is 100, so it is raised here.
            AddOption("Lines to skip:", new NumericUpDown { Name = "startRow", Maximum = int.MaxValue }, 105);
            AddOption("Sheet name:", new TextBox { Name = "singleSheet" }, 135);
            AddOption(null, new CheckBox { Name = "firstLine", Text = "The first line holds the field names" }, 170);
            AddOption(null, new CheckBox { Name = "allCharacter", Text = "Import all fields as text" }, 200);
            HideTargetCharset();
            HideSkipDeleted();
            PopulateOptionsPage();
        }

        /// <summary>
        /// A control without a label starts at x 20 and is 335 wide, ending at 355, the same right
        /// edge as a labelled control (175 + 180).
        /// </summary>
        private void AddOption(string label, Control control, int top, params string[] items)
        {
            // The label sits 3 pixels below the control's top.
            if (label != null)
                this.OptionsTab.Controls.Add(new Label { Text = label, Location = new System.Drawing.Point(20, top + 3), Size = new System.Drawing.Size(150, 20) });
            control.Location = new System.Drawing.Point(label != null ? 175 : 20, top);
            control.Size = new System.Drawing.Size(label != null ? 180 : 335, 21);
            // Items are added only to combo boxes; for any other control they are ignored.
            ComboBox combo = control as ComboBox;
            if (combo != null)
                combo.Items.AddRange(items);
            this.OptionsTab.Controls.Add(control);
        }
    }
}
