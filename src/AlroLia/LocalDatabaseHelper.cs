using System.Data.SQLite;


namespace AlroLia
{
    public class LocalDatabaseHelper
    {
        /// <summary>
        /// The folder of the local store and of its sync flag: the user's local application data,
        /// so that neither rests on the working folder nor needs a writable install folder.
        /// </summary>
        public static string DataFolder => System.IO.Path.Combine(System.Environment.GetFolderPath(
            System.Environment.SpecialFolder.LocalApplicationData, System.Environment.SpecialFolderOption.Create), "MeldaTia");

        public static string DatabaseFile => System.IO.Path.Combine(DataFolder, "local_users.db");

        /// <summary>
        /// Runs only when the file is missing; an existing file is left untouched, even one without
        /// tbl_users.
        /// </summary>
        public static void InitializeDatabase()
        {
            if (!System.IO.File.Exists(DatabaseFile))
            {
                // CreateFile needs the folder to exist; CreateDirectory does nothing if it already
                // does.
                System.IO.Directory.CreateDirectory(DataFolder);
                SQLiteConnection.CreateFile(DatabaseFile);

                using (var connection = new SQLiteConnection($"Data Source={DatabaseFile}"))
                {
                    connection.Open();
                    // username is the primary key, so each name has at most one row.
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
