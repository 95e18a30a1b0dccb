// Stand-in for the OLE DB provider (System.Data.OleDb), which works on Windows only and whose
// SQLOLEDB provider can't be had here. It holds only the members that GenericDAL calls and hands
// the work on to MySqlConnector: the connection string loses its Provider key and the rest is
// MySqlConnector's.
using System.Collections;
using System.Data.Common;
using MySqlConnector;

namespace System.Data.OleDb
{
	public enum OleDbType { BigInt, Integer, Decimal, VarChar, Date, DBTimeStamp }

	public sealed class OleDbConnection
	{
		internal readonly MySqlConnection Inner;

		/// <summary>
		/// Unlike the real OleDbConnection, which loads the OLE DB provider named by the Provider
		/// key, this stub removes that key and opens the remaining keys as a MySqlConnector
		/// connection string.
		/// </summary>
		public OleDbConnection(string connectionString)
		{
			DbConnectionStringBuilder builder = new DbConnectionStringBuilder();
			builder.ConnectionString = connectionString;
			builder.Remove("Provider");
			Inner = new MySqlConnection(builder.ConnectionString);
		}

		public ConnectionState State { get { return Inner.State; } }

		public void Open() { Inner.Open(); }

		public void Close() { Inner.Close(); }

		public OleDbTransaction BeginTransaction() { return new OleDbTransaction(Inner.BeginTransaction()); }
	}

	public sealed class OleDbTransaction
	{
		internal readonly MySqlTransaction Inner;

		internal OleDbTransaction(MySqlTransaction inner) { Inner = inner; }

		public void Commit() { Inner.Commit(); }

		public void Rollback() { Inner.Rollback(); }
	}

	public sealed class OleDbCommand
	{
		private readonly MySqlCommand inner = new MySqlCommand();
		private OleDbConnection connection;
		private OleDbTransaction transaction;

		public OleDbCommand() { Parameters = new OleDbParameterCollection(inner.Parameters); }

		public OleDbParameterCollection Parameters { get; private set; }

		public CommandType CommandType
		{
			get { return inner.CommandType; }
			set { inner.CommandType = value; }
		}

		public string CommandText
		{
			get { return inner.CommandText; }
			set { inner.CommandText = value; }
		}

		public OleDbConnection Connection
		{
			get { return connection; }
			set { connection = value; inner.Connection = value == null ? null : value.Inner; }
		}

		public OleDbTransaction Transaction
		{
			get { return transaction; }
			set { transaction = value; inner.Transaction = value == null ? null : value.Inner; }
		}

		public int ExecuteNonQuery() { return inner.ExecuteNonQuery(); }

		public OleDbDataReader ExecuteReader() { return new OleDbDataReader(inner.ExecuteReader()); }
	}

	public sealed class OleDbParameterCollection
	{
		private readonly MySqlParameterCollection inner;

		internal OleDbParameterCollection(MySqlParameterCollection inner) { this.inner = inner; }

		/// <summary>
		/// The indexer and Add give a MySqlConnector parameter, not an OleDbParameter as
		/// System.Data.OleDb does, so callers set Value on that object.
		/// </summary>
		public MySqlParameter this[string parameterName] { get { return inner[parameterName]; } }

		public MySqlParameter Add(string parameterName, OleDbType oleDbType)
		{
			return inner.Add(parameterName, ToMySqlDbType(oleDbType));
		}

		public void Clear() { inner.Clear(); }

		private static MySqlDbType ToMySqlDbType(OleDbType oleDbType)
		{
			switch (oleDbType)
			{
				case OleDbType.BigInt: return MySqlDbType.Int64;
				case OleDbType.Integer: return MySqlDbType.Int32;
				case OleDbType.Decimal: return MySqlDbType.Decimal;
				case OleDbType.Date: return MySqlDbType.Date;
				case OleDbType.DBTimeStamp: return MySqlDbType.DateTime;
				default: return MySqlDbType.VarChar;
			}
		}
	}

	/// <summary>
	/// Derives from DbDataReader so that DataTable.Load reads it; each member hands on to
	/// MySqlConnector's reader.
	/// </summary>
	public sealed class OleDbDataReader : DbDataReader
	{
		private readonly MySqlDataReader inner;

		internal OleDbDataReader(MySqlDataReader inner) { this.inner = inner; }

		public override bool HasRows { get { return inner.HasRows; } }
		public override int Depth { get { return inner.Depth; } }
		public override int FieldCount { get { return inner.FieldCount; } }
		public override bool IsClosed { get { return inner.IsClosed; } }
		public override int RecordsAffected { get { return inner.RecordsAffected; } }
		public override object this[int ordinal] { get { return inner[ordinal]; } }
		public override object this[string name] { get { return inner[name]; } }
		public override bool Read() { return inner.Read(); }
		public override bool NextResult() { return inner.NextResult(); }
		public override void Close() { inner.Close(); }
		public override DataTable GetSchemaTable() { return inner.GetSchemaTable(); }
		public override bool GetBoolean(int ordinal) { return inner.GetBoolean(ordinal); }
		public override byte GetByte(int ordinal) { return inner.GetByte(ordinal); }
		public override long GetBytes(int ordinal, long dataOffset, byte[] buffer, int bufferOffset, int length) { return inner.GetBytes(ordinal, dataOffset, buffer, bufferOffset, length); }
		public override char GetChar(int ordinal) { return inner.GetChar(ordinal); }
		public override long GetChars(int ordinal, long dataOffset, char[] buffer, int bufferOffset, int length) { return inner.GetChars(ordinal, dataOffset, buffer, bufferOffset, length); }
		public override string GetDataTypeName(int ordinal) { return inner.GetDataTypeName(ordinal); }
		public override DateTime GetDateTime(int ordinal) { return inner.GetDateTime(ordinal); }
		public override decimal GetDecimal(int ordinal) { return inner.GetDecimal(ordinal); }
		public override double GetDouble(int ordinal) { return inner.GetDouble(ordinal); }
		public override Type GetFieldType(int ordinal) { return inner.GetFieldType(ordinal); }
		public override float GetFloat(int ordinal) { return inner.GetFloat(ordinal); }
		public override Guid GetGuid(int ordinal) { return inner.GetGuid(ordinal); }
		public override short GetInt16(int ordinal) { return inner.GetInt16(ordinal); }
		public override int GetInt32(int ordinal) { return inner.GetInt32(ordinal); }
		public override long GetInt64(int ordinal) { return inner.GetInt64(ordinal); }
		public override string GetName(int ordinal) { return inner.GetName(ordinal); }
		public override int GetOrdinal(string name) { return inner.GetOrdinal(name); }
		public override string GetString(int ordinal) { return inner.GetString(ordinal); }
		public override object GetValue(int ordinal) { return inner.GetValue(ordinal); }
		public override int GetValues(object[] values) { return inner.GetValues(values); }
		public override bool IsDBNull(int ordinal) { return inner.IsDBNull(ordinal); }
		public override IEnumerator GetEnumerator() { return inner.GetEnumerator(); }
	}
}
