// Stands in for UnityEngine.Debug: messages to standard output, exceptions to standard error.
using System;

namespace UnityEngine
{
    public static class Debug
    {
        public static void Log(object message) => Console.Out.WriteLine(Str(message));
        public static void LogError(object message) => Console.Out.WriteLine("Error: " + Str(message));
        public static void LogException(Exception exception) => Console.Error.WriteLine(exception);
        static string Str(object m) => m == null ? "Null" : m.ToString();
    }
}
