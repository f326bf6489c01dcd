/*
 * Holds one database object that is keyed and compared by its "schema.name" text; Type collects
 * every object type reported under that same schema and name.
 */
using System;
using System.Collections.Generic;

namespace hdbEditorToolbar
{
  class HanaObjectRepresentation : IComparable
  {
    public List<string> Type { get; set; }
    public string Schema { get; set; }
    public string Name { get; set; }

    internal HanaObjectRepresentation(string t, string s, string n)
    {
      Type = new List<string>();
      Type.Add(t);
      Schema = s;
      Name = n;
    }

    public override string ToString()
    {
      return Schema + '.' + Name;
    }

    int IComparable.CompareTo(object obj)
    {
      return ToString().CompareTo(obj.ToString());
    }

    /// <summary>
    /// Used when another row repeats this schema and name.
    /// </summary>
    public void AddNewType(string nt)
    {
      Type.Add(nt);
    }
  }
}
