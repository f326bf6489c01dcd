/*
 * Sits in an HDBSQL view's command chain ahead of the next handler and drives a completion session
 * from keystrokes. Exec first lets Tab or Enter commit a live session, and lets a non-word
 * character dismiss it. It then passes the command on, and only afterwards starts or filters a
 * session, so the typed character is already in the buffer when completion reads it. After each
 * handled command it stores the current and previous word extents in static fields of
 * HdbsqlEditorHelper.
 */
using System;
using System.Runtime.InteropServices;
using hdbEditorToolbar;
using Microsoft.VisualStudio;
using Microsoft.VisualStudio.Language.Intellisense;
using Microsoft.VisualStudio.OLE.Interop;
using Microsoft.VisualStudio.Shell;
using Microsoft.VisualStudio.Text;
using Microsoft.VisualStudio.Text.Editor;
using Microsoft.VisualStudio.TextManager.Interop;

namespace HXEToolBox.EditorExtension
{
	/// <summary>
	/// Command filter of an HDBSQL view: typing a word starts a completion session and narrows it,
	/// Tab or Enter commits the selected completion, and other characters close the session. It
	/// also keeps the extents of the word under the caret and of the one before it, which the
	/// toolbar's IntelliSense reads.
	/// </summary>
	internal sealed class HdbsqlCompletionCommandHandler : IOleCommandTarget
	{
		private readonly IOleCommandTarget m_nextCommandHandler;
		private readonly ITextView m_textView;
		private readonly HdbsqlCompletionCommandHandlerProvider m_provider;
		/// <summary>
		/// The open session, or null. The Dismissed handler set in TriggerCompletion resets it, so
		/// a dismissed session is never reused.
		/// </summary>
		private ICompletionSession m_session;

		internal HdbsqlCompletionCommandHandler(IVsTextView textViewAdapter, ITextView textView, HdbsqlCompletionCommandHandlerProvider provider)
		{
			m_textView = textView;
			m_provider = provider;
			// The adapter hands back the filter that was next in the chain; every command not
			// consumed here goes to it.
			textViewAdapter.AddCommandFilter(this, out m_nextCommandHandler);
		}

		public int QueryStatus(ref Guid pguidCmdGroup, uint cCmds, OLECMD[] prgCmds, IntPtr pCmdText)
		{
			return m_nextCommandHandler.QueryStatus(ref pguidCmdGroup, cCmds, prgCmds, pCmdText);
		}

		public int Exec(ref Guid pguidCmdGroup, uint nCmdID, uint nCmdexecopt, IntPtr pvaIn, IntPtr pvaOut)
		{
			// Under automation, commands skip completion entirely, and the word extents are not
			// refreshed.
			if (VsShellUtilities.IsInAutomationFunction(m_provider.ServiceProvider))
				return m_nextCommandHandler.Exec(ref pguidCmdGroup, nCmdID, nCmdexecopt, pvaIn, pvaOut);

			bool editorCommand = pguidCmdGroup == VSConstants.VSStd2K;
			// For TYPECHAR the character arrives as a native VARIANT in pvaIn. Any other command
			// leaves typedChar as char.MinValue, which stands for "no character".
			char typedChar = editorCommand && nCmdID == (uint)VSConstants.VSStd2KCmdID.TYPECHAR
				? (char)(ushort)Marshal.GetObjectForNativeVariant(pvaIn)
				: char.MinValue;

			bool commitKey = editorCommand && (nCmdID == (uint)VSConstants.VSStd2KCmdID.RETURN || nCmdID == (uint)VSConstants.VSStd2KCmdID.TAB);
			if ((commitKey || (typedChar != char.MinValue && !HdbsqlIntelliCompletion.HdbsqlCompletionSource.IsWordChar(typedChar))) && m_session != null && !m_session.IsDismissed)
			{
				// Enter or Tab with an item selected commits and returns without forwarding, so
				// the key itself is not inserted. With nothing selected, the session is dismissed
				// and the key goes through.
				if (commitKey && m_session.SelectedCompletionSet.SelectionStatus.IsSelected)
				{
					m_session.Commit();
					return VSConstants.S_OK;
				}
				m_session.Dismiss();
			}

			int result = m_nextCommandHandler.Exec(ref pguidCmdGroup, nCmdID, nCmdexecopt, pvaIn, pvaOut);

			// Example: typing S starts a session and typing E filters it. Typing a space then
			// dismisses the session above, before the space is forwarded.
			if (typedChar != char.MinValue && HdbsqlIntelliCompletion.HdbsqlCompletionSource.IsWordChar(typedChar))
			{
				if (m_session == null || m_session.IsDismissed)
					TriggerCompletion();
				// The ?. covers a TriggerCompletion call that left no session, for example when
				// the caret could not be mapped.
				m_session?.Filter();
			}
			else if (editorCommand && (nCmdID == (uint)VSConstants.VSStd2KCmdID.BACKSPACE || nCmdID == (uint)VSConstants.VSStd2KCmdID.DELETE))
			{
				if (m_session != null && !m_session.IsDismissed)
					m_session.Filter();
			}
			UpdateWordExtents();
			return result;
		}

		private void TriggerCompletion()
		{
			// The caret is mapped down through projection buffers to the first buffer that is not
			// a projection; if it cannot be mapped, no session starts.
			SnapshotPoint? caret = m_textView.Caret.Position.Point.GetPoint(b => !b.ContentType.IsOfType("projection"), PositionAffinity.Predecessor);
			if (!caret.HasValue)
				return;
			m_session = m_provider.CompletionBroker.CreateCompletionSession(m_textView,
				caret.Value.Snapshot.CreateTrackingPoint(caret.Value.Position, PointTrackingMode.Positive), true);
			m_session.Dismissed += (sender, e) => m_session = null;
			m_session.Start();
		}

		private void UpdateWordExtents()
		{
			ITextSnapshot snapshot = m_textView.TextSnapshot;
			if (snapshot.Length == 0)
				return;
			var navigator = m_provider.NavigatorService.GetTextStructureNavigator(m_textView.TextBuffer);
			// Clamped to the last character, because a caret at the end of the text sits one past
			// the last character. With "SELECT a" (length 8) and the caret at 8, the lookup uses
			// position 7.
			int caret = Math.Min(m_textView.Caret.Position.BufferPosition.Position, snapshot.Length - 1);
			HdbsqlEditorHelper._currentWordExtent = navigator.GetExtentOfWord(new SnapshotPoint(snapshot, caret));
			int before = HdbsqlEditorHelper._currentWordExtent.Span.Start.Position - 1;
			// The previous extent is taken at the character just before the current extent, which
			// may be the whitespace between words. At the very start of the text there is no such
			// character, so the current extent is used for both.
			HdbsqlEditorHelper._prevWordExtent = before >= 0 ? navigator.GetExtentOfWord(new SnapshotPoint(snapshot, before)) : HdbsqlEditorHelper._currentWordExtent;
		}
	}
}
