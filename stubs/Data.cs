// Stands in for the framework's data layer (Welririx.Core.Data): common IDs such as
// "CodeViolation.CodeViolationGroup.Code" name a root table, the tables joined on the way
// (table T joins X on T.XKey = X.XKey) and a column, and are selected from the SQLite file.
namespace Welririx.Core.Data
{
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using Mono.Data.Sqlite;
	using Welririx.Core.Data.Paging;

	public enum ComparisonOperator { Equal, NotEqual, LessThanEqual, GreaterThanEqual, Is }

	public enum Concatinator { And, Or }

	/// <summary>
	/// One term of a where clause.
	/// </summary>
	public abstract class DBOperative
	{
		public object Value { get; protected set; }
		public Concatinator Outer { get; protected set; }

		internal abstract string ToSql(SqliteCommand command);
	}

	/// <summary>
	/// A column named by its common ID, alone or compared with a value.
	/// </summary>
	public class IDOperativeByCommonID : DBOperative
	{
		private static readonly string[] Operators = { " = ", " <> ", " <= ", " >= ", " IS " };
		private readonly string commonID;
		private readonly ComparisonOperator comparison;

		public IDOperativeByCommonID(string od, string commonID)
		{
			this.commonID = commonID;
		}

		public IDOperativeByCommonID(string od, string commonID, ComparisonOperator comparison, object value) : this(od, commonID)
		{
			this.comparison = comparison;
			Value = value;
		}

		internal string Column
		{
			get
			{
				int dot = commonID.LastIndexOf('.');
				return "\"" + commonID.Substring(0, dot) + "\".\"" + commonID.Substring(dot + 1) + "\"";
			}
		}

		internal override string ToSql(SqliteCommand command)
		{
			if ("null".Equals(Value) && (comparison == ComparisonOperator.Is || comparison == ComparisonOperator.NotEqual))
				return Column + (comparison == ComparisonOperator.Is ? " IS NULL" : " IS NOT NULL");
			string name = "@p" + command.Parameters.Count;
			// Dates are stored as 'YYYY-MM-DD' text, so they compare by day.
			command.Parameters.AddWithValue(name, Value is DateTime ? ((DateTime)Value).ToString("yyyy-MM-dd") : Value);
			return Column + Operators[(int)comparison] + name;
		}
	}

	/// <summary>
	/// Terms joined with the inner concatinator, joined to what stands before with the outer one.
	/// </summary>
	public class IDOpNestCollection : DBOperative
	{
		private readonly DBOperativeCollection members;
		private readonly Concatinator inner;

		public IDOpNestCollection(DBOperativeCollection members, Concatinator inner, Concatinator outer)
		{
			this.members = members;
			this.inner = inner;
			Outer = outer;
		}

		internal override string ToSql(SqliteCommand command)
		{
			return "(" + members.ToSql(command, inner) + ")";
		}
	}

	/// <summary>
	/// A list of terms or columns.
	/// </summary>
	public class DBOperativeCollection : List<DBOperative>
	{
		internal string ToSql(SqliteCommand command, Concatinator? inner)
		{
			string sql = "";
			foreach (DBOperative operative in this)
				sql += (sql.Length == 0 ? "" : " " + (inner ?? operative.Outer) + " ") + operative.ToSql(command);
			return sql;
		}

		internal string Columns()
		{
			return string.Join(", ", this.Cast<IDOperativeByCommonID>().Select(column => column.Column));
		}
	}

	/// <summary>
	/// The table paths of a query, its root first.
	/// </summary>
	public class CDBSchema : List<string>
	{
	}

	/// <summary>
	/// Builds schemas from common IDs, failing on a table that the database lacks.
	/// </summary>
	public class SchemaLoader
	{
		private readonly string provider;

		public SchemaLoader(string provider)
		{
			this.provider = provider;
		}

		public Result GenerateSchemaByCommonID(string od, string commonID, ref CDBSchema schema)
		{
			schema = new CDBSchema();
			return AddToSchemaByCommonID(od, commonID, ref schema);
		}

		public Result AddToSchemaByCommonID(string od, string commonID, ref CDBSchema schema)
		{
			using (SqliteConnection connection = new SqliteConnection(provider))
			{
				connection.Open();
				string path = null;
				foreach (string table in commonID.Split('.'))
				{
					path = path == null ? table : path + "." + table;
					if (schema.Contains(path))
						continue;
					SqliteCommand command = new SqliteCommand("SELECT count(*) FROM sqlite_master WHERE type = 'table' AND name = @table", connection);
					command.Parameters.AddWithValue("@table", table);
					if ((long)command.ExecuteScalar() == 0)
						return Result.Failure;
					schema.Add(path);
				}
			}
			return Result.Success;
		}
	}

	/// <summary>
	/// Selects columns over a schema's joins.
	/// </summary>
	public class DataSource
	{
		private CDBSchema schema;
		private string provider;

		public Result Init(CDBSchema schema, string provider)
		{
			this.schema = schema;
			this.provider = provider;
			return schema == null || schema.Count == 0 ? Result.Failure : Result.Success;
		}

		public Result Select_AsSingleTable(DBOperativeCollection columns, DBOperativeCollection wheres, DBOperativeCollection orderBy, ref DataSetPager paged)
		{
			if (schema == null || schema.Count == 0)
				return Result.Failure;
			using (SqliteConnection connection = new SqliteConnection(provider))
			{
				SqliteCommand command = connection.CreateCommand();
				string sql = "SELECT " + columns.Columns() + " FROM \"" + schema[0] + "\"";
				foreach (string path in schema.Skip(1))
				{
					int dot = path.LastIndexOf('.');
					string table = path.Substring(dot + 1);
					sql += " LEFT JOIN " + table + " AS \"" + path + "\" ON \"" + path.Substring(0, dot) + "\"." + table + "Key = \"" + path + "\"." + table + "Key";
				}
				if (wheres != null && wheres.Count > 0)
					sql += " WHERE " + wheres.ToSql(command, null);
				if (orderBy != null)
					sql += " ORDER BY " + orderBy.Columns();
				command.CommandText = sql;
				paged = new DataSetPager();
				new SqliteDataAdapter(command).Fill(paged);
			}
			return paged.Tables[0].Rows.Count == 0 ? Result.NoDataFound : Result.Success;
		}
	}
}

namespace Welririx.Core.Data.Paging
{
	using System.Data;

	/// <summary>
	/// The rows of a select.
	/// </summary>
	public class DataSetPager : DataSet
	{
	}
}
