using System;

namespace hdbEditorToolbar
{
  /// <summary>
  /// String helpers used on statement text.
  /// </summary>
  public static class SapDataHanaExtension
  {
    /// <summary>
    /// Removes one trailing occurrence of suffix; the text is returned unchanged when it does not
    /// end with it.
    /// </summary>
    public static string TrimSuffix(this string text, string suffix, StringComparison comparisonType)
    {
      if (string.IsNullOrEmpty(suffix) || !text.EndsWith(suffix, comparisonType))
        return text;
      return text.Substring(0, text.Length - suffix.Length);
    }
  }
}
