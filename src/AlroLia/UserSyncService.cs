using System.Data.SQLite;
using Npgsql;

namespace AlroLia
{
    /// <summary>
    /// Copies the server's users into the local store, so that a login still works when the
    /// server cannot be reached.
    /// </summary>
    public class UserSyncService
    {
        private static string LocalConnectionString => $"Data Source={LocalDatabaseHelper.DatabaseFile}";

        /// <summary>
        /// Writes every row of the server's tbl_users into the local tbl_users. A local row with
        /// the same user name is replaced, so a password changed on the server reaches the store.
        /// </summary>
        public void SyncUsers()
        {
            using (var server = new NpgsqlConnection(NetworkHelper.ConnectionString))
            using (var local = new SQLiteConnection(LocalConnectionString))
            {
                server.Open();
                local.Open();
                using (var read = new NpgsqlCommand("SELECT username, password, user_type FROM tbl_users", server))
                using (var reader = read.ExecuteReader())
                using (var transaction = local.BeginTransaction())
                {
                    while (reader.Read())
                    {
                        string sql = "INSERT OR REPLACE INTO tbl_users (username, password, user_type) VALUES (@username, @password, @user_type)";
                        using (var write = new SQLiteCommand(sql, local, transaction))
                        {
                            write.Parameters.AddWithValue("@username", reader.GetString(0));
                            write.Parameters.AddWithValue("@password", reader.GetString(1));
                            write.Parameters.AddWithValue("@user_type", reader.GetInt32(2));
                            write.ExecuteNonQuery();
                        }
                    }
                    transaction.Commit();
                }
            }
        }
    }
}
