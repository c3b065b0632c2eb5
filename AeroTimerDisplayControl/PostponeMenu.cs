using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace AeroTimerDisplayControl
{
	/// <summary>
	/// Menu for possponing.
	/// </summary>
	class PostponeMenu : ContextMenu
	{
		/// <summary>
		/// Lock object for the double-checked creation of the single menu.
		/// </summary>
		private static readonly object syncRoot = new Object();
		private static PostponeMenu instance;
		/// <summary>
		/// The last prompt window that opened the menu; a click acts on this one only.
		/// </summary>
		private PromptWindow window;

		/// <summary>
		/// Singlton pattern to create the instance of this menu.
		/// </summary>
		public static PostponeMenu Instance
		{
			get
			{
				if (instance == null)
				{
					lock (syncRoot)
					{
						if (instance == null)
						{
							instance = new PostponeMenu();
						}
					}
				}
				return instance;
			}
		}

		/// <summary>
		/// Property of the the Prompt Window.
		/// </summary>
		public PromptWindow RelatedPromptWindow
		{
			set { window = value; }
		}

		/// <summary>
		/// Constructor.
		/// </summary>
		private PostponeMenu()
		{
			// The menu is built once with five fixed choices; each item's Tag holds the delay in
			// minutes that menuItem_Click reads back.
			this.FontFamily = new FontFamily("Microsoft YaHei");
			this.Style = Application.Current.Resources["AeroContextMenu"] as Style;
			this.Background = new LinearGradientBrush(Colors.White, Colors.LightBlue, 90);
			MenuItem minuteFiveItem = new MenuItem();
			minuteFiveItem.Header = "5 " + i18N.MinuteFull;
			minuteFiveItem.Tag = 5;
			MenuItem minuteTenItem = new MenuItem();
			minuteTenItem.Header = "10 " + i18N.MinuteFull;
			minuteTenItem.Tag = 10;
			MenuItem minuteTwentyItem = new MenuItem();
			minuteTwentyItem.Header = "20 " + i18N.MinuteFull;
			minuteTwentyItem.Tag = 20;
			MenuItem halfHourItem = new MenuItem();
			halfHourItem.Header = "30 " + i18N.MinuteFull;
			halfHourItem.Tag = 30;
			MenuItem oneHourItem = new MenuItem();
			oneHourItem.Header = "1 " + i18N.Hour;
			oneHourItem.Tag = 60;
			this.Items.Add(minuteFiveItem);
			this.Items.Add(minuteTenItem);
			this.Items.Add(minuteTwentyItem);
			this.Items.Add(halfHourItem);
			this.Items.Add(oneHourItem);
			foreach (MenuItem menuItem in this.Items)
			{
				menuItem.Click += new RoutedEventHandler(menuItem_Click);
			}
		}

		/// <summary>
		/// Start the new timer.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void menuItem_Click(object sender, RoutedEventArgs e)
		{
			// A postpone only starts a new countdown; it is refused while the timer is running or
			// being set, so a live countdown is never overwritten.
			if (window.RelatedAeroTimerDisplay.TimerEnabled || window.RelatedAeroTimerDisplay.IsSetting)
			{
				MessageBox.Show(i18N.CannotPostone, i18N.Error);
				return;
			}
			window.RelatedAeroTimerDisplay.StartTime = DateTime.Now;
			// Example: the 20-minute item sets the new time up to 20 minutes after now, and the
			// start to now, so progress runs across exactly those 20 minutes.
			window.RelatedAeroTimerDisplay.TimeUpTime = DateTime.Now.AddMinutes((int)((MenuItem)sender).Tag);
			window.RelatedAeroTimerDisplay.StartTiming();
			// The prompt closes only after the new timing has started.
			window.Close();
		}

	}
}
