/*
 * Makes the expression parser stop at the first syntax error instead of repairing the input.
 * Recover rethrows the exception it receives, and the three report overrides each build a message
 * naming the offending or expected token, then throw a RecognitionException that carries the
 * parser's input and current context.
 */
using Antlr4.Runtime;

namespace HXEToolBox.SQLScriptDebugger.Parser
{
    class ExpEvaluatorErrorStrategy : DefaultErrorStrategy
    {
        public ExpEvaluatorErrorStrategy() { }

        public override void Recover(Antlr4.Runtime.Parser recognizer, RecognitionException e)
        {
            throw e;
        }

        protected override void ReportInputMismatch(Antlr4.Runtime.Parser recognizer, InputMismatchException e)
        {
            throw new RecognitionException("Mismatched input " + GetTokenErrorDisplay(e.OffendingToken), recognizer, recognizer.InputStream, recognizer.Context);
        }

        protected override void ReportMissingToken(Antlr4.Runtime.Parser recognizer)
        {
            // Marks the parser as being in error recovery before the exception leaves this method.
            BeginErrorCondition(recognizer);
            var t = recognizer.CurrentToken;
            var expecting = GetExpectedTokens(recognizer);
            throw new RecognitionException("Missing " + expecting.ToString(recognizer.Vocabulary) + " at " + GetTokenErrorDisplay(t), recognizer, recognizer.InputStream, recognizer.Context);
        }

        protected override void ReportUnwantedToken(Antlr4.Runtime.Parser recognizer)
        {
            var t = recognizer.CurrentToken;
            throw new RecognitionException("Unwanted Token " + GetTokenErrorDisplay(t), recognizer, recognizer.InputStream, recognizer.Context);
        }
    }
}
