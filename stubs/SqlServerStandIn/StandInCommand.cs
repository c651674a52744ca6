// Stand-in for SQL Server (not the real server): runs the command on SQLite without the [dbo].
// schema prefix, and reports SQLite's errors as the SqlException that SQL Server would raise.
using System;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Linq;
using System.Reflection;
using Mono.Data.Sqlite;

namespace SqlServerStandIn
{
    public sealed class StandInCommand : DbCommand
    {
        private readonly SqliteCommand inner = new SqliteCommand();
        private StandInConnection connection;
        private StandInTransaction transaction;

        public override string CommandText
        {
            get { return inner.CommandText; }
            set { inner.CommandText = value == null ? null : value.Replace("[dbo].", ""); }
        }

        public override int CommandTimeout
        {
            get { return inner.CommandTimeout; }
            set { inner.CommandTimeout = value; }
        }

        public override CommandType CommandType
        {
            get { return inner.CommandType; }
            set { inner.CommandType = value; }
        }

        public override bool DesignTimeVisible
        {
            get { return inner.DesignTimeVisible; }
            set { inner.DesignTimeVisible = value; }
        }

        public override UpdateRowSource UpdatedRowSource
        {
            get { return inner.UpdatedRowSource; }
            set { inner.UpdatedRowSource = value; }
        }

        protected override DbConnection DbConnection
        {
            get { return connection; }
            set
            {
                connection = (StandInConnection)value;
                inner.Connection = connection == null ? null : connection.Inner;
            }
        }

        protected override DbTransaction DbTransaction
        {
            get { return transaction; }
            set
            {
                transaction = (StandInTransaction)value;
                inner.Transaction = transaction == null ? null : transaction.Inner;
            }
        }

        protected override DbParameterCollection DbParameterCollection { get { return inner.Parameters; } }

        public override void Cancel()
        {
            inner.Cancel();
        }

        public override void Prepare()
        {
            inner.Prepare();
        }

        protected override DbParameter CreateDbParameter()
        {
            return inner.CreateParameter();
        }

        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior)
        {
            try { return inner.ExecuteReader(behavior); }
            catch (SqliteException e) { throw ToSqlException(e); }
        }

        public override int ExecuteNonQuery()
        {
            try { return inner.ExecuteNonQuery(); }
            catch (SqliteException e) { throw ToSqlException(e); }
        }

        public override object ExecuteScalar()
        {
            try { return inner.ExecuteScalar(); }
            catch (SqliteException e) { throw ToSqlException(e); }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) inner.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// SqlException, SqlError and SqlErrorCollection have no public constructors, so they are
        /// built through reflection: one error that carries SQLite's message.
        /// </summary>
        private static SqlException ToSqlException(SqliteException e)
        {
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;
            ConstructorInfo errorCtor = typeof(SqlError).GetConstructors(flags)
                .OrderByDescending(c => c.GetParameters().Length).First();
            // Value-type arguments such as the error number come out as 0, so SqlException.Number
            // reads 0 here, unlike SQL Server, which gives each error its own number (2627 for a
            // duplicate primary key).
            SqlError error = (SqlError)errorCtor.Invoke(Arguments(errorCtor, e, null));

            SqlErrorCollection errors = (SqlErrorCollection)typeof(SqlErrorCollection)
                .GetConstructor(flags, null, Type.EmptyTypes, null).Invoke(null);
            typeof(SqlErrorCollection).GetMethod("Add", flags, null, new[] { typeof(SqlError) }, null)
                .Invoke(errors, new object[] { error });

            MethodInfo create = typeof(SqlException).GetMethods(flags)
                .Where(m => m.Name == "CreateException")
                .OrderBy(m => m.GetParameters().Length).First();
            return (SqlException)create.Invoke(null, Arguments(create, e, errors));
        }

        /// <summary>
        /// SQLite's message for the error text, the errors for the collection, the SQLite exception
        /// as inner exception, and empty or default values for everything else.
        /// </summary>
        private static object[] Arguments(MethodBase method, SqliteException e, SqlErrorCollection errors)
        {
            return method.GetParameters().Select(p =>
                p.Name == "errorMessage" ? e.Message :
                p.ParameterType == typeof(SqlErrorCollection) ? errors :
                p.ParameterType == typeof(string) ? string.Empty :
                p.ParameterType == typeof(Exception) ? (object)e :
                p.ParameterType.IsValueType ? Activator.CreateInstance(p.ParameterType) : null).ToArray();
        }
    }
}
