/*
 * Checks Server's name indexer, RemoveAt bounds and existence-flag pruning, using servers built
 * from database names by Make.
 */
using System;
using Selrevik.DataDom;
using Xunit;

public class ServerTests
{
    private static Server Make(params string[] names)
    {
        Server server = new Server();
        foreach (string name in names)
        {
            server.Add(new DataBase { DbName = name });
        }
        return server;
    }

    [Fact]
    public void NameIndexerFindsAndReplacesTheFirstExactMatchOnly()
    {
        // The names differ only by case or repeat, so the lookups show matching is case-sensitive
        // and returns the first hit.
        Server server = Make("Shop", "shop", "Shop");
        Assert.Same(server[0], server["Shop"]);
        Assert.Same(server[1], server["shop"]);
        Assert.Null(server["SHOP"]);

        DataBase replacement = new DataBase { DbName = "New" };
        server["Shop"] = replacement;
        Assert.Same(replacement, server[0]);
        Assert.Equal("Shop", server[2].DbName);
        // Assigning to an absent name adds nothing and does not throw, so the count stays three.
        server["Absent"] = new DataBase();
        Assert.Equal(3, server.Count);
    }

    [Fact]
    public void RemoveAtOutOfRangeThrowsNamingTheHighestValidIndex()
    {
        Server server = Make("a", "b", "c", "d", "e");
        // With five entries the highest valid index is 4, so both 5 and -1 must fail with a plain
        // Exception that names it.
        Assert.Contains("4", Assert.Throws<Exception>(() => server.RemoveAt(5)).Message);
        Assert.Contains("4", Assert.Throws<Exception>(() => server.RemoveAt(-1)).Message);
        server.RemoveAt(4);
        Assert.Equal(4, server.Count);
    }

    [Fact]
    public void RemoveNoExistsAfterUpdateNoExistsKeepsOnlyTheDatabasesFlaggedAgain()
    {
        Server server = Make("a", "b", "c", "d");
        server[1].IsExists = true;
        // Only a and d, flagged after UpdateNoExists, survive, so b's earlier flag does not keep
        // it.
        server.UpdateNoExists();
        server[0].IsExists = true;
        server[3].IsExists = true;
        server.RemoveNoExists();
        Assert.Equal(new[] { "a", "d" }, new[] { server[0].ToString(), server[1].ToString() });
        Assert.Equal(2, server.Count);
    }
}
