/*
 * Edits a field's binding string from the property grid in a modal dialog. EditValue asks the
 * grid's editor service to show a SelectionForm filled with the tables of the field's database.
 * Picking a table refills both field lists, and OK stays disabled until a display field and a
 * value field are both chosen. The Selection property turns the three choices into the returned
 * string.
 */
namespace Editors
{
    using System;
    using System.ComponentModel;
    using System.Drawing.Design;
    using System.Windows.Forms;
    using System.Windows.Forms.Design;
    using Selrevik.DataDom;

    /// <summary>
    /// Edits Field.ControlBindString in a modal dialog that lists the tables of the field's
    /// database, reached through OwnerTable. OK gives "display,value|table"; Cancel keeps the old
    /// value.
    /// </summary>
    internal class SelectionEditor : UITypeEditor
    {
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.Modal;
        }

        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            // The provider must supply IWindowsFormsEditorService, and context.Instance must be a
            // Field, or the cast throws.
            IWindowsFormsEditorService service = (IWindowsFormsEditorService) provider.GetService(typeof(IWindowsFormsEditorService));
            Table table = ((Field) context.Instance).OwnerTable;
            // A field with no OwnerTable gets a form with an empty table list, so OK can never be
            // enabled.
            using (SelectionForm form = new SelectionForm(table == null ? null : table.OwnerDataBase))
            {
                // Only OK returns the new string; Cancel or closing the dialog falls through to
                // return the value unchanged.
                if (service.ShowDialog(form) == DialogResult.OK)
                {
                    // For example, table Roles, display RoleName and value RoleId give
                    // "RoleName,RoleId|Roles".
                    return form.Selection;
                }
            }
            return value;
        }
    }

    /// <summary>
    /// The table, display field and value field lists; OK is enabled once all three are chosen.
    /// </summary>
    internal class SelectionForm : Form
    {
        /// <summary>
        /// The names set in AddRow ("tableBox", "displayBox", "valueBox") and on the buttons are
        /// the keys tests use to find these controls.
        /// </summary>
        private ComboBox tableBox = new ComboBox();
        private ComboBox displayBox = new ComboBox();
        private ComboBox valueBox = new ComboBox();
        private Button okButton = new Button();
        private Button cancelButton = new Button();

        public SelectionForm(DataBase dataBase)
        {
            this.Text = "绑定字段";
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.ClientSize = new System.Drawing.Size(300, 150);
            this.AddRow("表名", this.tableBox, "tableBox", 12);
            this.AddRow("显示字段", this.displayBox, "displayBox", 42);
            this.AddRow("值字段", this.valueBox, "valueBox", 72);
            this.okButton.Name = "okButton";
            this.okButton.Text = "确定";
            // Because the button carries DialogResult.OK, clicking it closes the modal form with
            // that result and needs no click handler.
            this.okButton.DialogResult = DialogResult.OK;
            // Disabled until fieldBox_SelectedIndexChanged sees both field lists chosen.
            this.okButton.Enabled = false;
            this.okButton.SetBounds(132, 110, 75, 25);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Text = "取消";
            this.cancelButton.DialogResult = DialogResult.Cancel;
            this.cancelButton.SetBounds(213, 110, 75, 25);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.cancelButton);
            // Enter triggers OK (when enabled) and Esc triggers Cancel.
            this.AcceptButton = this.okButton;
            this.CancelButton = this.cancelButton;
            if (dataBase != null)
            {
                foreach (Table table in dataBase)
                {
                    this.tableBox.Items.Add(table);
                }
            }
            this.tableBox.SelectedIndexChanged += new EventHandler(this.tableBox_SelectedIndexChanged);
            this.displayBox.SelectedIndexChanged += new EventHandler(this.fieldBox_SelectedIndexChanged);
            this.valueBox.SelectedIndexChanged += new EventHandler(this.fieldBox_SelectedIndexChanged);
        }

        public string Selection
        {
            // Each box's Text is the text shown for its selected item, so the result depends on
            // how Table and Field display themselves; an empty choice gives an empty part, e.g.
            // ",|".
            get => 
                this.displayBox.Text + "," + this.valueBox.Text + "|" + this.tableBox.Text;
        }

        private void AddRow(string caption, ComboBox box, string name, int top)
        {
            Label label = new Label();
            label.Text = caption;
            label.SetBounds(12, top + 3, 70, 20);
            box.Name = name;
            // DropDownList stops typing, so only listed tables and fields can be chosen.
            box.DropDownStyle = ComboBoxStyle.DropDownList;
            box.SetBounds(88, top, 200, 21);
            this.Controls.Add(label);
            this.Controls.Add(box);
        }

        private void tableBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Clearing both lists drops any earlier field choices, because the fields belong to
            // the previously chosen table.
            this.displayBox.Items.Clear();
            this.valueBox.Items.Clear();
            foreach (Field field in ((Table) this.tableBox.SelectedItem).Items)
            {
                this.displayBox.Items.Add(field);
                this.valueBox.Items.Add(field);
            }
            // Re-evaluates OK after the clear, so switching tables disables it until both fields
            // are picked again.
            this.fieldBox_SelectedIndexChanged(sender, e);
        }

        private void fieldBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Both display and value must be chosen; the table is implied because the field lists
            // are only filled once a table is picked.
            this.okButton.Enabled = this.displayBox.SelectedItem != null && this.valueBox.SelectedItem != null;
        }
    }
}
