// Stand-in for the HANA client library (Sap.Data.Hana): statement parameters and their types.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using Npgsql;
using NpgsqlTypes;

namespace Sap.Data.Hana
{
    /// <summary>
    /// Only two of the real client's HanaDbType values exist here. The real enum also has members
    /// for numeric, date/time, Unicode and other HANA types.
    /// </summary>
    public enum HanaDbType
    {
        VarChar,
        Blob,
    }

    public sealed class HanaParameter : DbParameter
    {
        private HanaDbType? _hanaDbType;

        /// <summary>
        /// DbType, Direction and Size are stored but never read: ToNpgsql ignores them, so output
        /// parameters and DbType-driven typing do nothing here. The real client honours these
        /// settings.
        /// </summary>
        public override DbType DbType { get; set; } = DbType.String;
        public override ParameterDirection Direction { get; set; } = ParameterDirection.Input;
        public override bool IsNullable { get; set; }
        public override string ParameterName { get; set; } = "";
        public override int Size { get; set; }
        public override string SourceColumn { get; set; } = "";
        public override bool SourceColumnNullMapping { get; set; }
        public override object Value { get; set; }

        public HanaDbType HanaDbType
        {
            get => _hanaDbType ?? HanaDbType.VarChar;
            set => _hanaDbType = value;
        }

        public override void ResetDbType() => _hanaDbType = null;

        internal NpgsqlParameter ToNpgsql(string name)
        {
            var parameter = new NpgsqlParameter(name, Value ?? DBNull.Value);
            if (_hanaDbType == HanaDbType.Blob)
                parameter.NpgsqlDbType = NpgsqlDbType.Bytea;
            else if (_hanaDbType == HanaDbType.VarChar || Value is string)
                parameter.NpgsqlDbType = NpgsqlDbType.Varchar;
            return parameter;
        }
    }

    public sealed class HanaParameterCollection : DbParameterCollection
    {
        private readonly List<HanaParameter> _items = new List<HanaParameter>();

        public override int Count => _items.Count;
        public override object SyncRoot => _items;
        public new HanaParameter this[int index] => _items[index];

        public HanaParameter Add(HanaParameter value)
        {
            _items.Add(value);
            return value;
        }

        public override int Add(object value)
        {
            _items.Add((HanaParameter)value);
            return _items.Count - 1;
        }

        public override void AddRange(Array values)
        {
            foreach (var value in values)
                Add(value);
        }

        public override void Clear() => _items.Clear();
        public override bool Contains(object value) => _items.Contains(value as HanaParameter);
        public override bool Contains(string value) => IndexOf(value) >= 0;
        public override void CopyTo(Array array, int index) => ((ICollection)_items).CopyTo(array, index);
        public override IEnumerator GetEnumerator() => _items.GetEnumerator();
        public override int IndexOf(object value) => _items.IndexOf(value as HanaParameter);
        public override int IndexOf(string parameterName) => _items.FindIndex(p => p.ParameterName == parameterName);
        public override void Insert(int index, object value) => _items.Insert(index, (HanaParameter)value);
        public override void Remove(object value) => _items.Remove(value as HanaParameter);
        public override void RemoveAt(int index) => _items.RemoveAt(index);
        public override void RemoveAt(string parameterName) => _items.RemoveAt(IndexOf(parameterName));
        protected override DbParameter GetParameter(int index) => _items[index];
        protected override DbParameter GetParameter(string parameterName) => _items[IndexOf(parameterName)];
        protected override void SetParameter(int index, DbParameter value) => _items[index] = (HanaParameter)value;
        protected override void SetParameter(string parameterName, DbParameter value) => _items[IndexOf(parameterName)] = (HanaParameter)value;
    }
}
