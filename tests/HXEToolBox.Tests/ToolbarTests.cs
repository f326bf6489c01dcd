/*
 * Runs the toolbar's statement splitting, execution, syntax check and result reading against a
 * live HANA server through HanaStandIn. Each test opens a new view, which HanaStandIn binds as the
 * active view with a new connection on the shared global providers. The tests share that provider
 * state and the server's tables, and parallel runs are turned off for the assembly in HanaStandIn.
 * Split feeds every snapshot line to the view's statement list and then returns the commands it
 * gathered.
 */
using System.Collections.Generic;
using System.Linq;
using hdbEditorToolbar;
using hdbEditorToolbar.HdbsqlAnalyzer;
using hdbEditorToolbar.Providers;
using Microsoft.VisualStudio.Text.Editor;
using Sap.Data.Hana;
using Xunit;

namespace HXEToolBox.Tests
{
    public class ToolbarTests
    {
        /// <summary>
        /// Lines are analyzed in snapshot order, then the list is read out once, after the last
        /// line.
        /// </summary>
        static List<HanaStatementStruc> Split(IWpfTextView view)
        {
            var statements = HdbsqlStatementsList.GetCurrentList(view, true);
            foreach (var line in view.TextSnapshot.Lines)
                statements.AnalyzeLine(line);
            return statements.GetHanaCmdList();
        }

        [Fact]
        public void ExecuteAllRunsEachStatementAndReadsItsResult()
        {
            var view = HanaStandIn.OpenView(
                "create table t3_orders (id int, note varchar(20));\n" +
                "insert into t3_orders values (1, 'first'), (2, null);\n" +
                "select id, note\n  from t3_orders\n  order by id;\n" +
                "drop table t3_orders;\n");
            // The connection info reads as user@host:port, taken from the connection string.
            Assert.Equal("SYSTEM@127.0.0.1:39013", HdbsqlConnectionProvider.GetInstance().GetConnectionInfo());

            var commands = Split(view);
            Assert.Equal(new[] { 0, 1, 2, 5 }, commands.Select(c => c.BeginIndex));
            var connection = HdbToolbarCommandsProvider.GlobalProvider().WorkerConnection;
            // Every statement runs on the provider's one worker connection, so the table created
            // by the first is there for the ones after it.
            var readers = commands.Select(c => HdbsqlExecutor.ExecuteRead(connection, c.Statement, false)).ToList();
            // RecordsAffected counts both rows of the multi-row insert.
            Assert.Equal(2, readers[1].RecordsAffected);

            // 1000 is the row cap. Column names come back upper case, and a SQL null is read as
            // the text NULL.
            Assert.True(DataTableHelper.ReadFromReader(readers[2], out var columns, out var rows, 1000));
            Assert.Equal(new[] { "ID", "NOTE" }, columns);
            Assert.Equal(new[] { new[] { "1", "first" }, new[] { "2", "NULL" } }, rows);
            var table = DataTableHelper.ToDataTable(columns, rows);
            Assert.Equal("first", table.Rows[0]["NOTE"]);

            // The same column of both tables of a join is two columns of the result.
            var join = HdbsqlExecutor.ExecuteRead(connection, "select a.dummy, b.dummy from dummy a, dummy b");
            Assert.True(DataTableHelper.ReadFromReader(join, out columns, out rows, 1000));
            // Two result columns with the same name still give a table of two columns.
            Assert.Equal(2, DataTableHelper.ToDataTable(columns, rows).Columns.Count);
        }

        [Fact]
        public void VerifyGivesTheHanaCodeWithTheLineAndColumnOfTheFault()
        {
            var view = HanaStandIn.OpenView("select 1 from dummy;\nselect id\n  from no_such_table;\nselect 1 frm dummy;\n");
            var commands = Split(view);

            // ParseSyntax returns null for an accepted statement and returns the HanaException for
            // a rejected one, so no try block is needed.
            Assert.Null(HdbToolbarCommandsProvider.GlobalProvider().ParseSyntax(commands[0].Statement));
            HanaException unknown = HdbToolbarCommandsProvider.GlobalProvider().ParseSyntax(commands[1].Statement);
            // The missing table is reported with native error 259.
            Assert.Equal(259, unknown.NativeError);
            var message = new HdbsqlErrorHelpMessage(commands[1].BeginIndex, commands[1].Statement, view, unknown.NativeError, unknown.Message, unknown);
            Assert.Equal(2, message.OccurLine);
            Assert.Equal(7, message.OccurColumn);
            // Built from the bare code 257 with an empty message and no exception, the message
            // covers no span of the view.
            Assert.True(new HdbsqlErrorHelpMessage(4, 0, commands[2].Statement, view, 257, "", null).RelatedSpan.IsEmpty);

            HanaException syntax = HdbToolbarCommandsProvider.GlobalProvider().ParseSyntax(commands[2].Statement);
            Assert.Equal(257, syntax.NativeError);
            // The server's position is 1-based within the statement, and col 14 falls on dummy,
            // the word after frm.
            Assert.Contains("line 1 col 14", syntax.Message);
        }

        [Fact]
        public void TheStatementUnderTheCaretIsTheOneHoldingItsLine()
        {
            var view = HanaStandIn.OpenView("select 1\n  from dummy;\nselect 2 from dummy;\n\nselect 3\n  from dummy;\n");
            var statements = HdbsqlStatementsList.GetCurrentList(view, true);

            Assert.Equal("select 1\n  from dummy;", statements.AffectedStatement(1, true).Statement);
            Assert.Equal("select 2 from dummy;", statements.AffectedStatement(2).Statement);
            Assert.Equal("select 3\n  from dummy;", statements.AffectedStatement(5).Statement);

            statements.RemoveStatement(3);
            Assert.Equal("select 1\n  from dummy;", statements.AffectedStatement(2).Statement);
        }

        [Fact]
        public void SplittingKeepsBlocksWholeAndSkipsComments()
        {
            var view = HanaStandIn.OpenView(
                "-- orders of the week\n" +
                "select * from weekend;\n" +
                "/* the procedure\n   below */\n" +
                "create procedure p_total(out total int)\n" +
                "as\n" +
                "begin\n" +
                "  total = 1;\n" +
                "end;\n" +
                "select 2 from dummy;\n");
            // Both comment styles are dropped, and the procedure from create to end; stays one
            // statement despite the semicolon inside its body.
            var commands = Split(view);

            Assert.Equal(new[] { "select * from weekend;", "create procedure p_total(out total int)\nas\nbegin\n  total = 1;\nend;", "select 2 from dummy;" },
                commands.Select(c => c.Statement));
        }

        [Fact]
        public void ReadingStopsAtTheRowLimitAndGoesOnIntoANextResultOfTheSameColumns()
        {
            var connection = new HanaConnection(HanaStandIn.ConnectionString);
            // The query yields 1500 rows, but reading stops at the cap of 1000 and still reports
            // success.
            var limited = HdbsqlExecutor.ExecuteRead(connection, "select n from generate_series(1, 1500) as g(n)");
            Assert.True(DataTableHelper.ReadFromReader(limited, out _, out var rows, 1000));
            Assert.Equal(1000, rows.Count);

            var two = HdbsqlExecutor.ExecuteRead(connection, "select 1 as n; select 2 as n; select 3 as a, 4 as b");
            // A following result with the same columns adds its rows to the first. Reading stops
            // at the third result, whose columns differ, and leaves its rows out.
            Assert.True(DataTableHelper.ReadFromReader(two, out var columns, out rows, 1000));
            Assert.Equal(new[] { "N" }, columns);
            Assert.Equal(new[] { new[] { "1" }, new[] { "2" } }, rows);
        }
    }
}
