/*
 * Scores how alike two names are by their shared distinct characters, so that candidates can be
 * sorted with the most similar first.
 */
using System;
using System.Linq;

namespace hdbEditorToolbar
{
  class HanaObjectPoint : IComparable
  {
    internal double score;
    internal string name;
    internal string fullname;

    public HanaObjectPoint(string n, string other, string fname = "")
    {
      name = n;
      score = Distance(name, other);
      fullname = fname;
      if (fullname.Length == 0)
        fullname = name;
    }

    /// <summary>
    /// Sorting compares scores, so the lowest score comes first.
    /// </summary>
    public int CompareTo(object obj)
    {
      if (obj.GetType().Equals(this.GetType()))
        return score.CompareTo(((HanaObjectPoint)obj).score);
      return score.CompareTo(obj);
    }

    private double Distance(string name, string other)
    {
      var a = name.ToList().Distinct();
      var b = other.ToList().Distinct();
      int similarity = 0;
      foreach (char c in a)
        if (b.Contains(c))
          similarity++;
      // Lower means closer. For "ABC" against "AB", two shared characters give 1 - 4/(9+4), about
      // 0.69.
      return 1 - ((double)similarity * 2) / ((double)name.Length * name.Length + other.Length * other.Length);
    }
  }
}
