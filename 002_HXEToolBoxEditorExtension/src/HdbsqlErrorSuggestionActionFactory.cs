/*
 * Builds quick-fix suggestion sets for a reported HDBSQL error, choosing the strategy by error
 * code. Each strategy produces replace-text actions over the error's tracking span: similar object
 * names, similar keywords, matching column names, or a free numbered table name. Every result is
 * wrapped in a single set titled with the error name. The parameters array carries the error
 * message at 0, the span at 1 and, for column errors, the text view at 2.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Microsoft.VisualStudio.Language.Intellisense;
using Microsoft.VisualStudio.Text;
using Microsoft.VisualStudio.Text.Editor;

namespace HXEToolBox.EditorExtension
{
    internal class HdbsqlErrorSuggestionActionFactory
    {
        /// <summary>
        /// Captures the word characters after "Could not find table/view ". For example, "Could not
        /// find table/view ORDRS in schema S" yields "ORDRS". A name containing non-word
        /// characters, such as quotes or dots, does not match.
        /// </summary>
        static Regex invalidNameRegexp = new Regex("Could not find table/view (\\w+) in");
        /// <summary>
        /// Upper bound on the number of candidates requested from each similarity search.
        /// </summary>
        static int MAXSUGGESTIONS = 8;

        /// <summary>
        /// Returns null for unhandled error codes and for any exception, including an invalid
        /// parameter layout or a null message passed to Regex.Match, so callers must treat null as
        /// "no suggestions".
        /// </summary>
        internal static SuggestedActionSet[] ProduceSuggestions(HdbsqlError error, object[] parameters)
        {
            try
            {
                ITrackingSpan span = parameters[1] as ITrackingSpan;

                switch (error.ErrorCode)
                {
                    case HdbsqlErrorCode.NO_259_ERR_SQL_INV_TABLE:
                        Match m = invalidNameRegexp.Match(parameters[0] as string);
                        if (m.Success)
                        {
                            return new SuggestedActionSet[] { new SuggestedActionSet(error.ErrorName, ProduceSimilarObjectsSuggestions(m.Result("$1"), span)) };
                        }
                        else
                        {
                            // When the message does not yield a name, the text currently under the
                            // error span is used as the name to match.
                            return new SuggestedActionSet[] { new SuggestedActionSet(error.ErrorName, ProduceSimilarObjectsSuggestions(span.GetText(span.TextBuffer.CurrentSnapshot), span)) };
                        }

                    case HdbsqlErrorCode.NO_257_ERR_SQL_PARSE:
                        return new SuggestedActionSet[] { new SuggestedActionSet(error.ErrorName, ProduceSimilarKeywordsSuggestions(span)) };

                    case HdbsqlErrorCode.NO_260_ERR_SQL_INV_COLUMN:
                        return new SuggestedActionSet[] { new SuggestedActionSet(error.ErrorName, ProduceCorrectColumnSuggestions(span, parameters[2] as IWpfTextView)) };

                    case HdbsqlErrorCode.NO_288_ERR_SQL_EXST_TABLE:
                        // Table-already-exists errors get a single alternative name instead of a
                        // similarity list.
                        return new SuggestedActionSet[] { new SuggestedActionSet(error.ErrorName, AnotherNameSuggestions(span)) };

                    default:
                        return null;
                }
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Appends "_1", "_2", and so on to the span text until the object provider reports no
        /// TABLE of that name. For example, if ORDERS_1 exists but ORDERS_2 does not, the one
        /// suggestion is ORDERS_2.
        /// </summary>
        private static IEnumerable<ISuggestedAction> AnotherNameSuggestions(ITrackingSpan span) {
            List<ReplaceSpanSuggestedAction> items = new List<ReplaceSpanSuggestedAction>();

            string objectName = span.GetText(span.TextBuffer.CurrentSnapshot);
            int index = 1;
            while (HdbObjectsProvider.GetInstance().HasObject(objectName + "_" + index, "TABLE"))
            {
                ++index;
            }

            items.Add(new ReplaceSpanSuggestedAction(span, objectName+"_"+index));

            return items;
        }

        private static IEnumerable<ISuggestedAction> ProduceCorrectColumnSuggestions(ITrackingSpan span, IWpfTextView view)
        {
            List<ReplaceSpanSuggestedAction> items = new List<ReplaceSpanSuggestedAction>();
            var objectText = span.GetText(span.TextBuffer.CurrentSnapshot);

            // Candidate column names come from the IntelliSense handler for the given view, so
            // this case needs parameters[2] to be an IWpfTextView.
            List<string> activeColumns = hdbEditorToolbar.HdbsqlAnalyzer.IntelliSenseHandler._instance.FindColumnNamesAtCaret(view, false);

            List<string> similarColumns = StringUtility.FindSimilarStringTo(objectText, activeColumns, MAXSUGGESTIONS);

            // A null result from the similarity search leaves the list empty rather than failing.
            if (similarColumns != null)
            {
                foreach (var v in similarColumns)
                {
                    items.Add(new ReplaceSpanSuggestedAction(span, v));
                }
            }

            return items;
        }

        private static IEnumerable<ISuggestedAction> ProduceSimilarKeywordsSuggestions(ITrackingSpan span)
        {
            List<ReplaceSpanSuggestedAction> items = new List<ReplaceSpanSuggestedAction>();
            var objectText = span.GetText(span.TextBuffer.CurrentSnapshot);

            // Matches the span text against the full keyword list for parse errors.
            List<string> similarKeywords = StringUtility.FindSimilarStringTo(objectText, HdbsqlKeywords.GetAllKeywords(), MAXSUGGESTIONS);

            foreach (var v in similarKeywords)
            {
                items.Add(new ReplaceSpanSuggestedAction(span, v));
            }

            return items;
        }

        private static IEnumerable<ReplaceSpanSuggestedAction> ProduceSimilarObjectsSuggestions(string objectName, ITrackingSpan trackingSpan)
        {
            List<ReplaceSpanSuggestedAction> items = new List<ReplaceSpanSuggestedAction>();
            // Asks the object provider for up to MAXSUGGESTIONS known object names similar to the
            // extracted name. Each one becomes an action replacing the tracked span.
            List<string> similarObjects = hdbEditorToolbar.HdbObjectsProvider.GetInstance().FindSimilarTo(objectName, MAXSUGGESTIONS);

            foreach (var v in similarObjects)
            {
                items.Add(new ReplaceSpanSuggestedAction(trackingSpan, v));
            }

            return items;
        }
    }
}
