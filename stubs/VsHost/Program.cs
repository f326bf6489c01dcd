// Stand-in for Visual Studio, the host that loads this extension set: the start. It does the host's
// part for the pieces that run here and prints what comes back.
//   open FILE.hdbsql   the colouring of each line, and the completions at the end of the file
//   explore "CONNECTION STRING"                Server Explorer's tree of a connection
//   script "CONNECTION STRING" COMMAND NODE    a context-menu command on a node (a path such as
//                                              Tables/SYSTEM/ORDERS), and the script it writes
//   connect [BOX=TEXT ...]                     the Add Connection panel; BOX=TEXT types into a box
//                                              and closes the form when it is shown
//   debug SCHEMA.PROC FILE "CONNECTION STRING" LINE... [NAME=VALUE...] [watch=EXPRESSION]
//                                              a debug session of the procedure, whose script is
//                                              FILE, with breakpoints at the lines; NAME=VALUE
//                                              answers the argument dialog; each stop prints the
//                                              line, the frame, its locals and the watch, and goes on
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
            if (args.Length >= 5 && args[0] == "debug")
                return Debug(args[1], args[2], args[3], args.Skip(4).ToArray());
            Console.Error.WriteLine("usage: VsHost open FILE.hdbsql | explore \"CONNECTION STRING\" | script \"CONNECTION STRING\" COMMAND NODE | connect [BOX=TEXT ...] | debug SCHEMA.PROC FILE \"CONNECTION STRING\" LINE... [NAME=VALUE...] [watch=EXPRESSION]");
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

        private static int Debug(string procedure, string file, string connectionString, string[] options)
        {
            // The engine that the extension's launch names (VsDebugTargetInfo.clsidCustom).
            var debugger = new Debugger(new Guid("{150D46C8-D8A4-401A-A29A-397E5EDFB61F}"));
            string watch = options.Where(o => o.StartsWith("watch=")).Select(o => o.Substring(6)).LastOrDefault();
            foreach (string option in options.Where(o => o.Contains('=') && !o.StartsWith("watch=")))
                debugger.Arguments[option.Split('=')[0]] = option.Substring(option.IndexOf('=') + 1);
            debugger.OnStop = stop =>
            {
                Console.WriteLine($"stopped at line {stop.Line} of {stop.File} ({stop.Cause}) in {stop.Frame}");
                foreach (var local in stop.Locals)
                    Console.WriteLine($"  {local.Key} = {local.Value}");
                if (watch != null)
                    Console.WriteLine($"  watch {watch} = {stop.Evaluate(watch)}");
                return null;
            };
            debugger.Launch(procedure, file, connectionString, options.Where(o => o.All(char.IsDigit)).Select(int.Parse));
            bool ended = debugger.Ended.Wait(TimeSpan.FromSeconds(60));
            foreach (string output in debugger.Output)
                Console.Write(output);
            Console.WriteLine(ended ? "session ended" : "session did not end");
            return ended ? 0 : 1;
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
