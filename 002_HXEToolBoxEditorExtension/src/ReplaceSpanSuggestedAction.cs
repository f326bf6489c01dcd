/*
 * Offers one editor quick fix whose caption is its replacement text; invoking it writes that text
 * over the span's extent in the buffer. It has no nested action sets, preview, icon or telemetry
 * id.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.VisualStudio.Imaging.Interop;
using Microsoft.VisualStudio.Language.Intellisense;
using Microsoft.VisualStudio.Text;

namespace HXEToolBox.EditorExtension
{
	/// <summary>
	/// A quick fix that puts its text in place of the text under the span.
	/// </summary>
	internal class ReplaceSpanSuggestedAction : ISuggestedAction
	{
		/// <summary>
		/// A tracking span moves with edits, so it still marks the intended text when Invoke runs
		/// after the buffer has changed.
		/// </summary>
		private readonly ITrackingSpan m_span;
		private readonly string m_replacement;

		public ReplaceSpanSuggestedAction(ITrackingSpan span, string replacement)
		{
			m_span = span;
			m_replacement = replacement;
		}

		public string DisplayText => m_replacement;
		public bool HasActionSets => false;
		public bool HasPreview => false;
		public ImageMoniker IconMoniker => default(ImageMoniker);
		public string IconAutomationText => null;
		public string InputGestureText => null;

		public Task<IEnumerable<SuggestedActionSet>> GetActionSetsAsync(CancellationToken cancellationToken) => Task.FromResult<IEnumerable<SuggestedActionSet>>(null);

		public Task<object> GetPreviewAsync(CancellationToken cancellationToken) => Task.FromResult<object>(null);

		public void Invoke(CancellationToken cancellationToken)
		{
			// The span is resolved against the current snapshot, not the one it was made on.
			m_span.TextBuffer.Replace(m_span.GetSpan(m_span.TextBuffer.CurrentSnapshot), m_replacement);
		}

		public bool TryGetTelemetryId(out Guid telemetryId)
		{
			telemetryId = Guid.Empty;
			return false;
		}

		public void Dispose()
		{
		}
	}
}
