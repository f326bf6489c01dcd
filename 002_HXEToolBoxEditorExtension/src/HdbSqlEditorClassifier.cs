using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using Microsoft.VisualStudio.Text;
using Microsoft.VisualStudio.Text.Classification;
using Microsoft.VisualStudio.Utilities;
using System.Text.RegularExpressions;
using hdbEditorToolbar;
using Microsoft.VisualStudio.Shell;
using Microsoft.VisualStudio.TextManager.Interop;
using System.Reflection;
using Microsoft.VisualStudio.Package;
using HXEToolBox.EditorExtension.HdbsqlIntelliCompletion;




namespace HXEToolBox.EditorExtension

{
    [ProvideLanguageCodeExpansion(
        "55CCA07F-9E87-4305-BD64-C5035D0B3441",
        "hdbsql",    //<Same value as stated in the FriendlyName element in the mylanguage.pkgdef >
        0, //Resource ID of the name of the language
        "hdbsql",//Default registry key in VS registry
        @"%USERPROFILE%\Documents\Visual Studio 2017\Code Snippets\HDBSQL\HDBSQL\hdbsqlSnippets.xml", //location of default catalog (xml file)
        SearchPaths = @"%USERPROFILE%\Documents\Visual Studio 2017\Code Snippets\HDBSQL\HDBSQL")]

    //represents the C# schema
    [ProvideLanguageCodeExpansion(
        "694DD9B6-B865-4C5B-AD85-86356E9C88DC", //id guid, same as in the <service> in the mylanguage.pkgdef
        "CSharp", //<Same value as stated in the FriendlyName element in the mylanguage.pkgdef >
        0, //Resource ID of the name of the language, uses fallback
        "CSharp",
        @"%USERPROFILE%\Documents\Visual Studio 2017\Code Snippets\HDBSQL\CSharp\CSharpSnippets.xml",
        SearchPaths = @"%USERPROFILE%\Documents\Visual Studio 2017\Code Snippets\HDBSQL\CSharp\HDBSQL")]//location for all other snippets of the langauge

    //represents the Python schema
    [ProvideLanguageCodeExpansion(
        "bf96a6ce-574f-3259-98be-503a3ad636dd", //id guid, same as in the <service> in the mylanguage.pkgdef
        "Python", //<Same value as stated in the FriendlyName element in the mylanguage.pkgdef >
        0, //Resource ID of the name of the language, uses fallback
        "Python", //your language name
        @"%USERPROFILE%\Documents\Visual Studio 2017\Code Snippets\HDBSQL\Python\PythonSnippets.xml", //location of default snippet catalog for the language
        SearchPaths = @"%USERPROFILE%\Documents\Visual Studio 2017\Code Snippets\HDBSQL\Python\HDBSQL")]//location for all other snippets of the langauge

    //represents the JavaScript schema
    [ProvideLanguageCodeExpansion(
        "59E2F421-410A-4fc9-9803-1F4E79216BE8", //id guid, same as in the <service> in the mylanguage.pkgdef
        "JavaScirpt", //<Same value as stated in the FriendlyName element in the mylanguage.pkgdef >
        0, //Resource ID of the name of the language, uses fallback
        "JavaScirpt", //your language name
        @"%USERPROFILE%\Documents\Visual Studio 2017\Code Snippets\JavaScript\My Code Snippets\JavaScriptSnippets.xml", //location of default snippet catalog for the language
        SearchPaths = @"%USERPROFILE%\Documents\Visual Studio 2017\Code Snippets\JavaScript\My Code Snippets\HDBSQL")]//location for all other snippets of the langauge

    [ProvideEditorExtensionAttribute(typeof(EditorFactory), ".hdbsql", 32, ProjectGuid = "{A2FE74E1-B743-11d0-AE1A-00A0C90FFFC3}", TemplateDir = @"..\..\Templates", NameResourceID = 106)]

    internal class HdbSqlEditorClassifier : IClassifier
    {
        private readonly IClassificationType _classificationType;

        private SortedSet<int> m_leftComment = new SortedSet<int>();
        private SortedSet<int> m_rightComment = new SortedSet<int>();
        private ITextBuffer m_buffer;

        internal IClassificationTypeRegistryService _classificationTypeRegistry;

        private HdbsqlKeywords _hanaSqlSyntax;

        public event EventHandler<ClassificationChangedEventArgs> ClassificationChanged;

        private static Regex m_commentRegEx = new Regex(@"--");
        private static Regex m_objectRegEx = new Regex(@"\b\w+\.\w+\b");

        public static HdbSqlEditorClassifier _instance;
      

        //Construct the classifier
        internal HdbSqlEditorClassifier(IClassificationTypeRegistryService registry, ITextBuffer buffer)
        {

            this._classificationType = registry.GetClassificationType("hdbSqlEditorClassifier");

            this._classificationTypeRegistry = registry;

            m_buffer = buffer;

            _hanaSqlSyntax = HdbsqlKeywords._instance;

            _instance = this;

            m_buffer.Changed += MultiLineComment;
        }

        private void MultiLineComment(object sender, TextContentChangedEventArgs e)
        {
            ITextChange change = e.Changes[0];
            // Edits whose length grows by more than two characters, such as pastes, are not
            // scanned for delimiters.
            if (change.Delta > 2)
                return;

            ITextSnapshot snapshot = m_buffer.CurrentSnapshot;

            int lineNum = snapshot.GetLineNumberFromPosition(change.NewSpan.Start);

            ITextSnapshotLine line = snapshot.GetLineFromLineNumber(lineNum);

            int delimiters = m_leftComment.Count + m_rightComment.Count;
            if (change.NewText.Length > 0)
            {

                int pos = change.NewSpan.Start;

                //adding comments
                if (change.NewText[0].Equals('*'))
                {
                    if (pos < line.End - 1 && snapshot.GetText(Span.FromBounds(pos + 1, pos + 2)).Equals("/"))
                    {
                        m_rightComment.Add(lineNum);
                    }
                    else if (pos > line.Start && snapshot.GetText(Span.FromBounds(pos - 1, pos)).Equals("/"))
                    {
                        m_leftComment.Add(lineNum);
                    }
                }
                else if (change.NewText[0].Equals('/'))
                {
                    if (pos < line.End - 1 && snapshot.GetText(Span.FromBounds(pos + 1, pos + 2)).Equals("*"))
                    {
                        m_leftComment.Add(lineNum);
                    }
                    else if (pos > line.Start && snapshot.GetText(Span.FromBounds(pos - 1, pos)).Equals("*"))
                    {
                        m_rightComment.Add(lineNum);
                    }
                }
            }
            else
            {
                int pos = change.OldSpan.Start;

                //deleting delimiters
                if (change.OldText[0].Equals('/'))
                {
                    // The snapshot is the one after the removal, so the character that followed the
                    // removed one now stands at pos, inside the line while pos is before its end.
                    if (pos < line.End && snapshot.GetText(Span.FromBounds(pos, pos + 1)).Equals("*"))
                    {
                        m_leftComment.Remove(lineNum);
                    }
                    else if (pos > line.Start && snapshot.GetText(Span.FromBounds(pos - 1, pos)).Equals("*"))
                    {
                        m_rightComment.Remove(lineNum);
                    }
                }
                else if (change.OldText[0].Equals('*'))
                {
                    if (pos < line.End && snapshot.GetText(Span.FromBounds(pos, pos + 1)).Equals("/"))
                    {
                        m_rightComment.Remove(lineNum);
                    }
                    else if (pos > line.Start && snapshot.GetText(Span.FromBounds(pos - 1, pos)).Equals("/"))
                    {
                        m_leftComment.Remove(lineNum);
                    }
                }
            }
            // A delimiter added or removed changes the colouring from its line on.
            if (delimiters != m_leftComment.Count + m_rightComment.Count)
                ClassificationChanged?.Invoke(this, new ClassificationChangedEventArgs(new SnapshotSpan(snapshot, Span.FromBounds(line.Start, snapshot.Length))));
        }

        // A line is inside a block comment when no closer lies between the nearest opener at or
        // above it and the line itself. When only openers exist, every line below one counts as inside.
        private bool InsideComment(int lineNum)
        {
            if (m_leftComment.GetViewBetween(0, lineNum).Count == 0) return false;
            if (m_rightComment.Count == 0) return true;

            int closestLeft = m_leftComment.GetViewBetween(0, lineNum).Max;
            if (m_rightComment.GetViewBetween(closestLeft, lineNum).Count > 0)
                return false;
            else return true;
        }

        // Start of the line holding the nearest opener at or above lineNum.
        private SnapshotPoint FindLeftPoint(int lineNum)
        {
            int closestLeft = m_leftComment.GetViewBetween(0, lineNum).Max;
            ITextSnapshot snapshot = m_buffer.CurrentSnapshot;

            return new SnapshotPoint(snapshot, snapshot.GetLineFromLineNumber(closestLeft).Start);
        }

        // End of the line holding the nearest closer at or below lineNum.
        private SnapshotPoint FindRightPoint(int lineNum)
        {

            int closestRight = m_rightComment.GetViewBetween(lineNum, m_rightComment.Max).Min;
            ITextSnapshot snapshot = m_buffer.CurrentSnapshot;

            return new SnapshotPoint(snapshot, snapshot.GetLineFromLineNumber(closestRight).End);
        }

        public IList<ClassificationSpan> GetClassificationSpans(SnapshotSpan span)
        {
            List<ClassificationSpan> classifications = new List<ClassificationSpan>();
            ITextSnapshot snapshotChunks = span.Snapshot;

            //collect current text of line
            string current = span.GetText();

            if (InsideComment(snapshotChunks.GetLineNumberFromPosition(span.Start)))
            {
                classifications.Add(new ClassificationSpan(span, _classificationTypeRegistry.GetClassificationType("HDBSQL_comments")));
                return classifications;
            }

            int index;
            // A "--" anywhere in the span colours everything from it to the end of its line as a
            // comment and returns at once. No keyword, string or object colouring is applied to
            // that span.
            if (ContainsComment(current, out index))
            {
                SnapshotPoint commentStart = span.Start + index;
                ITextSnapshotLine commentLine = snapshotChunks.GetLineFromPosition(commentStart);
                Span commentSpan = new Span(commentStart, commentLine.End - commentStart);
                var snapshotSpan = new SnapshotSpan(snapshotChunks, commentSpan);
                classifications.Add(new ClassificationSpan(snapshotSpan, _classificationTypeRegistry.GetClassificationType("HDBSQL_comments")));
                return classifications;

            }

            //Handle keyborard cursor as highlighter
            if (span.Length == 1)
            {
                ITextSnapshotLine line = span.Snapshot.GetLineFromPosition(span.End);
                string lineText = line.GetText();
                int startPos = span.Start - line.Start;
                int start = startPos;
                while (start - 1 >= 0 && (lineText[start - 1] != ' ' && lineText[start - 1] != '('))
                {
                    start--;
                }
                int end = startPos;
                while (end + 1 < lineText.Length && (lineText[end + 1] != ' ' && lineText[end + 1] != ';' && lineText[end + 1] != '('))
                {
                    end++;
                }
                span = new SnapshotSpan(
                    new SnapshotPoint(snapshotChunks, line.Start + start),
                    new SnapshotPoint(snapshotChunks, line.Start + end + 1));

                string curText = span.GetText();
                // The first keyword category, in _keywordTypes order, whose list holds the word
                // decides the colour; later categories are not checked. This path returns before
                // the history update, so single words are never added to history.
                foreach (FieldInfo keywordType in HdbsqlKeywords._instance._keywordTypes)
                {
                    string strKeywordType = keywordType.Name;
                    // Get array values of keyword type: Reserved Keywords, Non-Reserved Keywords etc.
                    List<string> words = HdbsqlKeywords._instance.GetRawValue(keywordType);

                    foreach (string word in words)
                    {
                        if (curText.Equals(word, StringComparison.CurrentCultureIgnoreCase))
                        {
                            // Classification type names are built as "HDBSQL_" plus the field
                            // name, so every keyword field needs a type registered under that
                            // exact name.
                            classifications.Add(new ClassificationSpan(span, _classificationTypeRegistry.GetClassificationType("HDBSQL_" + strKeywordType)));
                            return classifications;
                        }

                    }

                }
                return classifications;
            }


            // Every category is applied to the whole span, so one word can receive several
            // overlapping classifications if it matches patterns in more than one category.
            foreach (FieldInfo keywordType in HdbsqlKeywords._instance._keywordTypes)
            {
                string strKeywordType = keywordType.Name;
                // Get array values of keyword type: Reserved Keywords, Non-Reserved Keywords and so on
                List<string> regexpatterns = HdbsqlKeywords._instance.GetRegExPattern(keywordType);

                Classify(classifications, current, span, regexpatterns, _classificationTypeRegistry.GetClassificationType("HDBSQL_" + strKeywordType));
            }
            ClassifyString(classifications, current, span, _classificationTypeRegistry.GetClassificationType("HDBSQL_string"));
            // The type passed here is not used; ClassifyHanaObjects always applies
            // "HDBSQL_Object".
            ClassifyHanaObjects(classifications, current, span, _classificationTypeRegistry.GetClassificationType("HDBSQL_string"));

            // Each multi-character block that reaches this point, whatever its content, is handed
            // to the completion history.
            HdbsqlEditorHistoryWordsProvider.Instance.AddBlockToList(span.GetText());
            return classifications;
        }

      

        // Reports the offset of the first "--" in the text, or -1 when there is none.
        internal bool ContainsComment(string text, out int index)
        {
            Match match = m_commentRegEx.Match(text);
            if (match.Success)
            {
                index = match.Index;
                return true;
            }
            else
            {
                index = -1;
                return false;
            }
        }
        // Marks each dotted pair of words, such as "SYS.TABLES", as a schema-qualified object
        // name.
        private void ClassifyHanaObjects(List<ClassificationSpan> spans, string text, SnapshotSpan span, IClassificationType classificationType)
        {
            MatchCollection matches = m_objectRegEx.Matches(text);
            foreach (Match match in matches)
            {
                spans.Add(new ClassificationSpan(
                    new SnapshotSpan(
                        span.Snapshot, new Span(span.Start + match.Index, match.Length)),
                        _classificationTypeRegistry.GetClassificationType("HDBSQL_Object")));
            }
        }

        // Each pattern is compiled on every call and matched case-insensitively. Match offsets are
        // relative to the span text, so they are shifted by span.Start.
        private void Classify(List<ClassificationSpan> classifications, string current, SnapshotSpan span, List<string> matchList, IClassificationType classificationType)
        {
            foreach (string keyword in matchList)
            {
                Regex regex = new Regex(keyword, RegexOptions.IgnoreCase);
                MatchCollection matches = regex.Matches(current);
                for (int i = 0; i < matches.Count; i++)
                {
                    Match match = matches[i];
                    Span matchSpan = new Span(span.Start.Position + match.Index, match.Length);
                    SnapshotSpan ss = new SnapshotSpan(span.Snapshot, matchSpan);
                    classifications.Add(new ClassificationSpan(ss, classificationType));
                }
            }
        }
      
    // Quotes are paired strictly in order of appearance, first with second and third with fourth,
    // regardless of whether they are single or double. With five quotes there are two coloured
    // spans, and the fifth quote is left uncoloured.
    private void ClassifyString(List<ClassificationSpan> classifications, string current, SnapshotSpan span, IClassificationType classificationType)
        {
            Regex regex = new Regex("['\"]", RegexOptions.IgnoreCase);
            MatchCollection matches = regex.Matches(current);

            for (int i = 0; i < matches.Count / 2; i++)
            {
                if (i + 1 < matches.Count)
                {
                    Match match = matches[2 * i];
                    Match match1 = matches[2 * i + 1];
                    // The length includes both quote characters. For example, quotes at offsets 4
                    // and 9 give a span of 6 characters.
                    Span matchSpan = new Span(span.Start.Position + match.Index, match1.Index - match.Index + 1);
                    SnapshotSpan ss = new SnapshotSpan(span.Snapshot, matchSpan);
                    classifications.Add(new ClassificationSpan(ss, classificationType));
                }
            }
        }
    }
}
