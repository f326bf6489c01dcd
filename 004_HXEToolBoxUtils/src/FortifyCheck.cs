using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Newtonsoft.Json.Linq;

namespace HXEToolBox.Utils
{
    public static class FortifyCheck
    {

        public static String checkLine(String line)
        {
            // A line of exactly 1024 characters is accepted, and a null line throws before any
            // length test.
            if (line.Length > 1024)
            {
                throw new Exception("String too long!");
            }
            return line;
        }

        public static bool checkPathName(String pathName)
        {
            return assertPathName(pathName) && checkControlCharacter(pathName);
        }

        /// <summary>
        /// A value that holds a listed word as a whole word, ignoring case, is rejected; a longer
        /// word that only contains one, such as "selection", passes. An empty argument list returns
        /// true, but any null argument returns false.
        /// </summary>
        public static bool checkSQLParams(params string[] args)
        {
            foreach (string arg in args)
            {
                if (arg == null)
                    return false;

                string lowerValue = arg.ToLower();
                foreach (string guard in SQLMetaCharacters)
                {
                    if (Regex.IsMatch(lowerValue, @"\b" + guard + @"\b"))
                        return false;
                }
            }
            return true;
        }

        /// <summary>
        /// The traversal entries match both directory separators, whatever the platform.
        /// </summary>
        static string[] MetaCharacters =
        {
        /*
         * Directory Traversal attacks.
         */
        "../", "..\\",
        "boot.ini",
        "desktop.ini",
        /*
         * Cross-site Scripting attacks.
         */
        "http:", "https:", "ftp:"
    };

        public static bool assertPathName(String pathName)
        {
            /*
             * Not a pathname.
             */
            if (pathName == null)
                return false;

            String lowerValue = pathName.ToLower();
            // Matching is by substring, so a guard anywhere in the path rejects it, such as
            // "http:" inside a longer name.
            foreach (string guard in MetaCharacters)
            {
                if (lowerValue.Contains(guard))
                    return false;
            }
            return true;
        }

        public static bool checkControlCharacter(String inString)
        {
            if (inString == null) return false;
            for (int i = 0; i < inString.Length; i++)
            {
                if (Char.IsControl(inString[i])) return false;
            }
            return true;
        }


        /// <summary>
        /// A null input throws when trimmed.
        /// </summary>
        public static bool ValidateJsonString(String inputString)
        {
            inputString = inputString.Trim();

            bool res = false;

            // Only an object or array can pass, because bare values like "1" or "true" are
            // rejected here before parsing.
            if ((inputString.StartsWith("{") && inputString.EndsWith("}")) || //For object
                (inputString.StartsWith("[") && inputString.EndsWith("]"))) //For array
            {
                try
                {
                    JToken.Parse(inputString);
                    res = true;
                }
                catch (Newtonsoft.Json.JsonReaderException jex)
                {
                    //Exception in parsing json
                    Console.WriteLine(jex.Message);
                    res = false;
                }
                catch (Exception ex) //some other exception
                {
                    Console.WriteLine(ex.ToString());
                    res = false;
                }
            }
            else
            {
                return false;
            }

            return res;
        }

        static string[] SQLMetaCharacters = {
        "insert",
        "update",
        "delete",
        "select"
    };

    }
}
