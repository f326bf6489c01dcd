using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using hdbEditorToolbar;
using hdbEditorToolbar.Providers;
using HXEToolBox.EditorExtension.HdbsqlContext;
using Microsoft.VisualStudio.Language.Intellisense;
using Microsoft.VisualStudio.Text;
using Microsoft.VisualStudio.Utilities;

namespace HXEToolBox.EditorExtension.HdbsqlIntelliCompletion
{
	[Export(typeof(ICompletionSourceProvider))]
	[ContentType("HDBSQL")]
	[Name("hdbsql completion")]
	internal class HdbsqlCompletionSourceProvider : ICompletionSourceProvider
	{
		public ICompletionSource TryCreateCompletionSource(ITextBuffer textBuffer)
		{
			return new HdbsqlCompletionSource(textBuffer);
		}
	}

	/// <summary>
	/// Completions for the word before the trigger point: first the words the grammar expects
	/// next in the statement, then the objects of the catalog (when the view has a connection), the
	/// words typed so far and HANA SQL's keywords, each offered once.
	/// </summary>
	internal class HdbsqlCompletionSource : ICompletionSource
	{
		private readonly ITextBuffer m_buffer;

		internal HdbsqlCompletionSource(ITextBuffer buffer)
		{
			m_buffer = buffer;
		}

		public void AugmentCompletionSession(ICompletionSession session, IList<CompletionSet> completionSets)
		{
			ITextSnapshot snapshot = m_buffer.CurrentSnapshot;
			SnapshotPoint? trigger = session.GetTriggerPoint(snapshot);
			if (!trigger.HasValue)
				return;
			int start = trigger.Value.Position;
			while (start > 0 && IsWordChar(snapshot[start - 1]))
				start--;
			ITrackingSpan applicableTo = snapshot.CreateTrackingSpan(Span.FromBounds(start, trigger.Value.Position), SpanTrackingMode.EdgeInclusive);

			string before = snapshot.GetText(0, start);
			string statement = before.Substring(before.LastIndexOf(';') + 1);
			var words = NextWords(statement.Split(new[] { ' ', '\t', '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries)).ToList();
			if (HdbsqlConnectionProvider.GetInstance().ActiveView != null && HdbToolbarCommandsProvider.GlobalProvider().CurrentConnection != null)
				words.AddRange(hdbEditorToolbar.HdbObjectsProvider.GetInstance().AllObjects());
			words.AddRange(HdbsqlEditorHistoryWordsProvider.Instance.Words);
			words.AddRange(HdbsqlKeywords.GetAllKeywords());

			var completions = words.Distinct(StringComparer.OrdinalIgnoreCase).Select(w => new Completion(w, w, null, null, null)).ToList();
			completionSets.Add(new CompletionSet("HDBSQL", "HDBSQL", applicableTo, completions, null));
		}

		/// <summary>
		/// Follows the tokens of a statement through the grammar from its start and gives the words
		/// that may follow them. A token that is no word the grammar expects there stands for a name
		/// where it expects one; when the tokens find no way through the grammar, nothing is given.
		/// </summary>
		internal static IEnumerable<string> NextWords(IList<string> tokens)
		{
			var expected = new List<HdbsqlContextNode>();
			int budget = 10000;
			Walk(FirstLeaves(HdbsqlContextNode.DefaultContext()), tokens, 0, expected, ref budget);
			return expected.Where(n => !IsName(n)).Select(n => n.GetTipText()).Distinct(StringComparer.OrdinalIgnoreCase);
		}

		/// <summary>
		/// Adds to found what may follow the tokens on every way through the grammar, trying at most
		/// budget steps.
		/// </summary>
		private static void Walk(List<HdbsqlContextNode> expected, IList<string> tokens, int index, List<HdbsqlContextNode> found, ref int budget)
		{
			if (index == tokens.Count)
			{
				found.AddRange(expected);
				return;
			}
			var words = expected.Where(n => !IsName(n) && HdbsqlContextNode.IsToken(n, tokens[index])).ToList();
			foreach (HdbsqlContextNode leaf in words.Count > 0 ? words : expected.Where(IsName))
			{
				if (--budget < 0)
					return;
				Walk(Following(leaf), tokens, index + 1, found, ref budget);
			}
		}

		/// <summary>A leaf that stands for a name (an identifier or a value) rather than a word.</summary>
		private static bool IsName(HdbsqlContextNode leaf)
		{
			return leaf.GetTipText() == leaf.GetDescription();
		}

		/// <summary>The leaves a node may begin with: through its optional children up to the first required one, and through every choice of a run of alternatives.</summary>
		private static List<HdbsqlContextNode> FirstLeaves(HdbsqlContextNode node)
		{
			var leaves = new List<HdbsqlContextNode>();
			AddFirstLeaves(node, leaves, new HashSet<HdbsqlContext.HdbsqlContext>());
			return leaves;
		}

		private static void AddFirstLeaves(HdbsqlContextNode node, List<HdbsqlContextNode> leaves, HashSet<HdbsqlContext.HdbsqlContext> expanding)
		{
			if (node.IsLeafNode())
			{
				leaves.Add(node);
				return;
			}
			if (!expanding.Add(node.Context()))
				return;
			var children = node.ContextList.ToList();
			for (int i = 0; i < children.Count; i++)
			{
				AddFirstLeaves(children[i], leaves, expanding);
				if (children[i].m_style == ContextNodeStyle.ALTERNATIVE && i + 1 < children.Count && children[i + 1].m_style == ContextNodeStyle.ALTERNATIVE)
					continue;
				if (children[i].m_style != ContextNodeStyle.OPTIONAL)
					break;
			}
			expanding.Remove(node.Context());
		}

		/// <summary>The leaves that may come after a leaf: what follows it in its rule, and, while all that may be left out, what follows the rule in its own parent.</summary>
		private static List<HdbsqlContextNode> Following(HdbsqlContextNode leaf)
		{
			var leaves = new List<HdbsqlContextNode>();
			for (HdbsqlContextNode node = leaf; node.Parent() != null; node = node.Parent())
			{
				var siblings = node.Parent().ContextList.ToList();
				int next = siblings.FindIndex(n => ReferenceEquals(n, node)) + 1;
				if (node.m_style == ContextNodeStyle.ALTERNATIVE)
					while (next < siblings.Count && siblings[next].m_style == ContextNodeStyle.ALTERNATIVE)
						next++;
				if (node.m_style == ContextNodeStyle.DUPLICATE)
					leaves.AddRange(FirstLeaves(node));
				for (; next < siblings.Count; next++)
				{
					leaves.AddRange(FirstLeaves(siblings[next]));
					if (siblings[next].m_style == ContextNodeStyle.VITAL || siblings[next].m_style == ContextNodeStyle.ALTERNATIVE)
						return leaves;
				}
			}
			return leaves;
		}

		/// <summary>A character that belongs to a word being completed; a dot joins a schema to its object.</summary>
		internal static bool IsWordChar(char c)
		{
			return char.IsLetterOrDigit(c) || c == '_' || c == '.';
		}

		public void Dispose()
		{
		}
	}
}
