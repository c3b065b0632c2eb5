using System.Windows;

namespace AeroTimerPlus
{
    /// <summary>
    /// Shown once, on first use: greets the user and says where a timer is set.
    /// </summary>
    public partial class WelcomeWindow : Window
    {
        public WelcomeWindow()
        {
            InitializeComponent();
        }

        private void button_ok_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }
    }
}
