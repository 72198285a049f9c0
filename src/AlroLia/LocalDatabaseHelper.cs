using System.Data.SQLite;


namespace AlroLia
{
    public class LocalDatabaseHelper
    {
        private const string DatabaseFile = "local_users.db";

        public static void InitializeDatabase()
        {
            if (!System.IO.File.Exists(DatabaseFile))
            {
                SQLiteConnection.CreateFile(DatabaseFile);

                using (var connection = new SQLiteConnection($"Data Source={DatabaseFile}"))
                {
                    connection.Open();
                    string sql = @"
                    CREATE TABLE tbl_users (
                        username TEXT PRIMARY KEY,
                        password TEXT NOT NULL,
                        user_type INTEGER NOT NULL
                    );";
                    using (var command = new SQLiteCommand(sql, connection))
                    {
                        command.ExecuteNonQuery();
                    }
                }
            }
        }
    }
}
