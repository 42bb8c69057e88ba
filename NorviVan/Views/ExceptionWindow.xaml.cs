using System;
using System.Windows;

namespace NorviVan.Views
{
    /// <summary>
    /// Shows an unhandled exception: its message, and its full text on demand or on the clipboard.
    /// </summary>
    public partial class ExceptionWindow : Window
    {
        public ExceptionWindow(Exception exception)
        {
            InitializeComponent();
            MessageText.Text = exception.Message;
            DetailsText.Text = exception.ToString();
        }

        private void CopyToClipboard_Click(object sender, RoutedEventArgs e)
        {
            Clipboard.SetText(DetailsText.Text);
        }

        private void Close_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }
    }
}
