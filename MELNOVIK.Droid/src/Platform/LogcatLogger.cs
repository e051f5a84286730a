using System;
using Android.Util;

namespace MELNOVIK.Platform
{
    /// <summary>
    /// Writes the app's log to logcat, the source as the tag; an exception is written with its stack trace.
    /// </summary>
    public class LogcatLogger : ILogger
    {
        public void Error(string source, string message)
        {
            Log.Error(source, message);
        }

        public void Error(string source, Exception e)
        {
            Log.Error(source, e?.ToString());
        }

        public void Warn(string source, string message)
        {
            Log.Warn(source, message);
        }

        public void Info(string source, string message)
        {
            Log.Info(source, message);
        }

        public void Debug(string source, string message)
        {
            Log.Debug(source, message);
        }
    }
}
