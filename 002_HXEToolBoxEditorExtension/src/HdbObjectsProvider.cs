/*
 * Keeps an in-memory catalogue of the HANA tables, views and synonyms visible through the
 * toolbar's current connection, and answers name lookups and fuzzy suggestions from it. The single
 * instance starts a background thread that re-queries the catalogue every minute and swaps in a
 * fresh dictionary keyed "SCHEMA.NAME". Lookups, enumeration and suggestion ranking read whichever
 * snapshot is current. Row names and definitions are fetched on demand through the SQL helper once
 * a name is found in that snapshot.
 */
using Sap.Data.Hana;
using hdbEditorToolbar;

using System;
using System.Collections;
using System.Linq;
using System.Collections.Generic;
using System.Threading;
using System.Data;

namespace HXEToolBox.EditorExtension
{
	public class HdbObjectsProvider : IEnumerable
	{
		private static HdbObjectsProvider _instance = null;
		public static HdbObjectsProvider GetInstance()
		{
			if (_instance == null)
			{
				_instance = new HdbObjectsProvider();
			}

			return _instance;
		}

		/// <summary>
		/// Replaced as a whole on each refresh and never edited in place, so a reader holding the
		/// old reference still sees a complete snapshot.
		/// </summary>
		private Dictionary<string, HanaObjectRepresentation> objects = new Dictionary<string, HanaObjectRepresentation>();
			
		private HdbObjectsProvider()
		{
			// The refresh loop never exits; as a background thread it ends with the process and
			// does not keep it alive.
			Thread t = new Thread(new ThreadStart(CollectObjects));
			t.IsBackground = true;
			t.Start();
		}

		private void CollectObjects()
		{
			while (true)
			{
				HanaDataReader reader = HdbsqlExecutor.ExecuteRead(HdbToolbarCommandsProvider.GlobalProvider().CurrentConnection, 
					"SELECT OBJECT_TYPE, SCHEMA_NAME, OBJECT_NAME FROM OBJECTS WHERE OBJECT_TYPE = 'TABLE' OR OBJECT_TYPE = 'VIEW' OR OBJECT_TYPE = 'SYNONYM';", true);

				// With no reader, the previous snapshot stays and the loop just waits for the next
				// round.
				if (reader != null)
				{
					List<string[]> rows = DataTableHelper.ReadFromReaderToStringMatrix(reader) as List<string[]>;

					Dictionary<string, HanaObjectRepresentation> newObjects = new Dictionary<string, HanaObjectRepresentation>();

					foreach (var s in rows)
					{
						HanaObjectRepresentation rep = new HanaObjectRepresentation(s[0], s[1], s[2]);
						// The key has the same "SCHEMA.NAME" form that the representation's
						// ToString produces.
						newObjects.Add(s[1] + "." + s[2], rep);
					}

					lock (objects)
					{
						objects = newObjects;
					}
				}

				Thread.Sleep(60000);
			}
		}

		/// <summary>
		/// An unqualified name is taken to belong to the current schema, and the stored object type
		/// must equal type exactly, for example "TABLE".
		/// </summary>
		internal bool HasObject(string name, string type)
		{
			if (!name.Contains("."))
			{
				name = HdbsqlHelper.GetInstance().CurrentSchema() + "." + name;
			}
			name = name.ToUpper();

			// One read of the field, so a refresh swapped in meanwhile cannot lose the entry.
			if (objects.TryGetValue(name, out HanaObjectRepresentation rep))
			{
				if (rep.Type.Equals(type))
				{
					return true;
				}
				else
				{
					return false;
				}
			}
			return false;
		}


		public IEnumerator GetEnumerator()
		{
			lock (objects)
			{
				// The values are copied into a list under the lock, so callers enumerate a fixed
				// set even if a refresh lands mid-loop.
				return objects.Values.Select(e => e).ToList().GetEnumerator();
			}
		}

		/// <summary>
		/// If the input has a dot, candidates are scored on their full "SCHEMA.NAME"; without one,
		/// they are scored on the bare object name, but the full name is still what is returned.
		/// Lower scores sort first.
		/// </summary>
		public List<string> FindSimilarTo(string objectName, int max = 5)
		{
			objectName = objectName.ToUpper();
			List<HanaObjectPoint> similar = new List<HanaObjectPoint>();

			if (objectName.Contains("."))
			{
				foreach (var obj in this)
				{
					similar.Add(new HanaObjectPoint(obj.ToString(), objectName));
				}
			}
			else
			{				
				foreach (HanaObjectRepresentation obj in this)
				{
					similar.Add(new HanaObjectPoint(obj.Name, objectName, obj.ToString()));
				}
			}

			similar.Sort();

			if (similar.Count < max)
			{
				max = similar.Count;
			}

			var currSchema = HdbsqlHelper.GetInstance().CurrentSchema();
			var result = new List<string>();

			// Current-schema matches are taken first until the count exceeds max / 2, for example
			// three of five when max is 5. The list is then filled up to max with the best matches
			// from other schemas.
			foreach (var p in similar)
			{
				if (p.fullname.StartsWith(currSchema + "."))
				{
					result.Add(p.fullname);
				}

				if (result.Count > max / 2)
				{
					break;
				}
			}

			foreach (var p in similar)
			{
				if (!p.fullname.StartsWith(currSchema + "."))
				{
					result.Add(p.fullname);
				}

				if (result.Count == max)
				{
					break;
				}
			}

			return result;
		}

		/// <summary>
		/// An unqualified name is tried in the current schema and then in PUBLIC; null means
		/// neither holds it.
		/// </summary>
		public List<string> GetRowNames(string name)
		{
			if (objects.ContainsKey(name.ToUpper()))
			{
				var objNameParts = name.Split('.');

				return HdbsqlHelper.GetInstance().GetRowNamesOfObject(objNameParts[0], objNameParts[1]);
			}
			else if(!name.Contains("."))
			{
				var tmp = GetRowNames(HdbsqlHelper.GetInstance().CurrentSchema() + "." + name);
				if (tmp == null)
				{
					tmp = GetRowNames("PUBLIC." + name);
				}

				return tmp;
			}

			return null;
		}

		public string GetDefinition(string name)
		{
			if (objects.ContainsKey(name))
			{
				var objNameParts = name.Split('.');

				return HdbsqlHelper.GetInstance().GetDefinitionOfObject(objNameParts[0], objNameParts[1]);
			}
			else if (!name.Contains("."))
			{
				return GetDefinition(HdbsqlHelper.GetInstance().CurrentSchema() + "." + name);
			}

			// An empty string, not null, signals an unknown name here.
			return "";
		}
		public IEnumerable<string> AllObjects()
		{
			return objects.Keys.Distinct();
		}
	}

	internal class HanaObjectPoint : IComparable
	{
		private double score;
		internal string name;
		internal string fullname;

		public HanaObjectPoint(string n, string other, string fname = "")
		{
			name = n;
			score = Distance(name, other);
			fullname = fname;			
			if (fullname.Length == 0)
			{
				fullname = name;
			}
		}

		/// <summary>
		/// Counts the distinct characters both strings share and scales by the squared lengths;
		/// "AB" against "ABC" shares 2, giving 1 - 4/13 ≈ 0.69. Smaller means closer.
		/// </summary>
		private double Distance(string name, string other)
		{
			var chars = name.ToList().Distinct();
			var othchars = other.ToList().Distinct();
			int diff = 0;
			foreach (var c in chars)
			{
				if (othchars.Contains(c))
				{
					diff++;
				}
			}

			return 1 - ((diff*2.0)/(name.Length * name.Length + other.Length * other.Length));
		}

		public int CompareTo(object obj)
		{
			if (obj is HanaObjectPoint)
			{
				return this.score.CompareTo(((HanaObjectPoint)obj).score);
			}
			return 0;
		}
	}

	internal class HanaObjectRepresentation : IComparable
	{
		public string Type { get; set; }
		public string Schema { get; set; }
		public string Name { get; set; }
		public string Definition { get; set; }

		internal HanaObjectRepresentation(string t, string s, string n)
		{
			Type = t;
			Schema = s;
			Name = n;
		}

		public override string ToString()
		{
			return Schema + "." + Name;
		}

		/// <summary>
		/// Orders by the "SCHEMA.NAME" text of both objects.
		/// </summary>
		int IComparable.CompareTo(object obj)
		{
			return this.ToString().CompareTo(obj.ToString());
		}
	}
}
