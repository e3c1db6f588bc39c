using System;
using System.Linq;
using System.Windows.Forms;

/// <summary>
/// Drives a modal dialog in-process: once the dialog that show opens is idle, drive acts on it
/// and must close it; a failure inside, or a dialog left open, closes it and is thrown after show returns.
/// </summary>
internal static class Dialogs
{
    public static void Run<T>(Action show, Action<T> drive) where T : Form
    {
        Exception failure = null;
        EventHandler idle = null;
        idle = (sender, e) =>
        {
            T form = Application.OpenForms.OfType<T>().FirstOrDefault();
            if (form == null || !form.Visible)
            {
                return;
            }
            Application.Idle -= idle;
            try
            {
                drive(form);
                if (form.Visible && form.DialogResult == DialogResult.None)
                {
                    throw new InvalidOperationException("the dialog is still open");
                }
            }
            catch (Exception ex)
            {
                failure = ex;
                form.Close();
            }
        };
        Application.Idle += idle;
        show();
        Application.Idle -= idle;
        if (failure != null)
        {
            throw new Exception("driving " + typeof(T).Name + " failed", failure);
        }
    }

    public static TControl Find<TControl>(Form form, string name) where TControl : Control
    {
        return (TControl) form.Controls.Find(name, true).Single();
    }

    public static void Choose(Form form, string name, string item)
    {
        ComboBox box = Find<ComboBox>(form, name);
        box.SelectedIndex = box.FindStringExact(item);
    }
}
