/*
 * Holds PostgreSQL state for the window as two fields, a connection and a command, which start as
 * null.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Shapes;
using System.Windows.Threading;
using System.IO.Ports;
using System.Security;
using System.Security.Cryptography;
using System.Security.Principal;
using Npgsql;
using System.Net.Sockets;
using System.Data.SQLite;
using Path = System.IO.Path;
using MessageBox = System.Windows.MessageBox;

namespace AlroLia
{
    /// <summary>
    /// Interaction logic for NL3Window.xaml
    /// </summary>
    public partial class NL3Window : Window
    {
        /// <summary>
        /// Must be assigned and opened before any command runs on it.
        /// </summary>
        private NpgsqlConnection conn;
        /// <summary>
        /// Needs its Connection set to conn before it executes.
        /// </summary>
        private NpgsqlCommand cmd;
    }
}
