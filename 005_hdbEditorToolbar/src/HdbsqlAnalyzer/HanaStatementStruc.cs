/*
 * Holds one parsed statement: its text, editor span, drawing geometry, and begin and end indexes.
 * ToString returns the text, so the statement displays as its SQL.
 */
using System.Windows.Media;
using Microsoft.VisualStudio.Text;

namespace hdbEditorToolbar.HdbsqlAnalyzer
{
    public class HanaStatementStruc
    {
        internal string Statement { get; set; }
        internal SnapshotSpan MarkerSpan { get; set; }
        internal Geometry Geometry { get; set; }

        internal int BeginIndex { get; set; }
        internal int EndIndex { get; set; }

        public override string ToString()
        {
            return Statement;
        }

    }
}
