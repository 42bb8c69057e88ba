/*
 * Runs the main window alongside a system tray icon. The constructor loads four status icons and
 * builds the tray menu, but the tray icon stays hidden until WorkflowInitialized shows it.
 * WorkflowInitialized also subscribes to the view model's service-state event, which swaps the
 * icon on each change. Closing the window only hides it; the tray menu or a double-click brings it
 * back, and Exit in that menu shuts the application down.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using NorviVan.Properties;
using NorviVan.ViewModel;
using NorviVan.Views;
using NorviVan.Communication;


namespace NorviVan.Views
{
	public partial class MainWindow : System.Windows.Window
	{
		private NotifyIcon	m_notifyIcon;
		private Icon		m_iconNormal;
		private Icon		m_iconConnected;
		private Icon		m_iconAlmostConnected;
		private Icon		m_iconDisconnected;

		public MainWindow()
		{
			// Sends the system close command through SystemCommands.CloseWindow, so it ends up in
			// Window_Closing and hides the window rather than closing it.
			CommandBindings.Add(new CommandBinding(SystemCommands.CloseWindowCommand, OnCloseWindow));

			InitializeComponent();
			InitializeSystemTrayIcon();
		}

		void InitializeSystemTrayIcon()
		{
			string baseDirectory = AppDomain.CurrentDomain.BaseDirectory;
			m_iconNormal  = new Icon(Path.Combine(baseDirectory, "Images/AlmostConnected.ico"));
			m_iconConnected  = new Icon(Path.Combine(baseDirectory, "Images/Connected.ico"));
			m_iconAlmostConnected  = new Icon(Path.Combine(baseDirectory, "Images/AlmostConnected.ico"));
			m_iconDisconnected = new Icon(Path.Combine(baseDirectory, "Images/NotConnected.ico"));

			m_notifyIcon				= new NotifyIcon();
			m_notifyIcon.Text			= Properties.Resources.MainWindow_Title;
			m_notifyIcon.Icon			= m_iconNormal;
			// Item order matters: RefreshLocalizableContent addresses entries by index 0, 1 and 3,
			// with the separator at 2.
			m_notifyIcon.ContextMenu	= new ContextMenu(new MenuItem[] { new MenuItem(Properties.Resources.SystemTray_ContextMenu_Open,	   (s, e) => { OpenWindow(); }),
																		   new MenuItem(Properties.Resources.SystemTray_ContextMenu_Options,(s, e) => { CommunicatorViewModel.ShowOptions(); }),
																		   new MenuItem("-"),
																		   new MenuItem(Properties.Resources.SystemTray_ContextMenu_Exit,	   (s, e) => { App.Current.Shutdown(); }) });
			m_notifyIcon.ContextMenu.MenuItems[0].DefaultItem = true;
			// Resource strings are read again each time the menu opens, so a language change shows
			// without rebuilding the menu.
			m_notifyIcon.ContextMenu.Popup += (s, e) => { RefreshLocalizableContent(); };
			m_notifyIcon.MouseDoubleClick +=  (s, e) => { OpenWindow(); };
		}

		internal void RefreshLocalizableContent()
		{
			m_notifyIcon.ContextMenu.MenuItems[0].Text = Properties.Resources.SystemTray_ContextMenu_Open;
			m_notifyIcon.ContextMenu.MenuItems[1].Text = Properties.Resources.SystemTray_ContextMenu_Options;
			m_notifyIcon.ContextMenu.MenuItems[3].Text = Properties.Resources.SystemTray_ContextMenu_Exit;
		}

		void OpenWindow()
		{
			// Show alone would leave a minimized window minimized, so the state is reset and the
			// window activated to bring it to the front.
			Show();
			WindowState = WindowState.Normal;
			Activate();
		}

		internal void WorkflowInitialized()
		{
			SetSystemTrayIcon();
			m_notifyIcon.Visible = true;
			// Each call adds another subscription; the handler reads the current status from the
			// view model rather than taking a value from the event.
			App.Current.ViewModel.OnServicesStateChanged += () => { SetSystemTrayIcon(); };
		}

		private void SetSystemTrayIcon()
		{
			// A status outside these three cases leaves the current icon unchanged.
			switch (App.Current.ViewModel.ServicesStatus)
			{
				case NorviVan.Communication.EServiceStatus.SERVICE_STATUS_CONNECTED:
					m_notifyIcon.Icon = m_iconConnected;
					break;

				case NorviVan.Communication.EServiceStatus.SERVICE_STATUS_ALMOST_CONNECTED:
					m_notifyIcon.Icon = m_iconAlmostConnected;
					break;

				case NorviVan.Communication.EServiceStatus.SERVICE_STATUS_DISCONNECTED:
					m_notifyIcon.Icon = m_iconDisconnected;
					break;
			}
		}

		private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Cancelling keeps the window object alive so the tray icon can reopen it.
			e.Cancel = true;
			Hide();
		}

		private void Window_Closed(object sender, EventArgs e)
		{
			if (m_notifyIcon != null)
			{
				// Disposing takes the icon out of the notification area.
				m_notifyIcon.Dispose();
			}
		}

		private void OnCloseWindow(Object target, ExecutedRoutedEventArgs e)
		{
			SystemCommands.CloseWindow(this);
		}

		private void Window_MouseDown(object sender, MouseButtonEventArgs e)
		{
			if (e.ChangedButton == MouseButton.Left)
			{
				// DragMove works only while the left button is held, hence the check.
				DragMove();
			}
		}

		private void Window_PreviewKeyDown(object sender, System.Windows.Input.KeyEventArgs e)
		{
			// Modifiers must equal Control exactly, so Ctrl+Shift+L does not toggle. The preview
			// event sees the key before focused child controls do.
			if (e.Key == Key.L && e.KeyboardDevice.Modifiers == ModifierKeys.Control)
			{
				App.Current.ViewModel.DebugMode = !App.Current.ViewModel.DebugMode;
			}
		}
	}
}
