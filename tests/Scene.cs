using System;
using System.IO;
using Xunit;

// The stand-in's scene is static state.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Scene
{
    // What the scripts write to the log while the action runs.
    public static string Log(Action action)
    {
        TextWriter console = Console.Out;
        var log = new StringWriter();
        Console.SetOut(log);
        try
        {
            action();
        }
        finally
        {
            Console.SetOut(console);
        }
        return log.ToString().Trim();
    }
}
