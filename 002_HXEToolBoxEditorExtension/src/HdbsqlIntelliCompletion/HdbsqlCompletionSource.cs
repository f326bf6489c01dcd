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
		/// Follows the tokens of a statement from its start through the grammar's own completion API
		/// and gives the words that may follow them. A token is looked up (Travel with IsToken) among
		/// what may come next and marked as typed; a token that is no word there fills the first of
		/// them that takes a name. When a token finds no place in the grammar, nothing is given.
		/// </summary>
		internal static IEnumerable<string> NextWords(IList<string> tokens)
		{
			IEnumerable<HdbsqlContextNode> next = HdbsqlContextNode.DefaultContext().FindAvailableVitalChildrenContexts();
			foreach (string token in tokens)
			{
				HdbsqlContextNode node = next.SelectMany(n => HdbsqlContextNode.IsToken(n, token) ? new[] { n } : n.Travel(token, HdbsqlContextNode.IsToken)).FirstOrDefault()
					?? next.FirstOrDefault(IsName);
				if (node == null)
					return Enumerable.Empty<string>();
				node.SetVisited();
				next = node.Parent().FindAvailableVitalChildrenContexts(node).ToList();
			}
			return next.Where(n => !IsName(n)).Select(n => n.GetTipText()).Distinct(StringComparer.OrdinalIgnoreCase);
		}

		/// <summary>A rule that has no word of its own (its tip text is its name) and stands for a name or a value.</summary>
		private static bool IsName(HdbsqlContextNode node)
		{
			return node.GetTipText() == node.GetDescription();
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
