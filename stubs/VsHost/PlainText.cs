/*
 * Fakes editor objects with RealProxy instances that route each interface call to a switch on the
 * member's name; the current text and snapshot live in locals of CreateView that each edit
 * replaces.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using Microsoft.VisualStudio.Text;
using Microsoft.VisualStudio.Text.Editor;
using Microsoft.VisualStudio.Text.Formatting;
using Microsoft.VisualStudio.Utilities;

// Stand-in for Visual Studio's editor, part of the host: a plain text buffer, its snapshot and
// lines, typed edits with the buffer's Changed event, and a text view with a caret. Members the
// extension's code does not read answer null.
namespace VsHost
{
    public static class PlainText
    {
        /// <summary>Answers every call on an interface through one function of the member's name and arguments; it gives out and ref arguments by setting them in the array.</summary>
        public sealed class Stand : RealProxy
        {
            readonly Func<string, object[], object> _answer;

            Stand(Type type, Func<string, object[], object> answer) : base(type) { _answer = answer; }

            public static T Of<T>(Func<string, object[], object> answer) => (T)new Stand(typeof(T), answer).GetTransparentProxy();

            public override IMessage Invoke(IMessage msg)
            {
                var call = (IMethodCallMessage)msg;
                object[] args = call.Args;
                object answer = call.MethodName == "GetHashCode" ? GetHashCode()
                    : call.MethodName == "Equals" ? ReferenceEquals(args[0], GetTransparentProxy())
                    : _answer(call.MethodName, args);
                return new ReturnMessage(answer, args, args.Length, call.LogicalCallContext, call);
            }
        }

        public static ITextBuffer CreateBuffer(string text, IContentType contentType = null) => CreateView(text, 0, contentType).TextBuffer;

        public static IWpfTextView CreateView(string text, int caret = 0, IContentType contentType = null)
        {
            var properties = new PropertyCollection();
            ITextBuffer buffer = null;
            ITextSnapshot snapshot = null;
            EventHandler<TextContentChangedEventArgs> changed = null;
            ITextSnapshot SnapshotOf(string content, out INormalizedTextChangeCollection[] next)
            {
                // Only '\n' ends a line here, and a '\r' just before it is cut from the line; a
                // lone '\r' does not break a line in this stub, unlike the Visual Studio editor,
                // which breaks at '\r', '\n' and '\r\n' alike.
                var starts = new List<int> { 0 };
                for (int i = 0; i < content.Length; i++)
                    if (content[i] == '\n')
                        starts.Add(i + 1);
                ITextSnapshot made = null;
                var lines = new List<ITextSnapshotLine>();
                var changes = next = new INormalizedTextChangeCollection[1];
                var version = Stand.Of<ITextVersion>((name, args) => name == "get_Changes" ? changes[0] : (object)null);
                int LineOf(int position) => starts.FindLastIndex(s => s <= position);
                made = Stand.Of<ITextSnapshot>((name, args) =>
                {
                    switch (name)
                    {
                        case "get_Length": return content.Length;
                        case "get_LineCount": return lines.Count;
                        case "get_Lines": return lines.AsEnumerable();
                        case "get_TextBuffer": return buffer;
                        case "get_Version": return version;
                        case "get_Item": return content[(int)args[0]];
                        case "GetLineFromLineNumber": return lines[(int)args[0]];
                        case "GetLineFromPosition": return lines[LineOf((int)args[0])];
                        case "GetLineNumberFromPosition": return LineOf((int)args[0]);
                        case "get_ContentType": return contentType;
                        case "CreateTrackingSpan": return TrackingSpan(made, args[0] is Span tracked ? tracked : new Span((int)args[0], (int)args[1]));
                        case "GetText":
                            if (args.Length == 0) return content;
                            if (args.Length == 2) return content.Substring((int)args[0], (int)args[1]);
                            var span = (Span)args[0];
                            return content.Substring(span.Start, span.Length);
                        default: return null;
                    }
                });
                for (int n = 0; n < starts.Count; n++)
                {
                    int number = n, start = starts[n];
                    int following = n + 1 < starts.Count ? starts[n + 1] : content.Length;
                    int end = following > start && n + 1 < starts.Count ? following - 1 : following;
                    if (end > start && content[end - 1] == '\r')
                        end--;
                    lines.Add(Stand.Of<ITextSnapshotLine>((name, args) =>
                    {
                        switch (name)
                        {
                            case "get_LineNumber": return number;
                            case "get_Snapshot": return made;
                            case "get_Start": return new SnapshotPoint(made, start);
                            case "get_End": return new SnapshotPoint(made, end);
                            case "get_EndIncludingLineBreak": return new SnapshotPoint(made, following);
                            case "get_Extent": return new SnapshotSpan(made, start, end - start);
                            case "get_Length": return end - start;
                            case "GetText": return content.Substring(start, end - start);
                            default: return null;
                        }
                    }));
                }
                return made;
            }
            snapshot = SnapshotOf(text, out var nextChanges);
            // A typed edit: the text replaced at a span, a new snapshot, and the buffer's Changed event.
            ITextSnapshot Edit(Span old, string added)
            {
                string removed = snapshot.GetText(old);
                var change = Stand.Of<ITextChange>((name, args) =>
                {
                    switch (name)
                    {
                        case "get_OldSpan": return old;
                        case "get_NewSpan": return new Span(old.Start, added.Length);
                        case "get_OldText": return removed;
                        case "get_NewText": return added;
                        case "get_Delta": return added.Length - old.Length;
                        default: return null;
                    }
                });
                nextChanges[0] = Stand.Of<INormalizedTextChangeCollection>((name, args) =>
                    name == "get_Item" ? change : name == "get_Count" ? 1 : (object)null);
                ITextSnapshot before = snapshot;
                text = text.Remove(old.Start, old.Length).Insert(old.Start, added);
                snapshot = SnapshotOf(text, out nextChanges);
                changed?.Invoke(buffer, new TextContentChangedEventArgs(before, snapshot, EditOptions.None, null));
                return snapshot;
            }
            buffer = Stand.Of<ITextBuffer>((name, args) =>
            {
                switch (name)
                {
                    case "get_CurrentSnapshot": return snapshot;
                    case "get_Properties": return properties;
                    case "get_ContentType": return contentType;
                    // remove_Changed falls to the default and leaves the handler subscribed, and
                    // Replace gives null without editing, unlike a Visual Studio buffer, which
                    // removes the handler and returns the new snapshot after a replace.
                    case "add_Changed": changed += (EventHandler<TextContentChangedEventArgs>)args[0]; return null;
                    case "Insert": return Edit(new Span((int)args[0], 0), (string)args[1]);
                    case "Delete": return Edit((Span)args[0], "");
                    default: return null;
                }
            });
            var caretLine = Stand.Of<ITextViewLine>((name, args) =>
                name == "get_Start" ? snapshot.GetLineFromPosition(caret).Start : (object)null);
            // The caret stays at the offset given to CreateView on whatever snapshot is current,
            // even after edits, unlike the Visual Studio caret, which moves with the text.
            var textCaret = Stand.Of<ITextCaret>((name, args) =>
            {
                switch (name)
                {
                    case "get_Position": return new CaretPosition(new VirtualSnapshotPoint(new SnapshotPoint(snapshot, caret)), Stand.Of<IMappingPoint>((n, a) => null), PositionAffinity.Successor);
                    case "get_ContainingTextViewLine": return caretLine;
                    default: return null;
                }
            });
            var viewLines = Stand.Of<IWpfTextViewLineCollection>((name, args) => null);
            // GetSpan and GetText ignore the snapshot passed in and always give the span on the
            // snapshot it was created on, unlike a Visual Studio tracking span, which maps the
            // span through later edits.
            ITrackingSpan TrackingSpan(ITextSnapshot on, Span span) => Stand.Of<ITrackingSpan>((name, args) =>
            {
                switch (name)
                {
                    case "get_TextBuffer": return buffer;
                    case "GetSpan": return new SnapshotSpan(on, span);
                    case "GetText": return on.GetText(span);
                    default: return null;
                }
            });
            return Stand.Of<IWpfTextView>((name, args) =>
            {
                switch (name)
                {
                    case "get_TextBuffer": return buffer;
                    case "get_TextSnapshot": return snapshot;
                    case "get_TextViewLines": return viewLines;
                    case "get_Caret": return textCaret;
                    case "get_Properties": return properties;
                    default: return null;
                }
            });
        }
    }
}
