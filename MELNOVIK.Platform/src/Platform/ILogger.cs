/*
 * A logging contract whose five methods each take a source string; Error also accepts an
 * Exception.
 */
using System;

namespace MELNOVIK.Platform
{
    public interface ILogger
    {
        void Error(string source, string message);
        void Error(string source, Exception e);
        void Warn(string source, string message);
        void Info(string source, string message);
        void Debug(string source, string message);
    }
}
