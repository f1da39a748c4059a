/*
 * Shows the names of a source's fields in a list box that fills a 300 by 400 dialog centred on its
 * parent. Each call to SetFields replaces the whole list.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace FieldExport
{
    /// <summary>
    /// Lists the fields of a source
    /// </summary>
    public class ColumnsBuilderForm : Form
    {
        private System.Windows.Forms.ListBox fieldList;

        public ColumnsBuilderForm()
        {
            Bootstrap.Initializer.EnsureInitialized();
            fieldList = new System.Windows.Forms.ListBox();
            fieldList.Dock = System.Windows.Forms.DockStyle.Fill;
            fieldList.Name = "fieldList";
            this.ClientSize = new System.Drawing.Size(300, 400);
            this.Controls.Add(fieldList);
            this.Name = "ColumnsBuilderForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Columns";
        }

        public void SetFields(List<Dbf.DbfField> fields)
        {
            // The list is cleared first, so a null list leaves the box empty instead of still
            // showing the previous source. Names are added in list order, and duplicates are kept.
            fieldList.Items.Clear();
            if (fields == null)
                return;
            foreach (Dbf.DbfField field in fields)
                fieldList.Items.Add(field.Name);
        }
    }
}
