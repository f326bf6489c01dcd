using System.Linq;
using hdbEditorToolbar.HdbsqlAnalyzer;
using Xunit;

namespace HXEToolBox.Tests
{
    public class StatementTests
    {
        [Fact]
        public void Probe()
        {
            var view = PlainTextView.Create("select 1 from dummy;\nselect 2\n  from dummy;\n");
            var statements = HdbsqlStatementsList.GetCurrentList(view, true);
            foreach (var line in view.TextSnapshot.Lines)
                statements.AnalyzeLine(line);
            var list = statements.GetHanaCmdList();
            Assert.Equal(new[] { "select 1 from dummy;", "select 2\n  from dummy;" }, list.Select(s => s.Statement));
        }
    }
}
