// Stand-in for the Android SDK's Android.Util namespace (SparseArray, ComplexUnitType, Log) (no Android SDK can be had
// here). The log (logcat) is the device's: it keeps the last lines written, "P/tag: message", for whoever reads it.
using System;
using System.Collections.Generic;
using Android.Runtime;

namespace Android.Util
{
    [Register("android/util/SparseArray", DoNotGenerateAcw = true)]
    public class SparseArray : Java.Lang.Object
    {
        public SparseArray() { }
        protected SparseArray(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
    }

    public enum ComplexUnitType
    {
        Px = 0,
        Dip = 1,
        Sp = 2,
    }

    public enum LogPriority
    {
        Verbose = 2,
        Debug = 3,
        Info = 4,
        Warn = 5,
        Error = 6,
    }

    public static class Log
    {
        const int Capacity = 5000;
        static readonly Queue<string> lines = new Queue<string>();

        /// <summary>The lines in the log, oldest first (the last 5000).</summary>
        public static IReadOnlyList<string> Lines
        {
            get {
                lock (lines)
                    return lines.ToArray();
            }
        }

        public static int Println(LogPriority priority, string tag, string msg)
        {
            var line = "VVDIWE"[Math.Clamp((int)priority - 1, 0, 5)] + "/" + tag + ": " + msg;
            lock (lines) {
                lines.Enqueue(line);
                while (lines.Count > Capacity)
                    lines.Dequeue();
            }
            return line.Length;
        }

        public static int Debug(string tag, string msg) => Println(LogPriority.Debug, tag, msg);
        public static int Info(string tag, string msg) => Println(LogPriority.Info, tag, msg);
        public static int Warn(string tag, string msg) => Println(LogPriority.Warn, tag, msg);
        public static int Error(string tag, string msg) => Println(LogPriority.Error, tag, msg);
    }
}
