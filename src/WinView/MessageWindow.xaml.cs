/*
 * Shows a caption and a message that the caller sets before opening it; on load it binds to
 * itself, and OK closes it.
 */
using System.Windows;

namespace ValdaTia.WinView {
    /// <summary>
    /// Interaction logic for MessageWindow.xaml
    /// </summary>
    public partial class MessageWindow : Window {

        public string Caption {get; set;}

        public string Message {get; set;}

        public MessageWindow() {
            InitializeComponent();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e) {
            this.DataContext = this;
        }

        private void btOk_Click(object sender, RoutedEventArgs e) {
            Close();
        }
    }
}
