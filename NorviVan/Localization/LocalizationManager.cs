using System.ComponentModel;
using System.Globalization;
using System.Threading;
using NorviVan.Properties;

namespace NorviVan.Localization
{
    /// <summary>
    /// Holds the UI culture of the resource texts. The views bind their texts through the
    /// indexer of Instance, so they follow a change of UICulture.
    /// </summary>
    public sealed class LocalizationManager : INotifyPropertyChanged
    {
        public static LocalizationManager Instance { get; } = new LocalizationManager();

        public event PropertyChangedEventHandler PropertyChanged;

        public static CultureInfo UICulture
        {
            set
            {
                Resources.Culture = value;
                Thread.CurrentThread.CurrentUICulture = value;
                CultureInfo.DefaultThreadCurrentUICulture = value;
                if (Instance.PropertyChanged != null)
                {
                    Instance.PropertyChanged(Instance, new PropertyChangedEventArgs("Item[]"));
                }
            }
        }

        public string this[string strName]
        {
            get { return Resources.ResourceManager.GetString(strName, Resources.Culture); }
        }
    }
}
