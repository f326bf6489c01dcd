/*
 * Offers quick fixes for the HDBSQL statement under the light bulb. GetSuggestedActions needs a
 * current connection from the toolbar provider. It then finds the statement that holds the range's
 * line, has the provider parse it, and looks up the native error code. If the code has an entry,
 * it builds a span from the error's line and column and passes it, with the message and the view,
 * to the suggestion factory. HasSuggestedActionsAsync runs that whole lookup, parse included, and
 * keeps only whether any set came back.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using hdbEditorToolbar;
using hdbEditorToolbar.HdbsqlAnalyzer;
using Microsoft.VisualStudio.Language.Intellisense;
using Microsoft.VisualStudio.Text;
using Microsoft.VisualStudio.Text.Editor;
using Microsoft.VisualStudio.Utilities;
using Sap.Data.Hana;

namespace HXEToolBox.EditorExtension
{
	[Export(typeof(ISuggestedActionsSourceProvider))]
	[Name("HDBSQL error suggestions")]
	[ContentType("HDBSQL")]
	internal class HdbsqlSuggestedActionsSourceProvider : ISuggestedActionsSourceProvider
	{
		public ISuggestedActionsSource CreateSuggestedActionsSource(ITextView textView, ITextBuffer textBuffer)
		{
			// Only WPF views get a source; for any other view this provider returns null and
			// offers nothing.
			if (!(textView is IWpfTextView view) || textBuffer == null)
				return null;
			return new HdbsqlSuggestedActionsSource(view);
		}
	}

	/// <summary>
	/// Quick fixes for the statement at the light bulb: the statement is checked on the view's
	/// connection, and the server's error is handed, with the span of the text it names, to the
	/// suggestion factory.
	/// </summary>
	internal class HdbsqlSuggestedActionsSource : ISuggestedActionsSource
	{
		private readonly IWpfTextView m_view;

		/// <summary>
		/// Never raised in this class.
		/// </summary>
		public event EventHandler<EventArgs> SuggestedActionsChanged;

		internal HdbsqlSuggestedActionsSource(IWpfTextView view)
		{
			m_view = view;
		}

		public IEnumerable<SuggestedActionSet> GetSuggestedActions(ISuggestedActionCategorySet requestedActionCategories, SnapshotSpan range, CancellationToken cancellationToken)
		{
			var provider = HdbToolbarCommandsProvider.GlobalProvider();
			// Without a connection nothing can be parsed, so no fixes are offered.
			if (provider.CurrentConnection == null)
				return Enumerable.Empty<SuggestedActionSet>();
			ITextSnapshot snapshot = range.Snapshot;
			HanaStatementStruc statement = HdbsqlStatementsList.GetCurrentList(m_view).AffectedStatement(snapshot.GetLineNumberFromPosition(range.Start), true);
			HanaException error = statement == null ? null : provider.ParseSyntax(statement.Statement);
			// The result is also empty when the statement parses without error or its native code
			// has no entry in the lookup table. Only the first entry found, errors[0], is used
			// below.
			if (error == null || !HdbsqlErrorLookupTable.ErrorCode(error.NativeError, out HdbsqlError[] errors))
				return Enumerable.Empty<SuggestedActionSet>();

			var message = new HdbsqlErrorHelpMessage(statement.BeginIndex, statement.Statement, m_view, error.NativeError, error.Message, error);
			ITextSnapshotLine line = snapshot.GetLineFromLineNumber(message.OccurLine);
			// RelatedSpan is relative to the start of the error's line. One extra character is
			// included, and the end is clamped to the end of the line. Example: a line starting at
			// 100 with RelatedSpan start 4 and length 5 gives 104..110, unless the line ends
			// sooner.
			int start = line.Start + message.RelatedSpan.Start;
			ITrackingSpan span = snapshot.CreateTrackingSpan(Span.FromBounds(start, Math.Min(line.End, start + message.RelatedSpan.Length + 1)), SpanTrackingMode.EdgeInclusive);
			// The factory takes its arguments as an object array in this order, and a null result
			// becomes an empty sequence.
			return HdbsqlErrorSuggestionActionFactory.ProduceSuggestions(errors[0], new object[] { error.Message, span, m_view }) ?? Enumerable.Empty<SuggestedActionSet>();
		}

		public Task<bool> HasSuggestedActionsAsync(ISuggestedActionCategorySet requestedActionCategories, SnapshotSpan range, CancellationToken cancellationToken)
		{
			// The token only keeps the task from starting if it is already cancelled;
			// GetSuggestedActions does not check it.
			return Task.Run(() => GetSuggestedActions(requestedActionCategories, range, cancellationToken).Any(), cancellationToken);
		}

		public bool TryGetTelemetryId(out Guid telemetryId)
		{
			// No telemetry id is given.
			telemetryId = Guid.Empty;
			return false;
		}

		public void Dispose()
		{
		}
	}
}
