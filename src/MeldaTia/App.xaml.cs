namespace MeldaTia
{
    using AlroLia;
    using System.IO;
    using System.Windows;

    public partial class App : Application
    {
        protected override void OnStartup(StartupEventArgs e)
        {
            base.OnStartup(e);

            // Initialize the local SQLite database
            AlroLia.LocalDatabaseHelper.InitializeDatabase();

            // Check if the database has been synchronized
            if (!CheckIfDatabaseIsSynced() && !NetworkHelper.IsInternetAvailable())
            {
                // Reached only when no sync has completed and the server is unreachable; once
                // synced, the app starts offline on the local store.
                MessageBox.Show("Please connect to the internet.");
                Shutdown();
            }
            else
            {
                // Pings again, so every online start resyncs, not only the first.
                if (NetworkHelper.IsInternetAvailable())
                {
                    // Perform the database synchronization
                    UserSyncService syncService = new UserSyncService();
                    syncService.SyncUsers();
                    // Written only after SyncUsers returns, so a sync that throws leaves no flag.
                    MarkDatabaseAsSynced();
                }
            }
        }

        private bool CheckIfDatabaseIsSynced()
        {
            // Check if a flag file exists to indicate the database has been both created and synced
            return File.Exists(Path.Combine(LocalDatabaseHelper.DataFolder, "db_synced.flag"));
        }

        private void MarkDatabaseAsSynced()
        {
            // Create a flag file to indicate successful database creation and sync
            File.Create(Path.Combine(LocalDatabaseHelper.DataFolder, "db_synced.flag")).Dispose();
        }
    }
}
