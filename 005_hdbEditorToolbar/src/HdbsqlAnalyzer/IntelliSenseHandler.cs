/*
 * Offers column names for completion inside a SELECT statement. Intelligent and
 * FillIntelligentContents both get the active view from EditorMenuPackage, show a message when
 * there is none, and store the result of FindColumnNamesAtCaret in IntelliValues. That method
 * reparses the view's statements and finds the one that holds the caret's line. When the text from
 * the statement's start to the caret begins with select, it reads from the caret to the
 * statement's end, takes the word after FROM and asks HdbObjectsProvider for that table's column
 * names.
 */
using Microsoft.VisualStudio.Text;
using Microsoft.VisualStudio.Text.Editor;
using Microsoft.VisualStudio.Text.Formatting;
using System;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.Linq;
using System.Windows;

namespace hdbEditorToolbar.HdbsqlAnalyzer
{
    public class IntelliSenseHandler
    {
        /// <summary>
        /// A shared instance created when the type loads; the context menu handler creates its own
        /// instance instead.
        /// </summary>
        public static IntelliSenseHandler _instance = new IntelliSenseHandler();
        public IEnumerable<string> IntelliValues { get; set; }
        internal void Intelligent()
        {
            EditorMenuPackage editorMenuPackage = EditorMenuPackage._instance;
            // determine if current file is not hdbsql file, maybe method not correct.
            IWpfTextView wpfView;
            if (editorMenuPackage == null || !(editorMenuPackage.GetWpfView(out wpfView)))
            {
                MessageBox.Show("Not SAP HANA Script file");
                return;
            }

            // get Current Statement in view
            List<string> list = FindColumnNamesAtCaret(wpfView);
            // A null result leaves the previous IntelliValues in place.
            if (list != null)
            {
                IntelliValues = list;
            }
        }
        public void FillIntelligentContents()
        {
            EditorMenuPackage editorMenuPackage = EditorMenuPackage._instance;
            // determine if current file is not hdbsql file, maybe method not correct.
            IWpfTextView wpfView;
            if (editorMenuPackage == null || !(editorMenuPackage.GetWpfView(out wpfView)))
            {
                MessageBox.Show("Not SAP HANA Script file");
                return;
            }

            // get Current Statement in view
            List<string> list = FindColumnNamesAtCaret(wpfView);
            if (list != null)
            {
                IntelliValues = list;
            }
        }
        // use line analyzer
        public List<string> FindColumnNamesAtCaret(IWpfTextView view, bool mustOutsideWord = true)
        {
            ITextCaret caret = view.Caret;
            ITextSnapshot textSnapshot = view.TextSnapshot;
            ITextViewLine containingTextViewLine = caret.ContainingTextViewLine;
            // The caret's line number is taken from the start of the view line that contains it.
            int lineNumberFromPosition = textSnapshot.GetLineNumberFromPosition(containingTextViewLine.Start);
            HdbsqlStatements curStatementList = HdbsqlStatementsList.GetCurrentList(view, false);
            // Passing true rebuilds the marks and statements from the current text on every call.
            HanaStatementStruc hanaStatementStruc = curStatementList.AffectedStatement(lineNumberFromPosition, true);
            if (hanaStatementStruc != null)
            {
                // With mustOutsideWord true, no list is offered while InsideWord reports the caret
                // is in a word.
                if (mustOutsideWord && InsideWord(caret, view))
                {
                    return null;
                }
                // statement ended with ';' 
                var wholeStrSpan = Span.FromBounds(textSnapshot.GetLineFromLineNumber(hanaStatementStruc.BeginIndex).Start,
                    caret.Position.BufferPosition);
                // just deal with select 
                if (textSnapshot.GetText(wholeStrSpan).StartsWith("select", StringComparison.CurrentCultureIgnoreCase))
                {
                    // Only the text after the caret is searched, so FROM must follow the caret.
                    // For example, a caret after "select " in "select a from T1;" gives "a from
                    // T1;" and the table T1.
                    var selectClauseSpan = new Span(
                                  caret.Position.BufferPosition,
                                 textSnapshot.GetLineFromLineNumber(hanaStatementStruc.EndIndex).End - caret.Position.BufferPosition);
                    string selectClause = textSnapshot.GetText(selectClauseSpan);
                    return IntelligentSelect(selectClause);
                }
            }
            return null;
        }

        private List<string> IntelligentSelect(string clause)
        {
            // Splits on any run of spaces, tabs and line breaks, so FROM at a line's start or end
            // still matches.
            string[] array = clause.Split(new[] { ' ', '\t', '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
            // If no FROM is found, i keeps the last word's index and that word is used as the
            // table name; if FROM is the last word, i equals the length and null is returned.
            int i = array.Count() - 1;
            for (int j = 0; j < array.Count(); j++)
            {
                if (array[j].Equals("from", StringComparison.CurrentCultureIgnoreCase))
                {
                    i = j + 1;
                    break;
                }
            }
            if (i < array.Count())
            {
                // A trailing semicolon is dropped, so "T1;" looks up T1.
                string tableName = array[i].TrimEnd(';');
                return HdbObjectsProvider.GetInstance().GetRowNames(tableName);
            }
            return null;
        }


        /// <summary>
        /// Returns false on an empty line; otherwise returns true only when GetWordSpanUnderCaret
        /// returns 0 with a non-empty span.
        /// </summary>
        private bool InsideWord(ITextCaret caret, IWpfTextView view)
        {
            SnapshotPoint bufferPosition = caret.Position.BufferPosition;
            if (bufferPosition.GetContainingLine().Length == 0)
            {
                return false;
            }
            Span extendSpan;
            if (HdbsqlEditorHelper.GetWordSpanUnderCaret(view, out extendSpan) == 0 && !extendSpan.IsEmpty)
            {
                return true;
            }
            return false;
        }
    }
}
