/*
 * Checks IniFile's static helpers on a file in a new folder. A second write to a key replaces its
 * value, and each section keeps its own keys. Keys are listed in the order first written, and a
 * removed or missing key reads as "". Non-ASCII section and key names are also expected to work.
 */
using System.IO;
using Selrevik.Library;
using Xunit;

public class IniFileTests
{
    [Fact]
    public void KeysAreWrittenReadListedAndRemovedPerSection()
    {
        string file = Path.Combine(Schema.NewFolder(), "settings.ini");
        IniFile.WriteValue("Database", "Server", "localhost", file);
        IniFile.WriteValue("Database", "Name", "Shop", file);
        IniFile.WriteValue("Output", "Name", "Site", file);
        // Overwriting Server keeps its place, so GetKeys still lists Server before Name.
        IniFile.WriteValue("Database", "Server", "db01", file);

        Assert.Equal("db01", IniFile.ReadValue("Database", "Server", file));
        Assert.Equal("Shop", IniFile.ReadValue("Database", "Name", file));
        Assert.Equal("Site", IniFile.ReadValue("Output", "Name", file));
        Assert.Equal(new[] { "Server", "Name" }, IniFile.GetKeys("Database", file));

        IniFile.RemoveKey("Database", "Name", file);
        // A removed key reads back as an empty string, not null.
        Assert.Equal("", IniFile.ReadValue("Database", "Name", file));
        Assert.Equal("Site", IniFile.ReadValue("Output", "Name", file));
        Assert.Equal(new[] { "Server" }, IniFile.GetKeys("Database", file));
        // A section that was never written also reads as "".
        Assert.Equal("", IniFile.ReadValue("Missing", "Server", file));

        // Non-ASCII section and key names must be written and listed intact.
        IniFile.WriteValue("数据库", "服务器", "db01", file);
        Assert.Equal(new[] { "服务器" }, IniFile.GetKeys("数据库", file));
    }
}
