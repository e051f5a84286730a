/*
 * A TextWriter that sends each written character or character block to the container's ILogger as
 * an Info entry, under the tag given at construction.
 */
using System.IO;
using System.Text;
using GalaSoft.MvvmLight.Ioc;
using MELNOVIK.Platform;

namespace MELNOVIK
{
    public class LogTextWriter : TextWriter
    {
        private readonly string _tag;

        private readonly ILogger _logger;

        public override Encoding Encoding { get; } = System.Text.Encoding.UTF8;

        public LogTextWriter(string tag)
        {
            _tag = tag;
            _logger = SimpleIoc.Default.GetInstance<ILogger>();
        }

        public override void Write(char[] buffer, int index, int count)
        {
            // A whole block becomes one log entry rather than one entry per character.
            var message = new string(buffer, index, count);
            _logger.Info(_tag, message);
        }

        public override void Write(char value)
        {
            _logger.Info(_tag, value.ToString());
        }
    }
}
