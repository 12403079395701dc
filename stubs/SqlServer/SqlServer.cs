// Stand-in for SQL Server, which cannot be had here: an ADO.NET provider whose connections are
// SQLite databases (Mono.Data.Sqlite). It is registered in the host program's .config under the
// invariant name "SqlServerStandIn" and turns the T-SQL forms that LINQ to SQL and the add-in send,
// and SQLite lacks, into SQLite's: TOP (n), CONVERT(NVarChar, x), the dbo schema, NVARCHAR(MAX), and
// the OUTER APPLY of a one-table TOP (1) lookup.
using System;
using System.Data;
using System.Data.Common;
using System.Text;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace SqlServerStandIn
{
    public sealed class StandInFactory : DbProviderFactory
    {
        public static readonly StandInFactory Instance = new StandInFactory();

        public override DbConnection CreateConnection() => new StandInConnection();
        public override DbCommand CreateCommand() => new StandInCommand(new SqliteCommand());
        public override DbParameter CreateParameter() => new SqliteParameter();
    }

    public sealed class StandInConnection : DbConnection
    {
        internal readonly SqliteConnection Inner = new SqliteConnection();

        public override string ConnectionString { get => Inner.ConnectionString; set => Inner.ConnectionString = value; }
        public override string Database => Inner.Database;
        public override string DataSource => Inner.DataSource;
        public override string ServerVersion => Inner.ServerVersion;
        public override ConnectionState State => Inner.State;
        protected override DbProviderFactory DbProviderFactory => StandInFactory.Instance;
        public override void ChangeDatabase(string databaseName) => Inner.ChangeDatabase(databaseName);
        public override void Close() => Inner.Close();
        public override void Open() => Inner.Open();
        /// <summary>
        /// The isolationLevel argument is ignored and SQLite's own default transaction is begun,
        /// unlike SqlConnection, which starts the transaction at the level asked for.
        /// </summary>
        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel) => new StandInTransaction(this, Inner.BeginTransaction());
        protected override DbCommand CreateDbCommand() => new StandInCommand(Inner.CreateCommand()) { Connection = this };

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                Inner.Dispose();
            }
            base.Dispose(disposing);
        }
    }

    public sealed class StandInTransaction : DbTransaction
    {
        private readonly StandInConnection _connection;
        internal readonly DbTransaction Inner;

        internal StandInTransaction(StandInConnection connection, DbTransaction inner)
        {
            _connection = connection;
            Inner = inner;
        }

        public override IsolationLevel IsolationLevel => Inner.IsolationLevel;
        protected override DbConnection DbConnection => _connection;
        public override void Commit() => Inner.Commit();
        public override void Rollback() => Inner.Rollback();
    }

    public sealed class StandInCommand : DbCommand
    {
        private readonly SqliteCommand _inner;
        private StandInConnection _connection;
        private StandInTransaction _transaction;

        internal StandInCommand(SqliteCommand inner)
        {
            _inner = inner;
        }

        /// <summary>
        /// Unlike SqlCommand, which returns the text as it was set, the text is stored after
        /// Translate, so reading it back gives the SQLite form: "SELECT TOP (1) x FROM dbo.T" reads
        /// back as "SELECT x FROM T LIMIT 1".
        /// </summary>
        public override string CommandText { get => _inner.CommandText; set => _inner.CommandText = Translate(value); }
        public override int CommandTimeout { get => _inner.CommandTimeout; set => _inner.CommandTimeout = value; }
        public override CommandType CommandType { get => _inner.CommandType; set => _inner.CommandType = value; }
        public override bool DesignTimeVisible { get; set; }
        public override UpdateRowSource UpdatedRowSource { get => _inner.UpdatedRowSource; set => _inner.UpdatedRowSource = value; }
        protected override DbParameterCollection DbParameterCollection => _inner.Parameters;

        protected override DbConnection DbConnection
        {
            get => _connection;
            set
            {
                _connection = (StandInConnection)value;
                _inner.Connection = _connection?.Inner;
            }
        }

        protected override DbTransaction DbTransaction
        {
            get => _transaction;
            set
            {
                _transaction = (StandInTransaction)value;
                _inner.Transaction = (SqliteTransaction)_transaction?.Inner;
            }
        }

        public override void Cancel() => _inner.Cancel();
        public override int ExecuteNonQuery() => _inner.ExecuteNonQuery();
        public override object ExecuteScalar() => _inner.ExecuteScalar();
        public override void Prepare() => _inner.Prepare();
        protected override DbParameter CreateDbParameter() => _inner.CreateParameter();
        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior) => _inner.ExecuteReader(behavior);

        /// <summary>
        /// Rewrites the T-SQL forms SQLite lacks; everything else is passed on unchanged.
        /// </summary>
        public static string Translate(string sql)
        {
            if (string.IsNullOrEmpty(sql))
            {
                return sql;
            }
            sql = Regex.Replace(sql, @"(\[dbo\]|\bdbo)\.", string.Empty, RegexOptions.IgnoreCase);
            sql = Regex.Replace(sql, @"\(\s*MAX\s*\)", string.Empty, RegexOptions.IgnoreCase);
            sql = ReplaceConvert(sql);
            sql = ReplaceApply(sql);
            return ReplaceTop(sql.TrimEnd().TrimEnd(';'));
        }

        private static readonly Regex Top = new Regex(@"(SELECT\s+(?:DISTINCT\s+)?)TOP\s*\(?\s*(\d+|@\w+)\s*\)?\s*", RegexOptions.IgnoreCase);

        /// <summary>
        /// "SELECT TOP (n) ..." becomes "SELECT ... LIMIT n", the LIMIT closing the same query
        /// level, wherever the SELECT is nested.
        /// </summary>
        private static string ReplaceTop(string sql)
        {
            Match m;
            while ((m = Top.Match(sql)).Success)
            {
                int depth = 0, i = m.Index + m.Length;
                for (; i < sql.Length; i++)
                {
                    if (sql[i] == '(') depth++;
                    else if (sql[i] == ')' && depth-- == 0) break;
                }
                // The scan above stops at the ')' that closes the SELECT's own parentheses, or at
                // the end, so "(SELECT TOP (2) b FROM T) AS s" becomes "(SELECT b FROM T LIMIT 2 )
                // AS s".
                sql = sql.Substring(0, m.Index) + m.Groups[1].Value + sql.Substring(m.Index + m.Length, i - m.Index - m.Length).TrimEnd() + " LIMIT " + m.Groups[2].Value + " " + sql.Substring(i);
            }
            return sql.TrimEnd();
        }

        private static readonly Regex Apply = new Regex(
            @"(?<kind>OUTER|CROSS) APPLY \(\s*SELECT TOP \(1\) (?<columns>.*?)\s+FROM (?<table>\[\w+\]) AS (?<inner>\[t\d+\])\s+WHERE (?<condition>.*?)\s*\) AS (?<outer>\[t\d+\])",
            RegexOptions.IgnoreCase | RegexOptions.Singleline);

        /// <summary>
        /// "OUTER APPLY (SELECT TOP (1) columns FROM table AS [a] WHERE condition) AS [b]", the way
        /// LINQ to SQL looks up one row by key, becomes "LEFT JOIN table AS [a] ON condition"
        /// (CROSS APPLY a JOIN), and [b]'s columns are read from [a].
        /// </summary>
        private static string ReplaceApply(string sql)
        {
            Match m;
            while ((m = Apply.Match(sql)).Success)
            {
                var join = (m.Groups["kind"].Value.Equals("OUTER", StringComparison.OrdinalIgnoreCase) ? "LEFT JOIN " : "JOIN ") +
                    m.Groups["table"].Value + " AS " + m.Groups["inner"].Value + " ON " + m.Groups["condition"].Value;
                sql = sql.Substring(0, m.Index) + join + sql.Substring(m.Index + m.Length);
                foreach (var column in m.Groups["columns"].Value.Split(','))
                {
                    var parts = Regex.Match(column.Trim(), @"^(?<expression>.+?)(\s+AS\s+(?<alias>\[\w+\]))?$", RegexOptions.IgnoreCase);
                    var expression = parts.Groups["expression"].Value;
                    var alias = parts.Groups["alias"].Success ? parts.Groups["alias"].Value : Regex.Match(expression, @"\[\w+\]$").Value;
                    sql = sql.Replace(m.Groups["outer"].Value + "." + alias, expression);
                }
            }
            return sql;
        }

        /// <summary>
        /// CONVERT(NVarChar[(n)], x) becomes CAST(x AS TEXT), matching the call's own closing
        /// parenthesis.
        /// </summary>
        private static string ReplaceConvert(string sql)
        {
            var pattern = new Regex(@"CONVERT\s*\(\s*N?VARCHAR\s*(\(\s*\w+\s*\))?\s*,", RegexOptions.IgnoreCase);
            Match m;
            while ((m = pattern.Match(sql)).Success)
            {
                int depth = 1, i = m.Index + m.Length;
                for (; i < sql.Length && depth > 0; i++)
                {
                    if (sql[i] == '(') depth++;
                    else if (sql[i] == ')') depth--;
                }
                var expression = sql.Substring(m.Index + m.Length, i - 1 - (m.Index + m.Length));
                // The loop leaves i just past the call's own closing parenthesis, so inner
                // parentheses stay in x: "CONVERT(NVarChar(10), f(a))" becomes "CAST(f(a) AS
                // TEXT)".
                sql = new StringBuilder(sql.Substring(0, m.Index)).Append("CAST(").Append(expression.Trim()).Append(" AS TEXT)").Append(sql.Substring(i)).ToString();
            }
            return sql;
        }
    }
}
