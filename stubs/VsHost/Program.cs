// Stand-in for Visual Studio, the host that loads this extension set: the start. It does the host's
// part for the pieces that run here and prints what comes back.
//   open FILE.hdbsql   the colouring of each line, and the completions at the end of the file
//   explore "CONNECTION STRING"                Server Explorer's tree of a connection
//   script "CONNECTION STRING" COMMAND NODE    a context-menu command on a node (a path such as
//                                              Tables/SYSTEM/ORDERS), and the script it writes
//   connect [BOX=TEXT ...]                     the Add Connection panel; BOX=TEXT types into a box
//                                              and closes the form when it is shown
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using HXEToolBox.DDEXSupport;
using HXEToolBox.EditorExtension;
using Microsoft.VisualStudio.Data.Framework;
using Microsoft.VisualStudio.Data.Services.SupportEntities;
using Microsoft.VisualStudio.Text;

namespace VsHost
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length == 2 && args[0] == "open")
                return Open(args[1]);
            if (args.Length == 2 && args[0] == "explore")
                return Explore(args[1]);
            if (args.Length == 4 && args[0] == "script")
                return Script(args[1], args[2], args[3]);
            if (args.Length >= 1 && args[0] == "connect")
                return Connect(args.Skip(1).ToArray());
            Console.Error.WriteLine("usage: VsHost open FILE.hdbsql | explore \"CONNECTION STRING\" | script \"CONNECTION STRING\" COMMAND NODE | connect [BOX=TEXT ...]");
            return 2;
        }

        private static int Explore(string connectionString)
        {
            var explorer = new DataExplorer(typeof(HXEToolBoxDDEXSupportPackage), connectionString);
            explorer.Open();
            Print(explorer, explorer.Root, 0);
            return 0;
        }

        private static void Print(DataExplorer explorer, DataExplorer.Node node, int depth)
        {
            Console.WriteLine(new string(' ', 2 * depth) + node.Caption + (node.TypeName == null ? "" : "  (" + node.TypeName + ")"));
            foreach (var child in explorer.Children(node).ToList())
                Print(explorer, child, depth + 1);
        }

        private static int Script(string connectionString, string command, string path)
        {
            var explorer = new DataExplorer(typeof(HXEToolBoxDDEXSupportPackage), connectionString);
            explorer.Open();
            string script = explorer.Script(command, path);
            if (explorer.NotOpened != null)
                Console.Error.WriteLine("not opened in an editor window: " + explorer.NotOpened);
            if (script == null)
                return 1;
            Console.WriteLine(script + ":");
            Console.Write(File.ReadAllText(script));
            return 0;
        }

        private static int Connect(string[] typed)
        {
            var explorer = new DataExplorer(typeof(HXEToolBoxDDEXSupportPackage), "");
            var properties = explorer.CreateObject<IVsDataConnectionUIProperties>();
            var panel = (DataConnectionUIControl)explorer.CreateObject<IVsDataConnectionUIControl>();
            panel.Initialize(properties);
            panel.LoadProperties();
            var form = new Form { Text = "Add Connection", AutoSize = true };
            form.Controls.Add(panel);
            panel.Dock = DockStyle.Fill;
            if (typed.Length > 0)
                form.Shown += (sender, e) =>
                {
                    foreach (string box in typed)
                        panel.Controls.Find(box.Split('=')[0], true).Single().Text = box.Substring(box.IndexOf('=') + 1);
                    form.Close();
                };
            Application.Run(form);
            Console.WriteLine(properties);
            Console.WriteLine(properties.IsComplete ? "complete" : "not complete");
            return 0;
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
