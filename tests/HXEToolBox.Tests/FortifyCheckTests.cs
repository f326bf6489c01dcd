/*
 * Checks the input guards in FortifyCheck against samples they must accept or reject: path names,
 * SQL parameter lists, JSON text and single lines.
 */
using System;
using System.IO;
using HXEToolBox.Utils;
using Xunit;

namespace HXEToolBox.Tests
{
    public class FortifyCheckTests
    {
        [Fact]
        public void PathCheckRejectsTraversalSchemesAndControlCharacters()
        {
            Assert.True(FortifyCheck.checkPathName(Path.Combine("exports", "table.csv")));
            // Parent steps are rejected with either slash style.
            Assert.False(FortifyCheck.checkPathName("exports/../secret.csv"));
            Assert.False(FortifyCheck.checkPathName("exports\\..\\secret.csv"));
            // A scheme word followed by a colon, even in the middle of a name, is enough to reject
            // it.
            Assert.False(FortifyCheck.checkPathName("dump_HTTPS:host.csv"));
            Assert.False(FortifyCheck.checkPathName("table\n.csv"));
            // A null path gives false instead of throwing.
            Assert.False(FortifyCheck.checkPathName(null));
        }

        [Fact]
        public void SqlParameterCheckRejectsStatementWordsInsideValues()
        {
            Assert.True(FortifyCheck.checkSQLParams("SYSTEM", "ORDERS", "selection"));
            // A value that is itself a statement word, here in mixed case, fails the whole call.
            Assert.False(FortifyCheck.checkSQLParams("SYSTEM", "Delete"));
            Assert.False(FortifyCheck.checkSQLParams("SYSTEM", "ORDERS where 1 = (select 1 from dummy)"));
            Assert.False(FortifyCheck.checkSQLParams("SYSTEM", null));
            // With no parameters at all the check passes.
            Assert.True(FortifyCheck.checkSQLParams());
        }

        [Fact]
        public void JsonCheckAcceptsWellFormedObjectsAndArraysOnly()
        {
            Assert.True(FortifyCheck.ValidateJsonString(" {\"a\": [1, 2]} "));
            Assert.True(FortifyCheck.ValidateJsonString("[]"));
            Assert.False(FortifyCheck.ValidateJsonString("{\"a\": }"));
            // A bare scalar is valid JSON, yet it fails because only objects and arrays are
            // accepted.
            Assert.False(FortifyCheck.ValidateJsonString("true"));
        }

        [Fact]
        public void LineCheckAcceptsUpTo1024Characters()
        {
            string longest = new string('x', 1024);
            // At the limit, checkLine returns the very same string instance, not a copy.
            Assert.Same(longest, FortifyCheck.checkLine(longest));
            // One character more, 1025, throws an Exception of exactly that type.
            Assert.Throws<Exception>(() => FortifyCheck.checkLine(longest + "x"));
        }
    }
}
