using System;
using System.Runtime.InteropServices;
using Xunit;

// The dialogs under test share one Windows Forms display, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Entry point of the test exe. Mono 6.8 can abort during its shutdown while the runner's
/// background timer is starting, so the process ends with the runner's exit code at once.
/// </summary>
internal static class Program
{
    [DllImport("libc")]
    private static extern void _exit(int status);

    public static int Main(string[] args)
    {
        int code = Xunit.Runner.InProc.SystemConsole.ConsoleRunner.Run(args).GetAwaiter().GetResult();
        Console.Out.Flush();
        Console.Error.Flush();
        _exit(code);
        return code;
    }
}
