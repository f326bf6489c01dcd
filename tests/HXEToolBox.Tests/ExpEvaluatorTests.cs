/*
 * Evaluates watch expressions with the debugger's ANTLR expression grammar over a fixed frame of
 * an INTEGER, a DOUBLE and an NVARCHAR variable. Evaluate lexes the text and parses one expr, with
 * ExpEvaluatorErrorStrategy installed so a syntax error surfaces as an exception. It then visits
 * the tree with ExpEvaluatorVisitorImpl bound to the frame.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Antlr4.Runtime;
using HXEToolBox.SQLScriptDebugger.Parser;
using HXEToolBox.SQLScriptDebugger.ServerProtocolMessages;
using Xunit;

namespace HXEToolBox.Tests
{
    public class ExpEvaluatorTests
    {
        static readonly List<CrossFireVariable> Frame = new List<CrossFireVariable>
        {
            new CrossFireVariable { Name = "COUNTER", Type = "INTEGER", Value = "4" },
            new CrossFireVariable { Name = "RATE", Type = "DOUBLE", Value = "0.5" },
            new CrossFireVariable { Name = "LABEL", Type = "NVARCHAR", Value = "total" },
        };

        static ParsingValue Evaluate(string text)
        {
            var parser = new ExpEvaluatorParser(new CommonTokenStream(new ExpEvaluatorLexer(new AntlrInputStream(text))));
            parser.ErrorHandler = new ExpEvaluatorErrorStrategy();
            return new ExpEvaluatorVisitorImpl(Frame).Visit(parser.expr());
        }

        [Fact]
        public void EvaluatesAnExpressionOverTheFramesVariables()
        {
            ParsingValue value = Evaluate("(counter + 2) * 3 - -1");
            // (4 + 2) * 3 - -1 = 19, with "counter" matched to COUNTER regardless of case; the
            // value compares as a double while the type stays INTEGER.
            Assert.Equal(19.0, value.Value);
            Assert.Equal("INTEGER", value.Type);

            Assert.Equal(0.5, Evaluate("rate").Value);
            ParsingValue text = Evaluate("'it''s'");
            // The doubled quote inside the literal is kept as written.
            Assert.Equal("it''s", text.Value);
            Assert.Equal("VARCHAR", text.Type);
        }

        [Fact]
        public void ASyntaxErrorStopsTheParseThroughTheErrorStrategy()
        {
            Assert.ThrowsAny<RecognitionException>(() => Evaluate("(COUNTER + 2"));
            Assert.ThrowsAny<RecognitionException>(() => Evaluate("COUNTER + "));
        }

        [Fact]
        public void NumericTypesPromoteAndNonNumbersAreRejected()
        {
            ParsingValue mixed = Evaluate("COUNTER * RATE + 1.5e1");
            // 4 * 0.5 + 15 = 17, and a DOUBLE operand makes the result DOUBLE.
            Assert.Equal(17.0, mixed.Value);
            Assert.Equal("DOUBLE", mixed.Type);

            CultureInfo machine = CultureInfo.CurrentCulture;
            try
            {
                // German culture writes decimals with a comma, so the same 17 shows that "0.5" and
                // "1.5e1" are parsed independently of the current culture; the finally restores it
                // for other tests.
                CultureInfo.CurrentCulture = new CultureInfo("de-DE");
                Assert.Equal(17.0, Evaluate("(COUNTER * RATE) + 1.5e1").Value);
            }
            finally
            {
                CultureInfo.CurrentCulture = machine;
            }

            // Division by zero follows floating-point rules and gives positive infinity instead of
            // throwing.
            Assert.Equal(double.PositiveInfinity, Evaluate("COUNTER / 0").Value);
            Exception notNumeric = Assert.Throws<Exception>(() => Evaluate("LABEL * 2"));
            Assert.Contains("Unable to cast total", notNumeric.Message);
            Exception unknown = Assert.Throws<Exception>(() => Evaluate("MISSING + 1"));
            Assert.Equal("Variable 'MISSING' does not exist in the current context", unknown.Message);
        }
    }
}
