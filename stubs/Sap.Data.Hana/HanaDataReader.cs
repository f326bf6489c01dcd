// Stand-in for the HANA client library (Sap.Data.Hana): the result sets of a statement. They are
// read from PostgreSQL at once, so that, as on HANA, several readers may stay open on one
// connection. Column names that PostgreSQL gives folded to lower case are given folded to upper
// case, as HANA does.
using System;
using System.Data;
using System.Collections;
using System.Collections.Generic;
using System.Data.Common;
using System.Globalization;
using Npgsql;

namespace Sap.Data.Hana
{
    public sealed class HanaDataReader : DbDataReader
    {
        private sealed class Result
        {
            public string[] Names, TypeNames;
            public Type[] Types;
            public readonly List<object[]> Rows = new List<object[]>();
        }

        private readonly List<Result> _results = new List<Result>();
        private readonly int _recordsAffected;
        private int _result, _row = -1;
        private bool _closed;

        internal HanaDataReader(NpgsqlDataReader inner)
        {
            using (inner)
            {
                do
                {
                    var result = new Result { Names = new string[inner.FieldCount], TypeNames = new string[inner.FieldCount], Types = new Type[inner.FieldCount] };
                    for (int i = 0; i < inner.FieldCount; i++)
                    {
                        string name = inner.GetName(i);
                        result.Names[i] = HanaException.Fold(name);
                        result.TypeNames[i] = inner.GetDataTypeName(i).ToUpperInvariant();
                        result.Types[i] = inner.GetFieldType(i);
                    }
                    while (inner.Read())
                    {
                        var values = new object[inner.FieldCount];
                        inner.GetValues(values);
                        result.Rows.Add(values);
                    }
                    _results.Add(result);
                } while (inner.NextResult());
                _recordsAffected = inner.RecordsAffected;
            }
        }

        private Result Current => _results[_result];
        private object[] Row => _row >= 0 && _row < Current.Rows.Count ? Current.Rows[_row] : throw new InvalidOperationException("No row is available.");

        public override object this[int ordinal] => GetValue(ordinal);
        public override object this[string name] => GetValue(GetOrdinal(name));
        public override int Depth => 0;
        public override int FieldCount => Current.Names.Length;
        public override bool HasRows => Current.Rows.Count > 0;
        public override bool IsClosed => _closed;
        public override int RecordsAffected => _recordsAffected;

        public override bool Read() => !_closed && ++_row < Current.Rows.Count;

        public override bool NextResult()
        {
            if (_closed || _result + 1 >= _results.Count)
                return false;
            _result++;
            _row = -1;
            return true;
        }

        public override void Close() => _closed = true;

        public override string GetName(int ordinal) => Current.Names[ordinal];
        public override string GetDataTypeName(int ordinal) => Current.TypeNames[ordinal];
        public override Type GetFieldType(int ordinal) => Current.Types[ordinal];

        /// <summary>The columns of the current result: name, ordinal and type (what DataTable.Load reads).</summary>
        public override DataTable GetSchemaTable()
        {
            // Only the name, ordinal and .NET type of each column are filled in. ColumnSize stays
            // -1, and every flag keeps its default: AllowDBNull is true and the rest are false.
            // The real client fills these from the column's metadata, with its actual size,
            // nullability and key information.
            var schema = new DataTable("SchemaTable");
            schema.Columns.Add("ColumnName", typeof(string));
            schema.Columns.Add("ColumnOrdinal", typeof(int));
            schema.Columns.Add("DataType", typeof(Type));
            schema.Columns.Add("ColumnSize", typeof(int)).DefaultValue = -1;
            foreach (string flag in new[] { "AllowDBNull", "IsKey", "IsUnique", "IsLong", "IsReadOnly", "IsAutoIncrement", "IsRowVersion", "IsExpression", "IsHidden" })
                schema.Columns.Add(flag, typeof(bool)).DefaultValue = flag == "AllowDBNull";
            for (int i = 0; i < FieldCount; i++)
                schema.Rows.Add(Current.Names[i], i, Current.Types[i]);
            return schema;
        }

        public override int GetOrdinal(string name)
        {
            int index = Array.FindIndex(Current.Names, n => string.Equals(n, name, StringComparison.OrdinalIgnoreCase));
            return index >= 0 ? index : throw new IndexOutOfRangeException(name);
        }

        public override object GetValue(int ordinal) => Row[ordinal];
        public override bool IsDBNull(int ordinal) => Row[ordinal] is DBNull;

        public override int GetValues(object[] values)
        {
            int count = Math.Min(values.Length, FieldCount);
            Array.Copy(Row, values, count);
            return count;
        }

        /// <summary>Any column, whatever its type, as text.</summary>
        public override string GetString(int ordinal) => Convert.ToString(Row[ordinal], CultureInfo.InvariantCulture);

        public override long GetBytes(int ordinal, long dataOffset, byte[] buffer, int bufferOffset, int length)
        {
            var bytes = (byte[])Row[ordinal];
            if (buffer == null)
                return bytes.Length;
            int count = (int)Math.Max(0, Math.Min(length, bytes.Length - dataOffset));
            Array.Copy(bytes, dataOffset, buffer, bufferOffset, count);
            return count;
        }

        public override long GetChars(int ordinal, long dataOffset, char[] buffer, int bufferOffset, int length)
        {
            var chars = GetString(ordinal).ToCharArray();
            if (buffer == null)
                return chars.Length;
            int count = (int)Math.Max(0, Math.Min(length, chars.Length - dataOffset));
            Array.Copy(chars, dataOffset, buffer, bufferOffset, count);
            return count;
        }

        public override bool GetBoolean(int ordinal) => Convert.ToBoolean(Row[ordinal]);
        public override byte GetByte(int ordinal) => Convert.ToByte(Row[ordinal]);
        public override char GetChar(int ordinal) => Convert.ToChar(Row[ordinal]);
        public override DateTime GetDateTime(int ordinal) => Convert.ToDateTime(Row[ordinal]);
        public override decimal GetDecimal(int ordinal) => Convert.ToDecimal(Row[ordinal]);
        public override double GetDouble(int ordinal) => Convert.ToDouble(Row[ordinal]);
        public override float GetFloat(int ordinal) => Convert.ToSingle(Row[ordinal]);
        public override Guid GetGuid(int ordinal) => (Guid)Row[ordinal];
        public override short GetInt16(int ordinal) => Convert.ToInt16(Row[ordinal]);
        public override int GetInt32(int ordinal) => Convert.ToInt32(Row[ordinal]);
        public override long GetInt64(int ordinal) => Convert.ToInt64(Row[ordinal]);
        public override IEnumerator GetEnumerator() => new DbEnumerator(this);
    }
}
