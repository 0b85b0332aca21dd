// Stands in for SQL Server's System.Data.SqlClient: hands each call on to MariaDB through MySqlConnector.
using System.Data.Common;
using MySqlConnector;

namespace System.Data.SqlClient
{
    public class SqlConnection : IDisposable
    {
        internal readonly MySqlConnection Connection;

        // Data Source=localhost is the local server's Unix socket, Initial Catalog the database,
        // Integrated Security the OS user (MariaDB's unix_socket login).
        public SqlConnection(string connectionString)
        {
            DbConnectionStringBuilder given = new DbConnectionStringBuilder { ConnectionString = connectionString };
            string dataSource = (string)given["Data Source"];
            // This stub ignores any User ID or Password in the given string and always logs in as
            // the current OS user, whereas SqlClient honours them.
            MySqlConnectionStringBuilder builder = new MySqlConnectionStringBuilder
            {
                Server = dataSource == "localhost" ? "/run/mysqld/mysqld.sock" : dataSource,
                Database = (string)given["Initial Catalog"],
                UserID = Environment.UserName
            };
            Connection = new MySqlConnection(builder.ConnectionString);
        }

        public ConnectionState State
        {
            get { return Connection.State; }
        }

        public void Open()
        {
            Connection.Open();
        }

        public void Dispose()
        {
            Connection.Dispose();
        }
    }

    public class SqlCommand
    {
        readonly MySqlCommand command;

        public SqlCommand(string commandText, SqlConnection connection)
        {
            command = new MySqlCommand(commandText, connection.Connection);
        }

        /// <summary>
        /// This stub returns MySqlConnector's parameter collection rather than SqlClient's
        /// SqlParameterCollection.
        /// </summary>
        public MySqlParameterCollection Parameters
        {
            get { return command.Parameters; }
        }

        public object ExecuteScalar()
        {
            return command.ExecuteScalar();
        }

        public int ExecuteNonQuery()
        {
            return command.ExecuteNonQuery();
        }
    }
}
