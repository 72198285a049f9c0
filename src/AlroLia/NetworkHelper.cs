using System.Net.NetworkInformation;
using System.Windows;

namespace AlroLia
{
    public static class NetworkHelper
    {
        public static bool IsInternetAvailable()
        {
            try
            {
                using (var ping = new Ping())
                {
                    var reply = ping.Send("203.0.113.10");
                    return reply.Status == IPStatus.Success;
                }
            }
            catch
            {
                return false;
            }
        }
    }
}
