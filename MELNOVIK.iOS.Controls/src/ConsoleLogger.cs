using System;
using MELNOVIK.Platform;

namespace MELNOVIK.iOS
{
    /// <summary>
    /// The app's log on iOS: one line a message on the standard output (the device log, where
    /// NSLog writes too), with the level and the source.
    /// </summary>
    public class ConsoleLogger : ILogger
    {
        public void Error(string source, string message) => Write("E", source, message);

        public void Error(string source, Exception e) => Write("E", source, e?.ToString());

        public void Warn(string source, string message) => Write("W", source, message);

        public void Info(string source, string message) => Write("I", source, message);

        public void Debug(string source, string message) => Write("D", source, message);

        static void Write(string level, string source, string message)
        {
            Console.WriteLine($"{DateTime.Now:HH:mm:ss.fff} {level} {source}: {message}");
        }
    }
}
