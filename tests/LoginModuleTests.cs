/*
 * Drives the login plug-in's form. It checks that Generate with nothing chosen writes no file and
 * shows a message, then that choosing a table and two fields writes both login files. The table
 * name with a space, and the namespace, are expected in the generated text.
 */
using System.IO;
using System.Windows.Forms;
using Selrevik.LoginModule;
using Xunit;

public class LoginModuleTests
{
    [Fact]
    public void GenerateWritesTheLoginPageForTheChosenTableAndFields()
    {
        string folder = Schema.NewFolder();
        // Set up the way the example host sets up a module plug-in: Dbase, NameSpc and SavePath,
        // then ShowForm.
        Login login = new Login
        {
            Dbase = Schema.DataBase(Schema.Table("Roles", "RoleId"), Schema.Table("Site Users", "UserId", "LoginName", "Pwd")),
            NameSpc = "MyShop.Web",
            SavePath = folder,
        };
        // Starts at -1 so the assertion fails if the drive callback never ran.
        int filesWithNothingChosen = -1;
        string message = null;

        Dialogs.Run<Form>(login.ShowForm, form =>
        {
            Button generate = Dialogs.Find<Button>(form, "btnGenerate");
            generate.PerformClick();
            // Counted right after the first click, before anything is chosen.
            filesWithNothingChosen = Directory.GetFiles(folder).Length;
            message = Dialogs.Find<Label>(form, "lblMessage").Text;
            Dialogs.Choose(form, "cboTable", "Site Users");
            Dialogs.Choose(form, "cboUserName", "LoginName");
            Dialogs.Choose(form, "cboPassword", "Pwd");
            generate.PerformClick();
            // The form has no OK button, so the callback must close it for Dialogs.Run to accept.
            form.Close();
        });

        Assert.Equal(0, filesWithNothingChosen);
        Assert.NotEmpty(message);
        string page = File.ReadAllText(Path.Combine(folder, "Login.aspx"));
        string code = File.ReadAllText(Path.Combine(folder, "Login.aspx.cs"));
        Assert.Contains("Inherits=\"MyShop.Web.Login\"", page);
        Assert.Contains("namespace MyShop.Web", code);
        // The space in "Site Users" survives only because the name is bracketed.
        Assert.Contains("FROM [Site Users] WHERE [LoginName]=@UserName AND [Pwd]=@Password", code);
        Assert.Contains("Parameters.AddWithValue(\"@UserName\", txtUserName.Text)", code);
        Assert.Contains("Parameters.AddWithValue(\"@Password\", txtPassword.Text)", code);
    }
}
