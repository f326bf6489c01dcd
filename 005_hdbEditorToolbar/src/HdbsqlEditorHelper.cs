/*
 * Picks the word span under the caret from two static text extents, which this class holds but
 * does not assign.
 */
using Microsoft.VisualStudio.Text;
using Microsoft.VisualStudio.Text.Editor;
using Microsoft.VisualStudio.Text.Operations;
using System;

namespace hdbEditorToolbar
{
    public class HdbsqlEditorHelper
    {
        public static TextExtent _currentWordExtent;
        public static TextExtent _prevWordExtent;

        public static int GetWordSpanUnderCaret(IWpfTextView view, out Span wordSpan)
        {
            wordSpan = default(Span);

            // Returns 1 with the current span at the buffer start, and 0 with it when either
            // extent is insignificant; otherwise it returns 1 with an empty span.
            if (view.Caret.Position.BufferPosition == 0)
            {
                wordSpan = _currentWordExtent.Span;
                return 1;
            }
            if (!_currentWordExtent.IsSignificant || !_prevWordExtent.IsSignificant)
            {
                wordSpan = _currentWordExtent.Span;
                return 0;
            }
            wordSpan = default(Span);
            return 1;
        }

    }
}
