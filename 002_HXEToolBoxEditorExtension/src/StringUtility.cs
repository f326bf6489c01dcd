using System;
using System.Collections.Generic;
using System.Linq;

namespace HXEToolBox.EditorExtension
{
	/// <summary>
	/// Ranks candidate strings by how few single-character edits turn the text into them,
	/// ignoring case.
	/// </summary>
	internal static class StringUtility
	{
		/// <summary>
		/// The at most max candidates nearest to text, nearest first; candidates equally near keep
		/// their order. Null when there are no candidates to rank.
		/// </summary>
		internal static List<string> FindSimilarStringTo(string text, List<string> candidates, int max)
		{
			if (candidates == null)
				return null;
			return candidates.Select((candidate, index) => new { candidate, index, distance = EditDistance(text.ToUpperInvariant(), candidate.ToUpperInvariant()) })
				.OrderBy(c => c.distance).ThenBy(c => c.index).Take(max).Select(c => c.candidate).ToList();
		}

		private static int EditDistance(string a, string b)
		{
			var previous = Enumerable.Range(0, b.Length + 1).ToArray();
			for (int i = 1; i <= a.Length; i++)
			{
				var current = new int[b.Length + 1];
				current[0] = i;
				for (int j = 1; j <= b.Length; j++)
				{
					current[j] = Math.Min(Math.Min(current[j - 1], previous[j]) + 1, previous[j - 1] + (a[i - 1] == b[j - 1] ? 0 : 1));
				}
				previous = current;
			}
			return previous[b.Length];
		}
	}
}
