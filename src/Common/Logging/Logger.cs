using System;

namespace IXRIRIX.Common.Logging
{
    /// <summary>Writes log lines to the standard error stream.</summary>
    public static class Logger
    {
        public static void Info(string message) => Console.Error.WriteLine("info: " + message);

        public static void Warning(string message) => Console.Error.WriteLine("warning: " + message);
    }
}
