// Stand-in for the WebMatrix.WebData package (not served): the SQL helper its providers share.
using MySqlConnector;
using System.Configuration;

namespace WebMatrix.WebData
{
    /// <summary>
    /// Opens the connection named by a provider's connectionStringName and runs parameterised SQL on it.
    /// </summary>
    internal class MembershipDatabase
    {
        private readonly string connectionString;

        public MembershipDatabase(string connectionStringName)
        {
            connectionString = ConfigurationManager.ConnectionStrings[connectionStringName].ConnectionString;
        }

        private MySqlCommand Command(MySqlConnection connection, string sql, object[] values)
        {
            var command = new MySqlCommand(sql, connection);
            for (int i = 0; i < values.Length; i++)
            {
                command.Parameters.AddWithValue("@p" + i, values[i]);
            }
            return command;
        }

        /// <summary>Runs the statement with its values as @p0, @p1, ...; returns the rows affected.</summary>
        public int Execute(string sql, params object[] values)
        {
            using (var connection = new MySqlConnection(connectionString))
            {
                connection.Open();
                return Command(connection, sql, values).ExecuteNonQuery();
            }
        }

        /// <summary>The first column of the first row, or null.</summary>
        public object Scalar(string sql, params object[] values)
        {
            using (var connection = new MySqlConnection(connectionString))
            {
                connection.Open();
                object value = Command(connection, sql, values).ExecuteScalar();
                return value == System.DBNull.Value ? null : value;
            }
        }
    }
}
