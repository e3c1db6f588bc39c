/*
 * Checks that ErrorBuffer keeps warnings and errors in the order added, one per line, and that it
 * compares equal to its own text.
 */
using System;
using Selrevik.IGenerate;
using Xunit;

public class ErrorBufferTests
{
    [Fact]
    public void ErrorsStandOnTheirOwnLinesWithTheExceptionAfterAComma()
    {
        ErrorBuffer buffer = new ErrorBuffer();
        Exception failure = new InvalidOperationException("no attribute");
        buffer.Warning("w1");
        buffer.Error("first", null);
        buffer.Warning("w2");
        buffer.Error("second", failure);
        buffer.Warning("w3");

        // An error without an exception is its message alone; with one, a comma, the exception's
        // string and its stack trace follow.
        string expected = "w1\nfirst\nw2\nsecond," + failure + failure.StackTrace + "\nw3";
        Assert.Equal(expected, buffer.ToString());
        Assert.True(buffer.Equals(expected));
    }
}
