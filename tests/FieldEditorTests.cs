using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using Selrevik.DataDom;
using Xunit;

public class FieldEditorTests
{
    /// <summary>
    /// Looks up the converter through TypeDescriptor, so whatever converter Field declares on the
    /// property is the one tested.
    /// </summary>
    private static string[] StandardValues(string property)
    {
        TypeConverter converter = TypeDescriptor.GetProperties(typeof(Field))[property].Converter;
        return converter.GetStandardValues().Cast<string>().ToArray();
    }

    [Fact]
    public void ControlOffersTheWebControlsOfTheConfigFile()
    {
        // The Control converter is expected to read this file, in a Config folder one level above
        // the test binaries.
        string config = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "Config", "WebControl.Config"));
        // The root element and column names come from ProtectionHelper.DecodeBase64Unicode and are
        // used as they stand.
        string dataSet = ProtectionHelper.DecodeBase64Unicode("VwBlAGIAQwBvAG4AdAByAG8AbAA=");
        string column = ProtectionHelper.DecodeBase64Unicode("YwB0AGwATgBhAG0AZQA=");
        // Builds a file with two Control rows, TextBox then DropDownList, so the expected list
        // keeps that order.
        File.WriteAllText(config, "<" + dataSet + ">"
            + string.Concat(new[] { "TextBox", "DropDownList" }.Select(name => "<Control><" + column + ">" + name + "</" + column + "></Control>"))
            + "</" + dataSet + ">");
        try
        {
            Assert.Equal(new[] { "TextBox", "DropDownList" }, StandardValues("Control"));
        }
        finally
        {
            // Deleted even if the assertion fails, so the following check and other tests see no
            // file.
            File.Delete(config);
        }
        // With the file gone, the list is expected to be empty rather than throw.
        Assert.Empty(StandardValues("Control"));
    }

    [Fact]
    public void CheckTypeOffersTheShippedDefault()
    {
        // Relies on the shipped CheckType.Config listing this default check type.
        Assert.Contains("默认验证", StandardValues("CheckType"));
    }

    /// <summary>
    /// What a property grid hands an editor: the field being edited and a dialog service.
    /// </summary>
    private class GridContext : ITypeDescriptorContext, IWindowsFormsEditorService
    {
        /// <summary>
        /// One object acts as both the descriptor context and the service provider handed to the
        /// editor.
        /// </summary>
        public GridContext(object instance) { Instance = instance; }
        public object Instance { get; }
        public IContainer Container => null;
        public PropertyDescriptor PropertyDescriptor => null;
        public void OnComponentChanged() { }
        public bool OnComponentChanging() => true;
        /// <summary>
        /// Returns itself as the dialog service, so the editor's ShowDialog call comes back here.
        /// </summary>
        public object GetService(Type serviceType) => serviceType == typeof(IWindowsFormsEditorService) ? this : null;
        /// <summary>
        /// A real modal ShowDialog blocks, which is why Edit runs it under Dialogs.Run.
        /// </summary>
        public DialogResult ShowDialog(Form dialog) => dialog.ShowDialog();
        public void CloseDropDown() { }
        public void DropDownControl(Control control) { }
    }

    private static object Edit(Field field, Action<Form> drive)
    {
        UITypeEditor editor = (UITypeEditor) TypeDescriptor.GetProperties(field)["ControlBindString"].GetEditor(typeof(UITypeEditor));
        GridContext context = new GridContext(field);
        object result = null;
        // The result is captured inside the show callback, because EditValue returns only after
        // the dialog closes.
        Dialogs.Run<Form>(() => result = editor.EditValue(context, context, field.ControlBindString), drive);
        return result;
    }

    [Fact]
    public void SelectionEditorGivesDisplayValueAndTableOrKeepsTheOldValue()
    {
        Field field = new Field { ControlBindString = "old", OwnerTable = Schema.Table("Users") };
        // Puts the field's table and Roles in one database, so the dialog can list Roles through
        // OwnerTable.
        Schema.DataBase(field.OwnerTable, Schema.Table("Roles", "RoleId", "RoleName"));

        object chosen = Edit(field, form =>
        {
            Dialogs.Choose(form, "tableBox", "Roles");
            Dialogs.Choose(form, "displayBox", "RoleName");
            Dialogs.Choose(form, "valueBox", "RoleId");
            Dialogs.Find<Button>(form, "okButton").PerformClick();
        });
        Assert.Equal("RoleName,RoleId|Roles", chosen);

        object cancelled = Edit(field, form =>
        {
            Dialogs.Choose(form, "tableBox", "Roles");
            Dialogs.Find<Button>(form, "cancelButton").PerformClick();
        });
        // Cancel must give back the value passed in, here "old".
        Assert.Equal("old", cancelled);
    }
}
