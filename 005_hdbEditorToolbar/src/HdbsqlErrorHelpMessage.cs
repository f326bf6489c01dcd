using Microsoft.VisualStudio.Text;
using Microsoft.VisualStudio.Text.Editor;
using Sap.Data.Hana;
using System;
using System.Text.RegularExpressions;

namespace hdbEditorToolbar
{

    /// <summary>
    /// Maps a HANA error to a line, a column and a span to highlight in the editor view.
    /// </summary>
    public class HdbsqlErrorHelpMessage
    {
        // You can find help for the exceptions here:
        // https://help.sap.com/http.svc/elmedia?resid=sap.hana.db.20.fpx.en-us_7D0B3385A3D741EBB34B49BE5F55352C&filename=SAP_HANA_SQL_AND_SYSTEM_VIEWS_REFERENCE_POCKET_GUIDE_FP02.PDF&repo=helpdata&version=3&loio=7D0B3385A3D741EBB34B49BE5F55352C&cc=us&lc=en-US&doctype=filecontent

        public int OccurLine { get; set; } // line where the error has been occured
        public int OccurColumn { get; set; } // column where the error has been occured
        public IWpfTextView WpfTextView { get; set; }
        public Span RelatedSpan { get; set; }
        public int ErrorCode { get; set; }
        public string ErrorMessage { get; set; }
        public string HelpLink { get; set; }
        public string HdbsqlStatement { get; set; }
        public HanaException Exp { get; set; }

        public HdbsqlErrorHelpMessage(int l, int c, string statement, IWpfTextView view, int code, string message, HanaException ex, string link = null)
        {
            // not safe construct!!!

            OccurLine = l;
            OccurColumn = c;
            HdbsqlStatement = statement;
            WpfTextView = view;
            ErrorCode = code;
            ErrorMessage = message;
            HelpLink = link;

            // OccurLine is the 0-based view line. The span runs from the column to one character
            // before the line end; on an empty line, or from a column at or past that end, it is
            // empty.
            var line = WpfTextView.TextSnapshot.GetLineFromLineNumber(OccurLine);
            int end = Math.Max(line.Start, line.End - 1);
            RelatedSpan = Span.FromBounds(Math.Min(line.Start + OccurColumn, end), end);
            Exp = ex;
        }

        // adjusts the errorposition from a sourcestatement
        public HdbsqlErrorHelpMessage(int startIndex, string statement,
                    IWpfTextView view, int code, string message, HanaException ex, string link = null)
        {
            // not safe construct!!!
            int line = startIndex - 1;
            int column = 0;
            try
            {
                // "line N" and "col N" are 1-based and relative to the statement starting at
                // startIndex. From line 10, "line 3 col 5" gives line 12 and column 4. If either
                // is missing, Result throws and the fallback below applies.
                line += Int32.Parse(lineRegex.Match(message).Result("$1"));
                column += Int32.Parse(colRegex.Match(message).Result("$1")) - 1;
            }
            catch (Exception)
            {
                line = startIndex;
                column = 0;
            }

            OccurLine = line;
            OccurColumn = column;

            HdbsqlStatement = statement;
            WpfTextView = view;
            ErrorCode = code;
            ErrorMessage = message;
            Exp = ex;
            HelpLink = link;

            var viewline = WpfTextView.TextSnapshot.GetLineFromLineNumber(OccurLine);
            var viewlinestr = viewline.GetText();
            // Clamps the column to the last character of the line.
            int start = OccurColumn > viewlinestr.Length - 1 ? viewlinestr.Length - 1 : OccurColumn;
            // Walks left to the start of the token, stopping after a space, '(' or quote. A '"' is
            // crossed only when the current character is '.'.
            while (start - 1 >= 0 && viewlinestr[start - 1] != ' ' &&  // for identifier
                                      viewlinestr[start - 1] != '(' && // for functions
                                      viewlinestr[start - 1] != '\'' &&// for strings
                                      (viewlinestr[start] == '.' || viewlinestr[start - 1] != '"')) // to be able to find object"identifiers"
                start--;
            int end = start;
            // Walks right until a space, ';' or '('.
            while (end + 1 < viewlinestr.Length &&
                                      viewlinestr[end + 1] != ' ' &&
                                      viewlinestr[end + 1] != '\'' &&
                                      (viewlinestr[end] == '.' || viewlinestr[end + 1] != '"') &&
                                      viewlinestr[end + 1] != ';' &&
                                      viewlinestr[end + 1] != '(')
                end++;
            // The span is in columns of OccurLine. An empty line leaves start at -1, so FromBounds
            // throws and the whole line is used.
            try
            {
                RelatedSpan = Span.FromBounds(start, end);
            }
            catch (Exception)
            {
                RelatedSpan = new Span(0, viewline.Length);
            }
        }

        private static Regex colRegex = new Regex(@"col (\d+)");
        private static Regex lineRegex = new Regex(@"line (\d+)");
    }

}
