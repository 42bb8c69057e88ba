using System.Windows;

namespace NorviVan.Views
{
    /// <summary>
    /// Options window; its data context is an OptionsViewModel, whose Save command closes it.
    /// </summary>
    public partial class OptionsWindow : Window
    {
        public OptionsWindow()
        {
            InitializeComponent();
        }
    }
}
