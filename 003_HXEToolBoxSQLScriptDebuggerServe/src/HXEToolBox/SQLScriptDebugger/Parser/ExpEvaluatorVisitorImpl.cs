/*
 * Computes the value of a parsed debugger expression by walking its tree from the leaves up, each
 * visit returning a ParsingValue that pairs a value with a SQL type name. Number literals and
 * quoted strings yield raw text, and variables yield their stored value. VisitTerm and VisitArith
 * convert operands to double, apply operators left to right and keep the highest-ranked numeric
 * type from _numericTypes. Variables are looked up by name, ignoring case, in the list passed to
 * the constructor.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Antlr4.Runtime.Misc;
using HXEToolBox.SQLScriptDebugger.ServerProtocolMessages;

namespace HXEToolBox.SQLScriptDebugger.Parser
{
    // Implemented from visitor interface provided by ExpEvaluator.g4
    public class ExpEvaluatorVisitorImpl : ExpEvaluatorBaseVisitor<ParsingValue>
    {
        /// <summary>
        /// Held by reference, so VisitVariable sees the list's contents at the moment each variable
        /// is evaluated.
        /// </summary>
        private List<CrossFireVariable> _localVariables;

        /// <summary>
        /// Rank of each numeric type for promotion: an operation keeps the higher-ranked type, e.g.
        /// INTEGER (3) with DOUBLE (8) gives DOUBLE. VisitTerm rejects any operand whose type is
        /// not a key here.
        /// </summary>
        private Dictionary<string, int> _numericTypes = new Dictionary<string, int>
        {
            {"TINYINT", 1},
            {"SMALLINT", 2},
            {"INTEGER", 3},
            {"BIGINT", 4},
            {"SMALLDECIMAL", 5},
            {"DECIMAL", 6},
            {"REAL", 7},
            {"DOUBLE", 8}
        };

        private Dictionary<string, int> _stringTypes = new Dictionary<string, int>
        {
            {"VARCHAR", 1},
            {"NVARCHAR", 2},
            {"ALPHANUM", 3},
            {"SHORTTEXT", 4},
        };

        public ExpEvaluatorVisitorImpl(List<CrossFireVariable> variables)
        {
            _localVariables = variables;
        }

        // Literals and the server's values write numbers with a dot, whatever the machine's locale.
        private static bool TryParseNumber(object value, out Double number)
        {
            // Returns false and sets number to 0 when the text does not parse; with
            // AllowThousands, "1,000.5" reads as 1000.5. Going through a string lets this accept
            // both literal text and boxed doubles from earlier arithmetic.
            return Double.TryParse(Convert.ToString(value, CultureInfo.InvariantCulture), NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out number);
        }

        // ---(+/-) EVALUATION---
        // Evaluates arith : term ((PLUS | MINUS) term)* ;
        public override ParsingValue VisitArith([NotNull] ExpEvaluatorParser.ArithContext context)
        {
            // Children alternate operand and operator: index 0 is the first term, each odd index
            // is an operator and i + 1 is its right operand, so i advances by 2; "1 - 2 + 3" gives
            // (1 - 2) + 3 = 2.
            int i = 1;

            ParsingValue parsedVal = Visit(context.term(0));

            Double result;

            TryParseNumber(parsedVal.Value, out result);

            while (i < context.children.Count)
            {
                var s = context.children[i].GetText();

                ParsingValue next = Visit(context.children[i + 1]);

                Double convNext;

                TryParseNumber(next.Value, out convNext);

                if (s.Equals("+"))
                {
                    result += convNext;
                }
                else
                {
                    result -= convNext;
                }

                // do a check in case of promotion
                parsedVal.Type = _numericTypes[next.Type] < _numericTypes[parsedVal.Type] ? parsedVal.Type : next.Type;

                i += 2;
            }
            // Value becomes a double even when Type stays INTEGER: "1 + 2" ends as 3.0 typed
            // INTEGER.
            parsedVal.Value = result;

            return parsedVal;
        }

        // Evaluates str : characters ;
        public override ParsingValue VisitStr([NotNull] ExpEvaluatorParser.StrContext context)
        {
            return Visit(context.characters());
        }

        // --- (*//) EVALUATION ---
        // Evaluates  term : signedAtom ((MULT | DIV) signedAtom)* ;
        public override ParsingValue VisitTerm([NotNull] ExpEvaluatorParser.TermContext context)
        {
            int i = 1;

            ParsingValue parsedVal = Visit(context.signedAtom(0));

            Double result;

            // The first operand must have a numeric type name and a parseable value, so a quoted
            // string such as 'a', typed VARCHAR, is rejected here.
            if (!(_numericTypes.ContainsKey(parsedVal.Type) && TryParseNumber(parsedVal.Value, out result)))
            {
                throw new Exception("Unable to cast " + parsedVal.Value.ToString() + " to numerics.");
            }

            while (i < context.children.Count)
            {
                var s = context.children[i].GetText();

                ParsingValue next = Visit(context.children[i + 1]);

                Double convNext;

                // Each later operand has its value checked before the operator is applied, and its
                // type checked only afterwards.
                if (!TryParseNumber(next.Value, out convNext))
                {
                    throw new Exception("Unable to cast " + next.Value.ToString() + " to numerics.");
                }

                if (s.Equals("*"))
                {
                    result *= convNext;
                }
                else
                {
                    // Double division does not throw on zero: 1 / 0 gives positive infinity and 0
                    // / 0 gives NaN.
                    result /= convNext;
                }

                if (!_numericTypes.ContainsKey(next.Type))
                {
                    throw new Exception("Type checking error");
                }

                //Promote the data type if needed
                parsedVal.Type = _numericTypes[next.Type] < _numericTypes[parsedVal.Type] ? parsedVal.Type : next.Type;

                i += 2;
            }
            parsedVal.Value = result;

            return parsedVal;
        }

        // --- -X EXPRESSIONS
        // Evals signedAtom: PLUS signedAtom           # positive
        public override ParsingValue VisitPositive([NotNull] ExpEvaluatorParser.PositiveContext context)
        {
            return Visit(context.signedAtom());
        }

        // Evals signedAtom: MINUS signedAtom          # negetive
        public override ParsingValue VisitNegetive([NotNull] ExpEvaluatorParser.NegetiveContext context)
        {
            ParsingValue result = Visit(context.signedAtom());

            Double convNext;
            // If the value does not parse, convNext is 0 and the result is zero. The operand's
            // type is kept, so -2 yields -2.0 typed INTEGER.
            TryParseNumber(result.Value, out convNext);

            result.Value = -convNext;
            return result;
        }

        public override ParsingValue VisitAtomic([NotNull] ExpEvaluatorParser.AtomicContext context)
        {
            return Visit(context.atom());
        }

        public override ParsingValue VisitNum([NotNull] ExpEvaluatorParser.NumContext context)
        {
            return Visit(context.number());
        }

        public override ParsingValue VisitVar([NotNull] ExpEvaluatorParser.VarContext context)
        {
            return Visit(context.variable());
        }

        public override ParsingValue VisitParen([NotNull] ExpEvaluatorParser.ParenContext context)
        {
            return Visit(context.expr());
        }

        public override ParsingValue VisitSci([NotNull] ExpEvaluatorParser.SciContext context)
        {
            // The text is kept unconverted and only typed DOUBLE; VisitTerm turns it into a number
            // through TryParseNumber.
            return new ParsingValue(context.GetText(), "DOUBLE");
        }

        public override ParsingValue VisitInt([NotNull] ExpEvaluatorParser.IntContext context)
        {
            return new ParsingValue(context.GetText(), "INTEGER");
        }

        public override ParsingValue VisitCharacters([NotNull] ExpEvaluatorParser.CharactersContext context)
        {
            string rawText = context.GetText();
            // Drops the first and last characters, the enclosing quotes: 'abc' becomes abc.
            return new ParsingValue(rawText.Substring(1, rawText.Length - 2), "VARCHAR");
        }

        public override ParsingValue VisitVariable([NotNull] ExpEvaluatorParser.VariableContext context)
        {
            string varname = context.GetText();
            List<string> variableNames = _localVariables.Select(x => x.Name).ToList();

            ParsingValue pval = new ParsingValue();

            // Matching ignores case, so x finds a variable named X.
            if (variableNames.Contains(varname, StringComparer.OrdinalIgnoreCase))
            {
                // SingleOrDefault throws InvalidOperationException if two variables share the name
                // apart from case, such as x and X.
                CrossFireVariable result = _localVariables.Where(x => x.Name.Equals(varname, StringComparison.OrdinalIgnoreCase)).SingleOrDefault();
                pval.Value = result.Value;
                pval.Type = result.Type;

                return pval;
            }
            else
            {
                throw new Exception("Variable '" + varname + "' does not exist in the current context");
            }
        }
    }

    /// <summary>
    /// A value type: each visit method changes and returns its own copy, so changing a field of one
    /// copy leaves other copies as they were. Value holds literal text, a boxed double after
    /// arithmetic, or whatever the variable stored.
    /// </summary>
    public struct ParsingValue
    {
        public object Value;
        public string Type;

        public ParsingValue(object v, string t)
        {
            Value = v;
            Type = t;
        }
    }
}
