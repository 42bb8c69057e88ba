/*
 * Base for view models that raises PropertyChanged synchronously through the dispatcher of the
 * calling thread.
 */
using System;
using System.ComponentModel;
using System.Windows.Threading;

namespace NorviVan.ViewModel
{
    abstract class ViewModelBase : INotifyPropertyChanged
    {

        #region INotifyPropertyChanged Members
        public event PropertyChangedEventHandler PropertyChanged;
        #endregion

        #region "common methods.."
        protected void RaisePropertyChanged(string propertyName)
        {

            if (this.PropertyChanged != null)
            {
                // CurrentDispatcher is the calling thread's own dispatcher, created if absent, so
                // handlers run synchronously on the thread that raised the change.
                Dispatcher.CurrentDispatcher.Invoke((Action)(() =>
                {

                    this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
                }));
            }
        }
        #endregion
    }
}
