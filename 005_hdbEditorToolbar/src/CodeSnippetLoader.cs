using HXEToolBox.Utils;
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

namespace hdbEditorToolbar
{
    /// <summary>
    /// This class loads all the Code Snippets for the different languages.
    /// It copies the files into their respective locations which is ('%USERPROFILE%\Documents\Visual Studio 2017\Code Snippets\[Language]')
    /// </summary>
    class CodeSnippetLoader
    {
        #region SINGLETON INSTANCE
        private static CodeSnippetLoader _instance;
        #endregion

        public string BaseFolderPath
        {
            get
            {
                // CodeBase is a file URI, so it goes through UriBuilder and unescaping to turn
                // "%20" back into spaces before the directory is taken.
                UriBuilder uri = new UriBuilder(Assembly.GetExecutingAssembly().CodeBase);
                return Path.GetDirectoryName(Uri.UnescapeDataString(uri.Path));
            }
        }

        /// <summary>
        /// This is the private constructor for the Class. It copies all the snippets from the subFolders with name Language
        /// </summary>
        private CodeSnippetLoader()
        {
            // Only a missing folder is caught; any other IO failure while copying propagates to
            // the caller of GetInstance.
            try
            {
                foreach (string language in LanguageService.GetValues())
                {
                    string destinationFolderPath = GetTargetedCodeSnippetsFolder(language);
                    string sourceFolderPath = Path.Combine(BaseFolderPath, language);

                    CopyFiles(sourceFolderPath, destinationFolderPath);
                }
            }
            catch (DirectoryNotFoundException)
            {
                // The first missing language folder aborts the loop, so languages after it are not
                // copied either.
                MessageBox.Show("Extension not installed properly");
            }
        }
        /// <summary>
        /// Method to initialize the instance if the instance is null.
        /// </summary>
        /// <returns>the instance of CodeSnippetLoader</returns>
        public static CodeSnippetLoader GetInstance()
        {
            // Not synchronized: two threads arriving here together could each construct an
            // instance and copy the snippets twice.
            if (_instance == null)
            {
                _instance = new CodeSnippetLoader();
            }
            return _instance;
        }

        /// <summary>
        /// This method finds the path to the Code snippets folder on the current user Documdents folder.
        /// This folder is specific for Visual studio 2017.
        /// folder structure: %USERPROFILE%\Documents\Visual Studio 2017\Code Snippets\[Language]\My Code Snippets)
        /// </summary>
        /// <returns name="path">The respective path for the Lang</returns>
        private string GetTargetedCodeSnippetsFolder(string lang)
        {
            //Path to code Snippets Folder
            string path = Path.Combine(Environment.ExpandEnvironmentVariables($@"%USERPROFILE%\Documents\"),
                                        VSVersionSupported.VS2017);
            path = Path.Combine(path, "Code Snippets");
            // JavaScript snippets go under their own language folder in "My Code Snippets"; every
            // other language, including CSharp and Python, is nested under the HDBSQL folder.
            if (lang == LanguageService.JAVASCRIPT.ToString())
            {
                path = Path.Combine(path, LanguageService.JAVASCRIPT.ToString());
                return Path.Combine(path, "My Code Snippets");
            }
            else
            {
                path = Path.Combine(path, LanguageService.HDBSQL.ToString());
                // An empty language name yields the HDBSQL folder itself.
                return lang == "" ? path : Path.Combine(path, lang);
            }
        }
        private string GetbaseFolderPath()
        {
            UriBuilder uri = new UriBuilder(Assembly.GetExecutingAssembly().CodeBase);
            return Path.GetDirectoryName(Uri.UnescapeDataString(uri.Path));
        }


        private bool CopyFiles(string srcPath,  string destPath)
        {
            // Non-short-circuit "&" runs both path checks even when the first fails; when either
            // fails nothing is copied and false is returned, which callers here ignore.
            if (FortifyCheck.assertPathName(srcPath) & FortifyCheck.assertPathName(destPath))
            {
                Directory.CreateDirectory(destPath);
                // Directories are created first so that every file copy below finds its target
                // folder already present.
                foreach (string dirPath in Directory.GetDirectories(srcPath, "*", SearchOption.AllDirectories))
                {
                    //Create all the directories
                    Directory.CreateDirectory(dirPath.Replace(srcPath, destPath));
                }

                foreach (string newPath in Directory.GetFiles(srcPath, "*", SearchOption.AllDirectories))
                {
                    // Overwrite is true, so existing user files with the same name are replaced on
                    // every load.
                    System.IO.File.Copy(newPath, newPath.Replace(srcPath, destPath), true);
                }
                return true;
            }
            else
            {
                return false;
            }

        }

        public sealed class LanguageService
        {
            public static readonly LanguageService CSHARP = new LanguageService("CSharp");
            public static readonly LanguageService JAVASCRIPT = new LanguageService("JavaScript");
            public static readonly LanguageService PYTHON = new LanguageService("Python");
            public static readonly LanguageService HDBSQL = new LanguageService("HDBSQL");

            private readonly string name;
            /// <summary>
            /// Static fields initialize in textual order, so the four instances above exist before
            /// this array reads their names.
            /// </summary>
            static string[] values = new string[] {   CSHARP.ToString(),
                                                        JAVASCRIPT.ToString(),
                                                        PYTHON.ToString(),
                                                        HDBSQL.ToString() };

            private LanguageService(string name)
            {
                this.name = name;
            }

            public override string ToString()
            {
                return name;
            }
            public static string[] GetValues()
            {
                return values;
            }
        }
    }
}
