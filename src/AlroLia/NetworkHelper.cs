using System;
using System.Net.NetworkInformation;

namespace AlroLia
{
    public static class NetworkHelper
    {
        /// <summary>
        /// The database server's host: the environment variable IOT_DB_HOST, or the server's own
        /// address when it is not set. Every connection string and the ping take it from here.
        /// </summary>
        public static string ServerHost => Environment.GetEnvironmentVariable("IOT_DB_HOST") ?? "203.0.113.10";

        /// <summary>
        /// The connection string of the server's user and property database. The program holds
        /// no database account: the environment variables IOT_DB_USER and IOT_DB_PASSWORD give it.
        /// </summary>
        public static string ConnectionString => string.Format
            ("Server={0};Port={1};User Id={2};Password={3};Database={4};",
            ServerHost,
            "5432",
            Environment.GetEnvironmentVariable("IOT_DB_USER"),
            Environment.GetEnvironmentVariable("IOT_DB_PASSWORD"),
            "iot_db_development");

        /// <summary>
        /// Available here means ServerHost answered an ICMP echo; a host that drops pings reads as
        /// offline.
        /// </summary>
        public static bool IsInternetAvailable()
        {
            try
            {
                using (var ping = new Ping())
                {
                    var reply = ping.Send(ServerHost);
                    // A timeout comes back as a non-success status rather than an exception.
                    return reply.Status == IPStatus.Success;
                }
            }
            catch
            {
                // Any failure, such as an unresolvable host or no network, counts as unreachable.
                return false;
            }
        }
    }
}
