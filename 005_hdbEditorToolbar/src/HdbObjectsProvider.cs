/*
 * Keeps an in-memory catalogue of the tables, views, synonyms, procedures and functions visible on
 * the current connection and answers lookups on it. The singleton's constructor starts a
 * background thread that reloads the catalogue every minute. Each pass builds a fresh dictionary
 * keyed by "SCHEMA.NAME" and swaps it in under a lock. Enumeration hands out a copied list, and
 * FindSimilarTo ranks entries by name similarity with a preference for the current schema.
 * GetRowNames and GetDefinition resolve unqualified names through the current schema before they
 * query column names or definition text.
 */
namespace hdbEditorToolbar
{
  using HXEToolBox.Utils;
  using Sap.Data.Hana;
  using System;
  using System.Collections;
  using System.Collections.Generic;
  using System.Linq;
  using System.Threading;

  public class HdbObjectsProvider : IEnumerable
  {
    private static HdbObjectsProvider _instance;
    public static HdbObjectsProvider GetInstance()
    {
      if (_instance == null)
        _instance = new HdbObjectsProvider();

      return _instance;
    }

    private Dictionary<string, HanaObjectRepresentation> objects = new Dictionary<string, HanaObjectRepresentation>();

    private HdbObjectsProvider()
    {
      var thread = new Thread(new ThreadStart(CollectObjects));
      // The refresh never ends; as a background thread it does not keep the process alive.
      thread.IsBackground = true;
      thread.Start();
    }
    private void CollectObjects()
    {
      while (true)
      {
        var data = HdbsqlExecutor.ExecuteRead(HdbToolbarCommandsProvider.GlobalProvider().CurrentConnection,
                  "SELECT DISTINCT OBJECT_TYPE, SCHEMA_NAME, OBJECT_NAME FROM OBJECTS " +
                  "WHERE OBJECT_TYPE = 'TABLE' " +
                  "OR OBJECT_TYPE = 'VIEW' " +
                  "OR OBJECT_TYPE = 'SYNONYM' " +
                  "OR OBJECT_TYPE = 'PROCEDURE'" +
                  "OR OBJECT_TYPE = 'FUNCTION';", true);
        // When the read returns nothing, the previous catalogue is kept until the next pass.
        if (data != null)
        {
          var objList = DataTableHelper.ReadFromReaderToStringMatrix(data) as List<string[]>;
          var newObjList = new Dictionary<string, HanaObjectRepresentation>();
          foreach (var obj in objList)
          {
            HanaObjectRepresentation ho = new HanaObjectRepresentation(obj[0], obj[1], obj[2]);
            var key = obj[1] + "." + obj[2];
            // DISTINCT still allows one name to come back with several types, so those rows merge
            // into a single entry.
            if (newObjList.ContainsKey(key))
              newObjList[key].AddNewType(obj[0]);
            else
              newObjList.Add(key, ho);
          }
          lock (objects)
          {
            objects = newObjList;
          }
        }
        Thread.Sleep(60000);
      }
    }


    public IEnumerator GetEnumerator()
    {
      lock (objects)
      {
        // Copying the values under the lock lets callers iterate while the thread replaces the
        // dictionary.
        return objects.Values.Select(e => e).ToList().GetEnumerator();
      }
    }

    public List<string> FindSimilarTo(string objectName, int max = 5)
    {
      objectName = objectName.ToUpper();
      List<HanaObjectPoint> compArr = new List<HanaObjectPoint>();
      // A dotted input is matched against full names. A bare input is matched against object names
      // only, and the full name is kept for the result.
      if (objectName.Contains("."))
      {
        foreach (object obj in this)
          compArr.Add(new HanaObjectPoint(obj.ToString(), objectName, ""));
      }
      else
      {
        foreach (HanaObjectRepresentation obj in this)
          compArr.Add(new HanaObjectPoint(obj.Name, objectName, obj.ToString()));
      }
      compArr.Sort();
      if (compArr.Count < max)
        max = compArr.Count;

      var schema = HdbsqlHelper.GetInstance().CurrentSchema();
      List<string> res = new List<string>();
      foreach (HanaObjectPoint p in compArr)
      {
        if (p.fullname.StartsWith(schema + "."))
          res.Add(p.fullname);
        // The first pass takes current-schema matches until there are more than half of max; with
        // max 5 it stops at three, and the second pass fills the rest from other schemas.
        if (res.Count > max / 2)
          break;
      }
      foreach (HanaObjectPoint p in compArr)
      {
        if (res.Count < max && !p.fullname.StartsWith(schema + "."))
          res.Add(p.fullname);
        if (res.Count >= max)
          break;
      }
      return res;
    }

    public List<string> GetRowNames(string name)
    {
      if (objects.ContainsKey(name.ToUpper()))
      {
        var schema_objname = name.Split('.');
        return HdbsqlHelper.GetInstance().GetRowNamesOfObject(schema_objname[0], schema_objname[1]);
      }
      if (name.Contains("."))
        return null;
      // An unqualified name tries the current schema first, then PUBLIC. The qualified retry
      // returns null when the name is absent, so the recursion stops there.
      var rowNames = GetRowNames(HdbsqlHelper.GetInstance().CurrentSchema() + '.' + name);
      if (rowNames == null)
        rowNames = GetRowNames("PUBLIC." + name);
      return rowNames;
    }

    public string GetDefinition(string name)
    {
      if (objects.ContainsKey(name))
      {
        var schema_objname = name.Split('.');
        return HdbsqlHelper.GetInstance().GetDefinitionOfObject(schema_objname[0], schema_objname[1]);
      }
      if (name.Contains("."))
        return "";
      return GetDefinition(HdbsqlHelper.GetInstance().CurrentSchema() + '.' + name);
    }

    public IEnumerable<string> AllObjects()
    {
      return objects.Keys.Distinct();
    }
  }
}
