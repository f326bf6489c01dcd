/*
 * Splits the text of an editor view into SQL statements. AnalyzeLine classifies each line into a
 * StatementMark, stored in _marks at that line's number. GetHanaCmdList then walks the marks to
 * group lines into HanaStatementStruc entries and adds them to Statements, keyed by first line.
 * AffectedStatement maps a line number to the statement that contains it, and can rebuild the
 * marks and statements first; RemoveStatement drops one. The parameterless constructor leaves the
 * view null, so only members that touch just _marks, such as AnalyzeLines and enumeration, work on
 * such an instance.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Microsoft.VisualStudio.Text;
using Microsoft.VisualStudio.Text.Editor;

namespace hdbEditorToolbar.HdbsqlAnalyzer
{
    public class HdbsqlStatements : IEnumerable
    {
        private ITextBuffer m_buffer;
        private IWpfTextView m_textView;
        public List<StatementMark> _marks;
        /// <summary>
        /// Keys are statement start lines. SortedList.Add throws on a duplicate key, so this list
        /// must be cleared before GetHanaCmdList runs again over the same text.
        /// </summary>
        internal SortedList<int, HanaStatementStruc> Statements = new SortedList<int, HanaStatementStruc>();

        public HdbsqlStatements(IWpfTextView textView)
        {
            m_textView = textView;
            m_buffer = textView.TextBuffer;
            // This sets capacity only; the list starts empty and AnalyzeLine grows it.
            _marks = new List<StatementMark>(m_buffer.CurrentSnapshot.LineCount);
        }

        public HdbsqlStatements()
        {
            _marks = new List<StatementMark>();
        }

        public Span GetSpanOfStatement(HanaStatementStruc statement)
        {
            // BeginIndex and EndIndex are line numbers, so the span runs from the start of the
            // first line to the end of the last line, without its line break.
            int start = m_textView.TextSnapshot.GetLineFromLineNumber(statement.BeginIndex).Start;
            int end = m_textView.TextSnapshot.GetLineFromLineNumber(statement.EndIndex).End;
            return Span.FromBounds(start, end);
        }

        public void ParseCurrentText()
        {
            foreach (var line in m_textView.TextSnapshot.Lines)
            {
                AnalyzeLine(line);
            }
            // Grouping reads the marks, so it must run after every line has been classified.
            GetHanaCmdList(); // update caches
        }

        public HanaStatementStruc AffectedStatement(int lineNum, bool reparse = false)
        {
            if (reparse)
            {
                // A reparse starts from empty marks and statements, so GetHanaCmdList adds no key
                // that is already present.
                _marks = new List<StatementMark>(m_buffer.CurrentSnapshot.LineCount);
                Statements.Clear();
                ParseCurrentText(); // rescan to get current document result.
            }
            if (Statements == null || Statements.Count < 1)
            {
                return null;
            }

            // The statement holding a line is the last one that begins at or before it. A line
            // before every key belongs to the first statement, one past every key to the last.
            for (int i = 1; i < Statements.Count; i++)
            {
                if (Statements.Keys[i] == lineNum)
                {
                    return Statements.Values[i];
                }

                if (Statements.Keys[i] > lineNum)
                {
                    return Statements.Values[i - 1];
                }
            }
            return Statements.Values.Last();
        }

        /// <summary>
        /// Classifies every line first when the requested line has no mark yet; an index still
        /// beyond the marks after that makes the indexer throw.
        /// </summary>
        public string LineType(int lineNum)
        {
            if (lineNum + 1 > _marks.Count)
            {
                foreach (var line in m_textView.TextSnapshot.Lines)
                {
                    AnalyzeLine(line);
                }
            }
            return _marks[lineNum].ToString();
        }

        public int AffectedStatementLineNum(int lineNum)
        {
            for (int i = 1; i < Statements.Count; i++)
            {
                if (Statements.Keys[i] > lineNum)
                {
                    return i - 1;
                }
            }
            return -1;
        }

        public void RemoveStatement(int lineNum)
        {
            // A line that starts a statement removes that statement directly by key.
            if (Statements.ContainsKey(lineNum))
            {
                Statements.Remove(lineNum);
                return;
            }
            // The returned value is an index, so the statement is removed at that index.
            var curline = AffectedStatementLineNum(lineNum);
            if (curline >= 0)
            {
                Statements.RemoveAt(curline);
            }
        }

        // single line update/Insert Marks
        public void AnalyzeLine(ITextSnapshotLine line)
        {
            int lineNum = line.LineNumber;
            // Only spaces are trimmed, so tabs remain and can keep a line from matching the prefix
            // tests.
            string lineText = line.GetText().Trim(' ');
            // update Marklist
            if (lineNum > _marks.Count - 1)
            {
                for (int num = lineNum - _marks.Count + 1, i = 0; i < num; i++)
                {
                    _marks.Add(StatementMark.EMPTY);
                }
            }
            _marks[lineNum] = IdentifyLineType(lineText);
        }

        public void AnalyzeLines(IEnumerable<string> lines)
        {
            // Unlike AnalyzeLine, this classifies lines untrimmed, and Count and ElementAt walk
            // the sequence again on each pass.
            for (int i = 0; i < lines.Count(); i++)
            {
                // update Marklist
                if (i > _marks.Count - 1)
                {
                    for (int num = i - _marks.Count + 1, j = 0; j < num; j++)
                    {
                        _marks.Add(StatementMark.EMPTY);
                    }
                }
                _marks[i] = IdentifyLineType(lines.ElementAt(i));
            }
        }

        /// <summary>
        /// Order of the tests matters: comment forms win over terminators, and a line ending in
        /// the word "END;" is a block end before it is a plain statement end.
        /// </summary>
        private StatementMark IdentifyLineType(string line)
        {
            // AnalyzeLine has already trimmed spaces, so a blank line arrives here empty.
            if (line.Length == 0 || line.Equals(" "))
            {
                return StatementMark.EMPTY;
            }
            if (line.StartsWith("/*"))
            {
                if (line.EndsWith("*/"))
                {
                    return StatementMark.WEEK_COMMENT;
                }
                return StatementMark.STR_COMMENT_BEGIN;
            }
            if (line.EndsWith("*/"))
            {
                return StatementMark.STR_COMMENT_END;
            }
            if (line.StartsWith("--"))
            {
                return StatementMark.WEEK_COMMENT;
            }
            // The character before END; must not be a letter, digit or underscore. So "END;" and
            // "x END;" qualify, but "BACKEND;" and "MY_END;" do not.
            if (line.EndsWith("END;", StringComparison.CurrentCultureIgnoreCase) && (line.Length == 4 || !char.IsLetterOrDigit(line[line.Length - 5]) && line[line.Length - 5] != '_'))
            {
                return StatementMark.BLK_END_STR;
            }
            if (line.Trim(' ').EndsWith(";"))
            {
                return StatementMark.STATEMENT_END;
            }
            if (line.StartsWith("BEGIN", StringComparison.CurrentCultureIgnoreCase))
            {
                return StatementMark.BLK_BEGIN;
            }
            // Only a line that is exactly END, in any case, counts as a bare block end.
            if (line.Trim(' ').ToUpper().Equals("END", StringComparison.CurrentCultureIgnoreCase))
            {
                return StatementMark.BLK_END;
            }
            // Anything else, including a line with no terminator, is taken as part of a statement
            // that continues.
            return StatementMark.MUTILINE;
        }


        /// <summary>
        /// Walks the marks in order and skips comment blocks. A MUTILINE line opens a statement
        /// that ends at the first STATEMENT_END outside any block, or at the BLK_END_STR that
        /// closes the outermost block. A lone STATEMENT_END line is a one-line statement.
        /// </summary>
        public List<HanaStatementStruc> GetHanaCmdList()
        {
            // do statement analyzing
            var lst = new List<HanaStatementStruc>();

            for (int i = 0; i < _marks.Count; i++)
            {
                switch (_marks[i])
                {
                    case StatementMark.STR_COMMENT_BEGIN:
                        // Stops on the closing mark. After the decrement, the loop's increment
                        // lands back on that line, which matches no case.
                        while (i < _marks.Count && _marks[i] != StatementMark.STR_COMMENT_END)
                        {
                            i++;
                        }
                        i--;
                        break;
                    case StatementMark.MUTILINE:
                        int j = i + 1;
                        int num = 0;
                        while (j < _marks.Count)
                        {
                            // num counts open BEGIN blocks, so a STATEMENT_END inside a procedure
                            // body does not end the statement.
                            if (_marks[j] == StatementMark.BLK_BEGIN)
                            {
                                num++;
                            }
                            else if (_marks[j] == StatementMark.BLK_END)
                            {
                                num--;
                            }
                            else if (_marks[j] == StatementMark.BLK_END_STR)
                            {
                                num--;
                                if (num == 0)
                                {
                                    lst.Add(GenHanaCmdStruc(i, j, m_textView));
                                    i = j + 1;
                                    break;
                                }
                            }
                            else if (_marks[j] == StatementMark.STATEMENT_END && num == 0)
                            {
                                lst.Add(GenHanaCmdStruc(i, j, m_textView));
                                i = j + 1;
                                break;
                            }
                            j++;
                        }
                        i = j;
                        break;
                    case StatementMark.STATEMENT_END:
                        lst.Add(GenHanaCmdStruc(i, i, m_textView));
                        break;
                }
            }
            // Non-empty text in which no statement was found becomes one statement that spans all
            // the marks.
            if (lst.Count == 0 && m_textView.TextBuffer.CurrentSnapshot.GetText().Count() > 0)
            {
                lst.Add(GenHanaCmdStruc(0, _marks.Count - 1, m_textView));
            }
            foreach (var stru in lst)
            {
                Statements.Add(stru.BeginIndex, stru);
            }
            return lst;
        }

        /// <summary>
        /// Enumerates the line marks, not the statements.
        /// </summary>
        public IEnumerator GetEnumerator()
        {
            return _marks.GetEnumerator();
        }

        /// <summary>
        /// Joins lines begins through ends with line breaks into Statement, marks the last
        /// character of the final line, and takes that mark's geometry from the view's formatted
        /// lines.
        /// </summary>
        private HanaStatementStruc GenHanaCmdStruc(int begins, int ends, IWpfTextView textView)
        {
            HanaStatementStruc hanaStatementStruc = new HanaStatementStruc();
            // With no view, only the line indexes are set.
            if (textView != null)
            {
                string text = "";

                for (int i = begins; i <= ends; i++)
                {
                    text = text + textView.TextSnapshot.GetLineFromLineNumber(i).GetText() + "\n";
                }
                // The leading and trailing line breaks are trimmed.
                hanaStatementStruc.Statement = text.Trim('\n');
                var line = textView.TextSnapshot.GetLineFromLineNumber(ends);
                hanaStatementStruc.MarkerSpan = new SnapshotSpan(textView.TextSnapshot, Span.FromBounds(line.End - 1, line.End));
                hanaStatementStruc.Geometry = textView.TextViewLines.GetMarkerGeometry(hanaStatementStruc.MarkerSpan);
            }
            hanaStatementStruc.EndIndex = ends;
            hanaStatementStruc.BeginIndex = begins;
            return hanaStatementStruc;
        }
    }
}
