// The start: dotnet run --project host -- [SCENE] [options] (see the README's "Start").
using System;
using UnityEngine;

static class Program
{
    static int Main(string[] args)
    {
        try { HostRun.Run(HostRun.Parse(args)); }
        catch (ArgumentException e)
        {
            // A wrong option or an unknown scene name.
            Console.Error.WriteLine(e.Message);
            Console.Error.WriteLine(HostRun.Usage);
            return 2;
        }
        PlayerPrefs.Save();
        if (Engine.Exceptions.Count == 0) return 0;
        Console.Error.WriteLine($"The game threw {Engine.Exceptions.Count} exception(s):");
        foreach (var e in Engine.Exceptions) Console.Error.WriteLine(e);
        return 1;
    }
}
