using System.ComponentModel.Composition;
using Microsoft.VisualStudio.Text;
using Microsoft.VisualStudio.Text.Classification;
using Microsoft.VisualStudio.Text.Editor;
using Microsoft.VisualStudio.Utilities;

using EnvDTE;
using Microsoft.VisualStudio;
using Microsoft.VisualStudio.Shell;
using Microsoft.VisualStudio.Shell.Interop;
using Microsoft.VisualStudio.Language.Intellisense;


namespace HXEToolBox.EditorExtension
{
    /// <summary>
    /// Holds the language service identifiers the editor extension compares against; the strings
    /// are GUID text without braces, so they must be parsed or matched in that form, and changing
    /// one breaks every lookup that uses it.
    /// </summary>
    static class SnippetUtilities
    {
        // Language service guid for hdbsql
        internal const string HdbsqlLanguageServiceGuidStr =
                            "55CCA07F-9E87-4305-BD64-C5035D0B3441";

        // Language service guid for Visual Studio C#
        internal const string CSharpLanguageServiceGuidStr =
                            "694DD9B6-B865-4C5B-AD85-86356E9C88DC";

        // Language service guid for Visual Studio Python
        internal const string PythonLanguageServiceGuidStr =
                            "bf96a6ce-574f-3259-98be-503a3ad636dd";

        // Language service guid for Visual Studio Jscript
        internal const string JScriptLanguageServiceGuidStr =
            "59E2F421-410A-4fc9-9803-1F4E79216BE8";
    }
}
