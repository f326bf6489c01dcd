/*
 * Writes trace lines to one file, which the constructor empties or creates. Each Log(string) opens
 * the file for append, writes one line and closes it. This happens under a static lock shared by
 * every FileLogger instance, so lines from concurrent callers do not interleave.
 */
using System.IO;

namespace HXEToolBox.SQLScriptDebugger.ServerProtocolMessages
{
    public class FileLogger : LoggerBase
    {
        private string filePath;
        private static object locker = new object();

        public FileLogger(string path)
        {
            this.filePath = path;
            File.WriteAllText(this.filePath, "");

        }

        public override void Log(Message msg)
        {
            msg.Trace(this);
        }

        public override void Log(string text)
        {
            lock(locker)
            using (StreamWriter writer = new StreamWriter(this.filePath, true))
            {
                writer.AutoFlush = true;
                writer.WriteLine(text);
                writer.Close();
            }
        }
    }
}
