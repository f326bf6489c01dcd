/*
 * Drives the HDBSQL editor extension through an EditorHost built from the extension's assembly.
 * Buffers open with the content type mapped to ".hdbsql", and Colours lists each classified span
 * of one line as "classification text" in order of position. The tests cover colouring, how it
 * updates while a block comment is typed, completion from the grammar walk, error-code look-up and
 * the ranking of similar strings.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using HXEToolBox.EditorExtension;
using HXEToolBox.EditorExtension.HdbsqlContext;
using HXEToolBox.EditorExtension.HdbsqlIntelliCompletion;
using Microsoft.VisualStudio.Text;
using VsHost;
using Xunit;

namespace HXEToolBox.Tests
{
    public class EditorTests
    {
        static readonly EditorHost Host = new EditorHost(typeof(HdbsqlKeywords).Assembly);

        static ITextBuffer Open(string text) => PlainText.CreateBuffer(text, Host.ContentTypeOf("script.hdbsql"));

        static List<string> Colours(ITextBuffer buffer, int lineNumber)
        {
            var line = buffer.CurrentSnapshot.GetLineFromLineNumber(lineNumber);
            // Spans from all classifiers of the buffer are merged and sorted by start, so the
            // Equal assertions depend on that order.
            return Host.Classifiers(buffer).SelectMany(c => c.GetClassificationSpans(line.Extent))
                .OrderBy(s => s.Span.Start.Position).Select(s => s.ClassificationType.Classification + " " + s.Span.GetText()).ToList();
        }

        [Fact]
        public void HdbsqlFilesAreColouredByKind()
        {
            var buffer = Open("-- totals\nselect count(id) from system.orders where note = 'open';\n");
            Assert.Equal("HDBSQL", buffer.ContentType.TypeName);
            // Only the .hdbsql extension is mapped; ".sql" gets no content type at all.
            Assert.Null(Host.ContentTypeOf("script.sql"));

            Assert.Equal(new[] { "HDBSQL_comments -- totals" }, Colours(buffer, 0));
            var select = Colours(buffer, 1);
            Assert.Contains("HDBSQL_Statement select", select);
            Assert.Contains("HDBSQL_Functions count", select);
            Assert.Contains("HDBSQL_Reserved_Words where", select);
            Assert.Contains("HDBSQL_Object system.orders", select);
            Assert.Contains("HDBSQL_Operator =", select);
            Assert.Contains("HDBSQL_string 'open'", select);
            // Plain column names such as note and id get no classification.
            Assert.DoesNotContain(select, c => c.EndsWith(" note") || c.EndsWith(" id"));
        }

        [Fact]
        public void TypedBlockCommentColoursTheLinesBetweenItsDelimiters()
        {
            var buffer = Open("select a\n from t1\n where b = 1\n and c = 2;\nselect d;");
            var changedFrom = new List<int>();
            foreach (var classifier in Host.Classifiers(buffer))
                classifier.ClassificationChanged += (sender, e) => changedFrom.Add(e.ChangeSpan.Start.GetContainingLine().LineNumber);
            int opener = buffer.CurrentSnapshot.GetLineFromLineNumber(1).Start;
            buffer.Insert(opener, "*");
            buffer.Insert(opener, "/");
            int closer = buffer.CurrentSnapshot.GetLineFromLineNumber(3).End;
            buffer.Insert(closer, "*");
            buffer.Insert(closer + 1, "/");

            // Only two change events are expected for the four inserts, starting on the opener's
            // line and the closer's line.
            Assert.Equal(new[] { 1, 3 }, changedFrom);
            // The double space comes from joining classification and text, because the commented
            // line itself starts with a space.
            Assert.Equal(new[] { "HDBSQL_comments  where b = 1" }, Colours(buffer, 2));
            Assert.Contains("HDBSQL_Statement select", Colours(buffer, 0));
            Assert.Contains("HDBSQL_Statement select", Colours(buffer, 4));

            buffer.Delete(new Span(opener, 1));
            Assert.Equal(new[] { 1, 3, 1 }, changedFrom);
            Assert.Contains("HDBSQL_Reserved_Words where", Colours(buffer, 2));
        }

        [Fact]
        public void CompletionOffersTheGrammarsNextWordsTypedWordsAndKeywords()
        {
            var buffer = Open("select quantity from order_items;\nselect ");
            Colours(buffer, 0);
            var completions = Host.Completions(buffer, buffer.CurrentSnapshot.Length).ToList();

            // The grammar's next words come first, ahead of words typed earlier in the buffer and
            // the keyword list.
            Assert.Equal(new[] { "top", "all" }, completions.Take(2));
            Assert.Contains("quantity", completions);
            Assert.Contains("order_items", completions);
            Assert.Contains("SUBSTRING", completions);
            // No word appears twice, even when a typed word and a keyword differ only in case.
            Assert.Equal(completions.Count, completions.Distinct(StringComparer.OrdinalIgnoreCase).Count());

            // "for update" ends a select: what may follow it, and neither the other choice of its
            // alternatives ("for xml") nor the statement's start again.
            buffer = Open("update ");
            Assert.Equal(new[] { "of", "wait", "with" }, Host.Completions(buffer, buffer.CurrentSnapshot.Length).Take(3));
            Assert.Equal(new[] { "of", "wait", "with" }, HdbsqlCompletionSource.NextWords(new[] { "update" }));
        }

        [Fact]
        public void GrammarWalkContinuesAfterWhatWasTyped()
        {
            // The walk picks up where the typed tokens end, so after "order" only "by" is offered.
            Assert.Equal(new[] { "by" }, HdbsqlCompletionSource.NextWords("select a from t1 order".Split(' ')));

            // A placeholder word without text is passed over, not a reason to stop the walk.
            Assert.Single(new HdbsqlContextNode(HdbsqlContext.OPTION_STRING_LIST).Travel("=", HdbsqlContextNode.IsToken));

            // A subquery is used once its FROM clause is, whatever optional clauses follow.
            var subquery = new HdbsqlContextNode(HdbsqlContext.SUBQUERY);
            subquery.ContextList.ElementAt(0).SetVisited();
            Assert.False(subquery.Used());
            subquery.ContextList.ElementAt(1).SetVisited();
            Assert.True(subquery.Used());

            // Looking at a rule's first word keeps its typed name typed.
            var alias = new HdbsqlContextNode(HdbsqlContext.TABLE_ALIAS);
            alias.ContextList.Single().SetVisited();
            HdbsqlContextNode.IsParentOf(alias, "x");
            Assert.True(alias.ContextList.Single().Used());
        }

        [Fact]
        public void ErrorCodesAreLookedUp()
        {
            Assert.True(HdbsqlErrorLookupTable.ErrorCode(259, out var errors));
            // Code 259 maps to a single entry, whose enum member and name both carry the code.
            Assert.Equal(HdbsqlErrorCode.NO_259_ERR_SQL_INV_TABLE, Assert.Single(errors).ErrorCode);
            Assert.Equal("ERR_SQL_INV_TABLE", errors[0].ErrorName);
            Assert.False(HdbsqlErrorLookupTable.ErrorCode(22, out errors));
            // An unknown code returns false and leaves the out list null, not empty.
            Assert.Null(errors);
        }

        [Fact]
        public void SimilarStringsAreRankedByEditsIgnoringCase()
        {
            var keywords = new List<string> { "SELECT", "DELETE", "SET", "SELECTION" };
            // Ignoring case, the edit distances from "selct" are SELECT 1, SET 2 and DELETE 3, so
            // the two closest come first.
            Assert.Equal(new[] { "SELECT", "SET" }, StringUtility.FindSimilarStringTo("selct", keywords, 2));
            // From "set" the distances are 0, 3, 4 and 6, which gives this order.
            Assert.Equal(new[] { "SET", "SELECT", "DELETE", "SELECTION" }, StringUtility.FindSimilarStringTo("set", keywords, 10));
            Assert.Null(StringUtility.FindSimilarStringTo("x", null, 3));
        }
    }
}
