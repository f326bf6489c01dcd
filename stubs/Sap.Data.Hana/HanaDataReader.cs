// Stand-in for the HANA client library (Sap.Data.Hana): a result set read from PostgreSQL. Column
// names that PostgreSQL gives folded to lower case are given folded to upper case, as HANA does.
using System;
using System.Collections;
using System.Globalization;
using System.Data.Common;
using Npgsql;

namespace Sap.Data.Hana
{
    public sealed class HanaDataReader : DbDataReader
    {
        private readonly NpgsqlDataReader _inner;

        internal HanaDataReader(NpgsqlDataReader inner) { _inner = inner; }

        public override object this[int ordinal] => GetValue(ordinal);
        public override object this[string name] => GetValue(GetOrdinal(name));
        public override int Depth => _inner.Depth;
        public override int FieldCount => _inner.FieldCount;
        public override bool HasRows => _inner.HasRows;
        public override bool IsClosed => _inner.IsClosed;
        public override int RecordsAffected => _inner.RecordsAffected;

        public override string GetName(int ordinal)
        {
            string name = _inner.GetName(ordinal);
            return name == name.ToLowerInvariant() ? name.ToUpperInvariant() : name;
        }

        public override int GetOrdinal(string name)
        {
            for (int i = 0; i < FieldCount; i++)
                if (string.Equals(GetName(i), name, StringComparison.OrdinalIgnoreCase))
                    return i;
            throw new IndexOutOfRangeException(name);
        }

        public override string GetString(int ordinal) => Convert.ToString(_inner.GetValue(ordinal), CultureInfo.InvariantCulture);

        public override bool Read() => Wrap(() => _inner.Read());
        public override bool NextResult() => Wrap(() => _inner.NextResult());
        public override void Close() => _inner.Close();
        public override bool GetBoolean(int ordinal) => _inner.GetBoolean(ordinal);
        public override byte GetByte(int ordinal) => _inner.GetByte(ordinal);
        public override long GetBytes(int ordinal, long dataOffset, byte[] buffer, int bufferOffset, int length) => _inner.GetBytes(ordinal, dataOffset, buffer, bufferOffset, length);
        public override char GetChar(int ordinal) => _inner.GetChar(ordinal);
        public override long GetChars(int ordinal, long dataOffset, char[] buffer, int bufferOffset, int length) => _inner.GetChars(ordinal, dataOffset, buffer, bufferOffset, length);
        public override string GetDataTypeName(int ordinal) => _inner.GetDataTypeName(ordinal).ToUpperInvariant();
        public override DateTime GetDateTime(int ordinal) => _inner.GetDateTime(ordinal);
        public override decimal GetDecimal(int ordinal) => _inner.GetDecimal(ordinal);
        public override double GetDouble(int ordinal) => _inner.GetDouble(ordinal);
        public override Type GetFieldType(int ordinal) => _inner.GetFieldType(ordinal);
        public override float GetFloat(int ordinal) => _inner.GetFloat(ordinal);
        public override Guid GetGuid(int ordinal) => _inner.GetGuid(ordinal);
        public override short GetInt16(int ordinal) => _inner.GetInt16(ordinal);
        public override int GetInt32(int ordinal) => _inner.GetInt32(ordinal);
        public override long GetInt64(int ordinal) => _inner.GetInt64(ordinal);
        public override object GetValue(int ordinal) => _inner.GetValue(ordinal);
        public override int GetValues(object[] values) => _inner.GetValues(values);
        public override bool IsDBNull(int ordinal) => _inner.IsDBNull(ordinal);
        public override IEnumerator GetEnumerator() => new DbEnumerator(this);

        private bool Wrap(Func<bool> step)
        {
            try
            {
                return step();
            }
            catch (PostgresException e)
            {
                throw HanaException.From(e, null);
            }
        }
    }
}
