/*
 * Checks the catalog cache, column completion, quick fixes and snippet installation against tables
 * made on the HanaStandIn database. Catalog() creates the three T13 tables only on its first call
 * and keeps one HdbObjectsProvider in a static field, so every later test reuses that provider.
 * The quick-fix test also polls a second provider from the EditorExtension namespace before it
 * runs. The snippet test points USERPROFILE at a fresh temporary folder and restores it
 * afterwards.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using hdbEditorToolbar;
using hdbEditorToolbar.HdbsqlAnalyzer;
using HdbsqlSuggestedActionsSourceProvider = HXEToolBox.EditorExtension.HdbsqlSuggestedActionsSourceProvider;
using Xunit;

namespace HXEToolBox.Tests
{
    public class CatalogTests
    {
        static HdbObjectsProvider s_catalog;

        /// <summary>The catalog cache, read once its look-up of OBJECTS holds the tables made here: a cache made
        /// before them holds them after its next reload, 60 s on, so each wait covers one reload.</summary>
        static HdbObjectsProvider Catalog()
        {
            if (s_catalog == null)
            {
                HanaStandIn.Execute("drop table if exists t13_orders, t13_orders_1, t13_order_items; create table t13_orders (id int, customer varchar(20)); create table t13_orders_1 (id int); create table t13_order_items (order_id int, item varchar(20), quantity int)");
                HanaStandIn.OpenView("select 1 from dummy;");
                s_catalog = HdbObjectsProvider.GetInstance();
                var clock = Stopwatch.StartNew();
                // The loop asserts nothing itself: if the table never shows within 70 s, the tests
                // below fail on their own checks.
                while (!s_catalog.AllObjects().Contains("SYSTEM.T13_ORDER_ITEMS") && clock.Elapsed < TimeSpan.FromSeconds(70))
                    Thread.Sleep(100);
            }
            return s_catalog;
        }

        [Fact]
        public void CatalogCacheFindsObjectsAndTheirColumns()
        {
            var catalog = Catalog();
            Assert.Contains("SYSTEM.T13_ORDERS", catalog.AllObjects());
            Assert.Contains("SYS.PROCEDURES", catalog.AllObjects());
            // The test expects look-up to ignore the case of schema and table, with columns in
            // declaration order, and an unknown schema to give null rather than an empty list.
            Assert.Equal(new[] { "ID", "CUSTOMER" }, catalog.GetRowNames("system.t13_orders"));
            Assert.Null(catalog.GetRowNames("OTHER.T13_ORDERS"));
        }

        [Fact]
        public void IntelliSenseOffersTheColumnsOfTheTableAfterFrom()
        {
            Catalog();
            // Offset 28 follows "select 1 from dummy;\n" (21 characters) and "select " (7), so the
            // caret sits between the two spaces before FROM in the second statement.
            var view = HanaStandIn.OpenView("select 1 from dummy;\nselect  from t13_order_items;\n", 28);
            Assert.Equal(new[] { "ORDER_ID", "ITEM", "QUANTITY" }, new IntelliSenseHandler().FindColumnNamesAtCaret(view, false));

            // Outside a word, on a later line of a statement whose FROM stands on a line of its own.
            view = HanaStandIn.OpenView("select 1 from dummy;\nselect\n  item,\nfrom\nt13_order_items;\n", 29);
            // Offset 29 lies between the two leading spaces of "  item,", since "select\n" adds 7
            // characters to the first line's 21.
            Assert.Equal(new[] { "ORDER_ID", "ITEM", "QUANTITY" }, new IntelliSenseHandler().FindColumnNamesAtCaret(view));
        }

        [Fact]
        public void QuickFixesOfferKeywordsObjectsAndFreeNamesForTheServersError()
        {
            Catalog();
            var names = HXEToolBox.EditorExtension.HdbObjectsProvider.GetInstance();
            var clock = Stopwatch.StartNew();
            // Polled until it lists T13_ORDERS_1 as a table, since the free name expected for the
            // create statement depends on that table existing.
            while (!names.HasObject("T13_ORDERS_1", "TABLE") && clock.Elapsed < TimeSpan.FromSeconds(70))
                Thread.Sleep(100);
            var view = HanaStandIn.OpenView("selec * from dummy;\nselect * from t13_ordrs;\ncreate table t13_orders (id int);\nselect 1 from dummy;\n");
            var source = new HdbsqlSuggestedActionsSourceProvider().CreateSuggestedActionsSource(view, view.TextBuffer);
            // Collects the display text of every action in every set offered for the whole extent
            // of one view line, counted from 0.
            List<string> Fixes(int line) => source.GetSuggestedActions(null, view.TextSnapshot.GetLineFromLineNumber(line).Extent, CancellationToken.None)
                .SelectMany(set => set.Actions).Select(action => action.DisplayText).ToList();

            Assert.Equal("SELECT", Fixes(0).First());
            Assert.Equal("SYSTEM.T13_ORDERS", Fixes(1).First());
            // t13_orders and t13_orders_1 both exist, so the only fix for creating t13_orders
            // again is t13_orders_2; the valid last statement gets none.
            Assert.Equal(new[] { "t13_orders_2" }, Fixes(2));
            Assert.Empty(Fixes(3));
        }

        [Fact]
        public void SnippetsAreInstalledIntoTheUsersSnippetFolders()
        {
            // A unique folder name keeps runs apart and lets the check and the cleanup below pick
            // out this run's files by prefix.
            string profile = Path.Combine(Path.GetTempPath(), "hxe-snippets-" + Guid.NewGuid().ToString("N"));
            string previous = Environment.GetEnvironmentVariable("USERPROFILE");
            Environment.SetEnvironmentVariable("USERPROFILE", profile);
            try
            {
                Assert.NotNull(CodeSnippetLoader.GetInstance());
                // Relative paths of the installed snippets are sorted and joined with "|" so one
                // Contains call can find each expected path.
                string installed = Directory.GetFiles(Path.GetTempPath(), "*.snippet", SearchOption.AllDirectories)
                    .Where(f => f.StartsWith(profile)).Select(f => f.Substring(profile.Length)).OrderBy(f => f).Aggregate("", (all, f) => all + f + "|");
                Assert.Contains("Code Snippets" + Path.DirectorySeparatorChar + "HDBSQL" + Path.DirectorySeparatorChar + "HDBSQL" + Path.DirectorySeparatorChar + "selectfrom.snippet", installed);
                Assert.Contains("Code Snippets" + Path.DirectorySeparatorChar + "JavaScript" + Path.DirectorySeparatorChar + "My Code Snippets" + Path.DirectorySeparatorChar + "hanaquery.snippet", installed);
            }
            finally
            {
                Environment.SetEnvironmentVariable("USERPROFILE", previous);
                foreach (var dir in Directory.GetDirectories(Path.GetTempPath()).Where(d => d.StartsWith(profile)))
                    Directory.Delete(dir, true);
            }
        }
    }
}
