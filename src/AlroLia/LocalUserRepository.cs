/*
 * Checks a username and password against the local SQLite user table and returns that user's type.
 * Each call opens its own connection to the file named by LocalDatabaseHelper, so
 * InitializeDatabase must have created tbl_users first.
 */
using MeldaTia;
using System.Data;
using System.Data.SQLite;
using System.Text;

namespace AlroLia
{
    public class LocalUserRepository
    {
        private static string ConnectionString => $"Data Source={LocalDatabaseHelper.DatabaseFile}";

        public int AuthenticateUser(string username, string password)
        {
            using (var connection = new SQLiteConnection(ConnectionString))
            {
                connection.Open();
                // The username is passed as a parameter, and because it is the primary key the
                // query returns at most one row.
                string sql = "SELECT password, user_type FROM tbl_users WHERE username = @username";
                using (var command = new SQLiteCommand(sql, connection))
                {
                    command.Parameters.AddWithValue("@username", username);
                    using (var reader = command.ExecuteReader())
                    {
                        if (reader.Read())
                        {
                            string storedPassword = reader.GetString(0);
                            int userType = reader.GetInt32(1);
                            if (storedPassword == password)
                            {
                                return userType;
                            }
                        }
                    }
                }
            }
            // 0 covers both an unknown username and a password that does not match exactly; string
            // == compares ordinally and is case-sensitive.
            return 0;
        }
    }
}
