using Antlr4.Runtime.Misc;
using Antlr4.Runtime.Tree;
using IToken = Antlr4.Runtime.IToken;

/// <remarks>
/// This interface defines a complete generic visitor for a parse tree produced
/// by <see cref="ExpEvaluatorParser"/>.
/// </remarks>
/// <typeparam name="Result">The return type of the visit operation.</typeparam>
[System.CodeDom.Compiler.GeneratedCode("ANTLR", "4.7")]
public interface IExpEvaluatorVisitor<Result> : IParseTreeVisitor<Result> {
	/// <summary>
	/// Visit a parse tree produced by the <c>Arith</c>
	/// labeled alternative in <see cref="ExpEvaluatorParser.eval_expression"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitArith([NotNull] ExpEvaluatorParser.ArithContext context);
	/// <summary>
	/// Visit a parse tree produced by the <c>Str</c>
	/// labeled alternative in <see cref="ExpEvaluatorParser.eval_expression"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitStr([NotNull] ExpEvaluatorParser.StrContext context);
	/// <summary>
	/// Visit a parse tree produced by the <c>Term</c>
	/// labeled alternative in <see cref="ExpEvaluatorParser.expression"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitTerm([NotNull] ExpEvaluatorParser.TermContext context);
	/// <summary>
	/// Visit a parse tree produced by the <c>Positive</c>
	/// labeled alternative in <see cref="ExpEvaluatorParser.term"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitPositive([NotNull] ExpEvaluatorParser.PositiveContext context);
	/// <summary>
	/// Visit a parse tree produced by the <c>Negetive</c>
	/// labeled alternative in <see cref="ExpEvaluatorParser.term"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitNegetive([NotNull] ExpEvaluatorParser.NegetiveContext context);
	/// <summary>
	/// Visit a parse tree produced by the <c>Atomic</c>
	/// labeled alternative.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitAtomic([NotNull] ExpEvaluatorParser.AtomicContext context);
	/// <summary>
	/// Visit a parse tree produced by the <c>num</c>
	/// labeled alternative in <see cref="ExpEvaluatorParser.atom"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitNum([NotNull] ExpEvaluatorParser.NumContext context);
	/// <summary>
	/// Visit a parse tree produced by the <c>var</c>
	/// labeled alternative in <see cref="ExpEvaluatorParser.atom"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitVar([NotNull] ExpEvaluatorParser.VarContext context);
	/// <summary>
	/// Visit a parse tree produced by the <c>paren</c>
	/// labeled alternative in <see cref="ExpEvaluatorParser.atom"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitParen([NotNull] ExpEvaluatorParser.ParenContext context);
	/// <summary>
	/// Visit a parse tree produced by the <c>sci</c>
	/// labeled alternative in <see cref="ExpEvaluatorParser.number"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitSci([NotNull] ExpEvaluatorParser.SciContext context);
	/// <summary>
	/// Visit a parse tree produced by the <c>int</c>
	/// labeled alternative in <see cref="ExpEvaluatorParser.number"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitInt([NotNull] ExpEvaluatorParser.IntContext context);
	/// <summary>
	/// Visit a parse tree produced by the <c>characters</c>
	/// labeled alternative in <see cref="ExpEvaluatorParser.str"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitCharacters([NotNull] ExpEvaluatorParser.CharactersContext context);
	/// <summary>
	/// Visit a parse tree produced by the <c>variable</c>
	/// labeled alternative in <see cref="ExpEvaluatorParser.str"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitVariable([NotNull] ExpEvaluatorParser.VariableContext context);
}
