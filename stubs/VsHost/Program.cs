// Stand-in for Visual Studio, the host that loads this extension set: the start. It does the host's
// part for the pieces that run here and prints what comes back.
//   open FILE.hdbsql   the colouring of each line, and the completions at the end of the file
using System;
using System.IO;
using System.Linq;
using HXEToolBox.EditorExtension;
using Microsoft.VisualStudio.Text;

namespace VsHost
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length == 2 && args[0] == "open")
                return Open(args[1]);
            Console.Error.WriteLine("usage: VsHost open FILE.hdbsql");
            return 2;
        }

        private static int Open(string path)
        {
            var host = new EditorHost(typeof(HdbsqlKeywords).Assembly);
            var contentType = host.ContentTypeOf(path);
            if (contentType == null)
            {
                Console.Error.WriteLine("No content type for " + Path.GetExtension(path));
                return 1;
            }
            string text = File.ReadAllText(path);
            var buffer = PlainText.CreateBuffer(text, contentType);
            Console.WriteLine($"{path}: content type {contentType.TypeName}");
            var classifiers = host.Classifiers(buffer).ToList();
            foreach (var line in buffer.CurrentSnapshot.Lines)
            {
                Console.WriteLine($"{line.LineNumber + 1,4}| {line.GetText()}");
                if (line.Length == 0)
                    continue;
                foreach (var span in classifiers.SelectMany(c => c.GetClassificationSpans(line.Extent)).OrderBy(s => s.Span.Start.Position))
                    Console.WriteLine($"      {span.Span.Start.Position - line.Start.Position,3}-{span.Span.End.Position - line.Start.Position,-3} {span.ClassificationType.Classification,-30} {span.Span.GetText()}");
            }
            Console.WriteLine("completions at the end of the file:");
            Console.WriteLine("  " + string.Join(" ", host.Completions(buffer, text.Length)));
            return 0;
        }
    }
}
