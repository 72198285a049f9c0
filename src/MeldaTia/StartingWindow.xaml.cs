/*
 * Serves as a launcher window: its buttons and pictures each hide it and open one of three windows
 * modally, Window1, CetusWindow or NL3Window. The About window opens modally on top without hiding
 * the launcher. Each handler opens a fresh window instance, and the handlers share no state.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using AlroLia;

namespace MeldaTia
{
    /// <summary>
    /// Interaction logic for StartingWindow.xaml
    /// </summary>
    public partial class StartingWindow : Window
    {
        public StartingWindow()
        {
            InitializeComponent();
        }

        private void BStartingClose_Click(object sender, RoutedEventArgs e)
        {
            // Shuts down the whole application, not just this window, so any other open windows
            // close as well.
            Application.Current.Shutdown();
        }

        private void BGalvatecFlow_Click(object sender, RoutedEventArgs e)
        {
            // Hiding first keeps the launcher off screen while the dialog runs. ShowDialog blocks
            // until that window closes, and nothing in this class shows the launcher again
            // afterward.
            this.Hide();
            new Window1().ShowDialog();
        }

        private void PBGalvatecFlow_MouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // Picture counterpart of the button handler above: it hides the launcher and opens a
            // new Window1.
            this.Hide();
            new Window1().ShowDialog();
        }

        private void BOpenCetus_Click(object sender, RoutedEventArgs e)
        {
            this.Hide();
            new CetusWindow().ShowDialog();
        }

        private void PBCetus_MouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            this.Hide();
            new CetusWindow().ShowDialog();
        }

        private void BOpenDataLogger_Click(object sender, RoutedEventArgs e)
        {
            this.Hide();
            // This handler, PBNL3_MouseDown and BOpenNL3_Click all open a new NL3Window in the
            // same way.
            new NL3Window().ShowDialog();
        }

        private void PBNL3_MouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            this.Hide();
            new NL3Window().ShowDialog();
        }

        private void BOpenNL3_Click(object sender, RoutedEventArgs e)
        {
            this.Hide();
            new NL3Window().ShowDialog();
        }

        private void TBSWAbout_MouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // About opens modally over the launcher, which stays visible. The logo button and the
            // picture handler below do the same.
            new About().ShowDialog();
        }

        private void TitleBarCetus_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // DragMove needs the left mouse button held down, which this MouseLeftButtonDown
            // handler guarantees. Called at any other time, WPF throws InvalidOperationException.
            DragMove();
        }

        private void BSWLogo_Click(object sender, RoutedEventArgs e)
        {
            new About().ShowDialog();
        }

        private void PBSWAbout_MouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            new About().ShowDialog();
        }
    }
}
