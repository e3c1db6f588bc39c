/*
 * Checks ModelGenerate end to end on new folders. GenerateModel writes a project with one class
 * per table, named after the table with spaces made underscores. AddModel builds the whole project
 * when none exists yet, and otherwise adds only the new class to the existing project. A class
 * that cannot be written is expected to leave its errors in a .txt file beside it, with no compile
 * entry.
 */
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Selrevik.IGenerate;
using Xunit;

public class ModelGenerateTests
{
    /// <summary>
    /// No tables means a null Dbase, which tests AddModel with nothing else to generate.
    /// </summary>
    private static Selrevik.ModelGenerate.ModelGenerate Generator(params Selrevik.DataDom.Table[] tables)
    {
        return new Selrevik.ModelGenerate.ModelGenerate
        {
            Dbase = tables.Length == 0 ? null : Schema.DataBase(tables),
            nameSpace = "MyShop",
            SavePath = Schema.NewFolder(),
        };
    }

    /// <summary>
    /// Single fails the test unless exactly one project file exists in the project folder.
    /// </summary>
    private static string ProjectFile(ProjectInfo info)
    {
        return File.ReadAllText(Directory.GetFiles(info.ProjectPath, "*.csproj").Single());
    }

    private static string[] CompileEntries(ProjectInfo info)
    {
        // Returns the Include values in file order, so the asserts also check the order classes
        // were added.
        return Regex.Matches(ProjectFile(info), "<Compile Include=\"([^\"]+)\"").Cast<Match>().Select(m => m.Groups[1].Value).ToArray();
    }

    [Fact]
    public void GenerateModelWritesAProjectWithOneClassPerTable()
    {
        var generator = Generator(Schema.Table("Users", "UserId", "UserName"), Schema.Table("Order Items", "ItemId"));
        generator.GenerateModel();
        ProjectInfo info = generator.ModelInfo;

        Assert.StartsWith("MyShop", info.ProjectName);
        // The guid reported in ModelInfo must be the one written into the project file.
        Assert.Contains("<ProjectGuid>" + info.ProjjectGuid + "</ProjectGuid>", ProjectFile(info));
        // For example, "Order Items" becomes Order_Items.cs, with the space made an underscore.
        Assert.Equal(new[] { "Users.cs", "Order_Items.cs" }, CompileEntries(info));
        string users = File.ReadAllText(info.ProjectPath + "Users.cs");
        Assert.Contains("namespace MyShop", users);
        Assert.Contains("public class Users", users);
        Assert.Contains("/// UserName comment", users);
        Assert.Contains("public string UserName { get; set; }", users);
        string items = File.ReadAllText(info.ProjectPath + "Order_Items.cs");
        Assert.Contains("public class Order_Items", items);
        Assert.Contains("public string ItemId { get; set; }", items);
    }

    [Fact]
    public void AddModelWithoutAProjectGeneratesTheWholeProject()
    {
        var generator = Generator(Schema.Table("Users", "UserId"));
        generator.AddModel(Schema.Table("Items", "ItemId"));
        Assert.Equal(new[] { "Users.cs", "Items.cs" }, CompileEntries(generator.ModelInfo));

        var empty = Generator();
        empty.AddModel(Schema.Table("Items", "ItemId"));
        Assert.Equal(new[] { "Items.cs" }, CompileEntries(empty.ModelInfo));
    }

    [Fact]
    public void AddModelAfterGenerateModelAddsOnlyTheNewClass()
    {
        var generator = Generator(Schema.Table("Users", "UserId"));
        generator.GenerateModel();
        ProjectInfo info = generator.ModelInfo;
        // Deleting Users.cs shows that the later AddModel does not rewrite classes already
        // generated.
        File.Delete(info.ProjectPath + "Users.cs");

        generator.AddModel(Schema.Table("Items", "ItemId"));

        // The same ProjectInfo is kept, so no new project or guid is made.
        Assert.Same(info, generator.ModelInfo);
        Assert.Contains(info.ProjjectGuid, ProjectFile(info));
        Assert.Equal(new[] { "Users.cs", "Items.cs" }, CompileEntries(info));
        Assert.False(File.Exists(info.ProjectPath + "Users.cs"));
        Assert.Contains("public class Items", File.ReadAllText(info.ProjectPath + "Items.cs"));
    }

    [Fact]
    public void AClassThatCannotBeWrittenLeavesTheErrorsBesideIt()
    {
        var generator = Generator(Schema.Table("Users", "UserId"));
        generator.GenerateModel();
        ProjectInfo info = generator.ModelInfo;
        // A folder named Blocked.cs stops the class file from being written.
        Directory.CreateDirectory(info.ProjectPath + "Blocked.cs");

        generator.AddModel(Schema.Table("Blocked", "Id"));

        Assert.True(File.Exists(info.ProjectPath + "Blocked.cs.txt"));
        // The failed class must not be added to the compile list.
        Assert.Equal(new[] { "Users.cs" }, CompileEntries(info));
    }
}
