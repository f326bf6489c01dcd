using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace HXEToolBox.EditorExtension.HdbsqlIntelliCompletion
{
	/// <summary>
	/// The words typed so far in HDBSQL text, collected from the blocks the classifier colours and
	/// offered again by completion. String literals are left out.
	/// </summary>
	public class HdbsqlEditorHistoryWordsProvider
	{
		public static HdbsqlEditorHistoryWordsProvider Instance { get; } = new HdbsqlEditorHistoryWordsProvider();

		private static readonly Regex s_stringRegex = new Regex("'[^']*'");
		private static readonly Regex s_wordRegex = new Regex(@"[A-Za-z_][\w$#]*");

		private readonly HashSet<string> m_words = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

		private HdbsqlEditorHistoryWordsProvider()
		{
		}

		public void AddBlockToList(string block)
		{
			lock (m_words)
			{
				foreach (Match word in s_wordRegex.Matches(s_stringRegex.Replace(block, " ")))
				{
					m_words.Add(word.Value);
				}
			}
		}

		public List<string> Words
		{
			get
			{
				lock (m_words)
				{
					return m_words.ToList();
				}
			}
		}
	}
}
