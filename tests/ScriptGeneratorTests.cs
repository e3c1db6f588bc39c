/*
 * Calls the private static BuildDefaultClause through reflection and checks that a delimited
 * default gives the same clause as bare text under another type code.
 */
using System.Reflection;
using Xunit;

public class ScriptGeneratorTests
{
    private static string DefaultClause(string typeCode, string defaultValue)
    {
        MethodInfo build = typeof(SchemaScripts.ScriptGenerator).GetMethod("BuildDefaultClause", BindingFlags.NonPublic | BindingFlags.Static);
        return (string)build.Invoke(null, new object[] { typeCode, defaultValue });
    }

    [Fact]
    public void ADelimitedTextDefaultKeepsTheTextBetweenItsDelimiters()
    {
        string textCode = ProtectionHelper.DecodeBase64Unicode("MQAzADAA");
        string delimiter = ProtectionHelper.DecodeBase64Unicode("IgA=");

        Assert.Equal(DefaultClause("other", "abc"), DefaultClause(textCode, delimiter + "abc" + delimiter));
        // A default made of a lone delimiter must give an empty clause.
        Assert.Equal("", DefaultClause(textCode, delimiter));
    }
}
