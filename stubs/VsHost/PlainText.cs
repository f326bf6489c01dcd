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
// lines, and a text view with a caret over a fixed text. Members the extension's code does not
// read answer null.
namespace VsHost
{
    public static class PlainText
    {
        /// <summary>Answers every call on an interface through one function of the member's name and arguments.</summary>
        public sealed class Stand : RealProxy
        {
            readonly Func<string, object[], object> _answer;

            Stand(Type type, Func<string, object[], object> answer) : base(type) { _answer = answer; }

            public static T Of<T>(Func<string, object[], object> answer) => (T)new Stand(typeof(T), answer).GetTransparentProxy();

            public override IMessage Invoke(IMessage msg)
            {
                var call = (IMethodCallMessage)msg;
                object answer = call.MethodName == "GetHashCode" ? GetHashCode()
                    : call.MethodName == "Equals" ? ReferenceEquals(call.Args[0], GetTransparentProxy())
                    : _answer(call.MethodName, call.Args);
                return new ReturnMessage(answer, null, 0, call.LogicalCallContext, call);
            }
        }

        public static ITextBuffer CreateBuffer(string text, IContentType contentType = null) => CreateView(text, 0, contentType).TextBuffer;

        public static IWpfTextView CreateView(string text, int caret = 0, IContentType contentType = null)
        {
            var starts = new List<int> { 0 };
            for (int i = 0; i < text.Length; i++)
                if (text[i] == '\n')
                    starts.Add(i + 1);
            var properties = new PropertyCollection();
            ITextBuffer buffer = null;
            ITextSnapshot snapshot = null;
            var lines = new List<ITextSnapshotLine>();
            int LineOf(int position) => starts.FindLastIndex(s => s <= position);
            snapshot = Stand.Of<ITextSnapshot>((name, args) =>
            {
                switch (name)
                {
                    case "get_Length": return text.Length;
                    case "get_LineCount": return lines.Count;
                    case "get_Lines": return lines.AsEnumerable();
                    case "get_TextBuffer": return buffer;
                    case "get_Item": return text[(int)args[0]];
                    case "GetLineFromLineNumber": return lines[(int)args[0]];
                    case "GetLineFromPosition": return lines[LineOf((int)args[0])];
                    case "GetLineNumberFromPosition": return LineOf((int)args[0]);
                    case "get_ContentType": return contentType;
                    case "CreateTrackingSpan": return TrackingSpan(snapshot, args[0] is Span tracked ? tracked : new Span((int)args[0], (int)args[1]));
                    case "GetText":
                        if (args.Length == 0) return text;
                        if (args.Length == 2) return text.Substring((int)args[0], (int)args[1]);
                        var span = (Span)args[0];
                        return text.Substring(span.Start, span.Length);
                    default: return null;
                }
            });
            for (int n = 0; n < starts.Count; n++)
            {
                int number = n, start = starts[n];
                int next = n + 1 < starts.Count ? starts[n + 1] : text.Length;
                int end = next > start && n + 1 < starts.Count ? next - 1 : next;
                if (end > start && text[end - 1] == '\r')
                    end--;
                lines.Add(Stand.Of<ITextSnapshotLine>((name, args) =>
                {
                    switch (name)
                    {
                        case "get_LineNumber": return number;
                        case "get_Snapshot": return snapshot;
                        case "get_Start": return new SnapshotPoint(snapshot, start);
                        case "get_End": return new SnapshotPoint(snapshot, end);
                        case "get_EndIncludingLineBreak": return new SnapshotPoint(snapshot, next);
                        case "get_Extent": return new SnapshotSpan(snapshot, start, end - start);
                        case "get_Length": return end - start;
                        case "GetText": return text.Substring(start, end - start);
                        default: return null;
                    }
                }));
            }
            buffer = Stand.Of<ITextBuffer>((name, args) =>
                name == "get_CurrentSnapshot" ? snapshot : name == "get_Properties" ? properties : name == "get_ContentType" ? contentType : (object)null);
            var caretLine = Stand.Of<ITextViewLine>((name, args) =>
                name == "get_Start" ? lines[LineOf(caret)].Start : (object)null);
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
