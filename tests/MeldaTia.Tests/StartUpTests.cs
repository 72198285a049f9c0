/*
 * Checks the start-up path against a live PostgreSQL server and a SQLite local store. The
 * constructor gives each test a fresh local data folder and writes two known users to the server.
 * The tests then create the local store, sync users from the server into it, and log in on both
 * sides. Both sides must give the same codes: the user type on success, and 0 for a wrong password
 * or an unknown user. Tests run one at a time because they change the process-wide environment and
 * working folder.
 */
using System;
using System.Data.SQLite;
using System.IO;
using AlroLia;
using Npgsql;
using Xunit;

// The local store is in the local application data folder, which each test here moves.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace MeldaTia.Tests
{
    /// <summary>
    /// The start-up path as App.OnStartup runs it: the local store, then the copy of the server's
    /// users, then the logins that rest on both.
    /// </summary>
    public class StartUpTests
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so every test starts with an empty local
        /// folder and server rows reset to known passwords and types.
        /// </summary>
        public StartUpTests()
        {
            // The server db/setup.sh starts, unless the settings name another.
            foreach (var (name, value) in new[] { ("IOT_DB_HOST", "127.0.0.1"), ("IOT_DB_USER", "postgres"), ("IOT_DB_PASSWORD", "YOUR_DB_PASSWORD") })
                if (Environment.GetEnvironmentVariable(name) == null)
                    Environment.SetEnvironmentVariable(name, value);
            // On Linux, .NET finds the local application data folder from XDG_DATA_HOME, so a new
            // folder here gives the store an empty place to live.
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", NewFolder());

            SetServerUser("startup_admin", "admin-pass", 2);
            SetServerUser("startup_user", "user-pass", 1);
        }

        private static string NewFolder()
        {
            // A GUID in N format is 32 hex digits with no dashes, so each call gets its own folder
            // name.
            return Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "meldatia-" + Guid.NewGuid().ToString("N"))).FullName;
        }

        private static void SetServerUser(string username, string password, int userType)
        {
            using (var connection = new NpgsqlConnection(NetworkHelper.ConnectionString))
            {
                connection.Open();
                // The upsert lets the constructor run against a server that already holds these
                // users, and it puts back a password a test changed. ON CONFLICT needs a unique
                // constraint on username.
                string sql = "INSERT INTO tbl_users (username, password, user_type) VALUES (@u, @p, @t) " +
                             "ON CONFLICT (username) DO UPDATE SET password = @p, user_type = @t";
                using (var command = new NpgsqlCommand(sql, connection))
                {
                    command.Parameters.AddWithValue("u", username);
                    command.Parameters.AddWithValue("p", password);
                    command.Parameters.AddWithValue("t", userType);
                    command.ExecuteNonQuery();
                }
            }
        }

        private static long LocalCount(string where)
        {
            using (var connection = new SQLiteConnection("Data Source=" + LocalDatabaseHelper.DatabaseFile))
            {
                connection.Open();
                // The clause is pasted into the SQL as it is, and an empty string counts the whole
                // table. SQLite returns COUNT as a 64-bit integer, hence the cast to long.
                using (var command = new SQLiteCommand("SELECT COUNT(*) FROM tbl_users " + where, connection))
                    return (long)command.ExecuteScalar();
            }
        }

        [Fact]
        public void StartUpCreatesTheStoreAndCopiesTheServersUsers()
        {
            LocalDatabaseHelper.InitializeDatabase();
            // A fresh folder means the new store has no users yet.
            Assert.Equal(0, LocalCount(""));

            new UserSyncService().SyncUsers();
            Assert.Equal(1, LocalCount("WHERE username = 'startup_admin' AND password = 'admin-pass' AND user_type = 2"));

            // A second start keeps the store; a second sync replaces the changed password.
            LocalDatabaseHelper.InitializeDatabase();
            SetServerUser("startup_admin", "new-pass", 2);
            new UserSyncService().SyncUsers();
            // Exactly one row shows that the second sync updated the existing user rather than
            // adding another.
            Assert.Equal(1, LocalCount("WHERE username = 'startup_admin'"));
            Assert.Equal(1, LocalCount("WHERE username = 'startup_admin' AND password = 'new-pass'"));
        }

        [Fact]
        public void TheServerAccountComesFromTheSettings()
        {
            string password = Environment.GetEnvironmentVariable("IOT_DB_PASSWORD");
            Environment.SetEnvironmentVariable("IOT_DB_PASSWORD", "not-the-password");
            try
            {
                LocalDatabaseHelper.InitializeDatabase();
                // The sync must read the changed password when it connects, so it has to fail with
                // an Npgsql error.
                Assert.ThrowsAny<NpgsqlException>(() => new UserSyncService().SyncUsers());
            }
            finally
            {
                // Putting the value back lets the later tests reach the server.
                Environment.SetEnvironmentVariable("IOT_DB_PASSWORD", password);
            }
        }

        [Fact]
        public void LocalLoginAfterASyncGivesTheUserType()
        {
            LocalDatabaseHelper.InitializeDatabase();
            new UserSyncService().SyncUsers();
            // A start from another working folder finds the same store.
            Directory.SetCurrentDirectory(NewFolder());
            var repository = new LocalUserRepository();

            // AuthenticateUser returns the stored user type on a match, and 0 for a wrong password
            // or an unknown name.
            Assert.Equal(2, repository.AuthenticateUser("startup_admin", "admin-pass"));
            Assert.Equal(1, repository.AuthenticateUser("startup_user", "user-pass"));
            Assert.Equal(0, repository.AuthenticateUser("startup_user", "wrong"));
            Assert.Equal(0, repository.AuthenticateUser("nobody", "user-pass"));
        }

        [Fact]
        public void ServerLoginGivesTheSameCodes()
        {
            using (var connection = new NpgsqlConnection(NetworkHelper.ConnectionString))
            {
                connection.Open();
                Func<string, string, int> login = (username, password) =>
                {
                    // The call Window1.Login and NL3Window.Login1 make.
                    using (var command = new NpgsqlCommand("select * from u_login(:_username,:_password)", connection))
                    {
                        command.Parameters.AddWithValue("_username", username);
                        command.Parameters.AddWithValue("_password", password);
                        // The cast to int holds only if u_login returns an integer.
                        return (int)command.ExecuteScalar();
                    }
                };
                // These are the same codes the local store gives in the test above.
                Assert.Equal(2, login("startup_admin", "admin-pass"));
                Assert.Equal(1, login("startup_user", "user-pass"));
                Assert.Equal(0, login("startup_user", "wrong"));
                Assert.Equal(0, login("nobody", "user-pass"));
            }
        }
    }
}
