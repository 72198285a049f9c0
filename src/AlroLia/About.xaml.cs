using System;
using System.Windows;
using System.Windows.Input;

namespace AlroLia
{
    public partial class About : Window
    {
        public About()
        {
            InitializeComponent();
            // Reads the version from assembly metadata, so the dialog follows each build.
            var version = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version;
            LVersion.Text = $"Version {version}";
        }

        private void CloseApp_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void TitleBarCetus_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // DragMove needs the left button held down, which this event ensures.
            this.DragMove();
        }
    }
}
