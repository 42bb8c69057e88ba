using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Windows;

namespace NorviVan.ViewModel
{
    /// <summary>
    /// Observable collection whose change notifications always reach the views on the UI thread.
    /// </summary>
    public class ThreadSafeObservableCollection<T> : ObservableCollection<T>
    {
        protected override void OnCollectionChanged(NotifyCollectionChangedEventArgs e)
        {
            if (Application.Current != null && !Application.Current.Dispatcher.CheckAccess())
            {
                Application.Current.Dispatcher.Invoke(() => base.OnCollectionChanged(e));
            }
            else
            {
                base.OnCollectionChanged(e);
            }
        }
    }
}
