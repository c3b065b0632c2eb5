using System;
using System.Windows;
using System.Windows.Media;
using System.Timers;
using System.IO;
using System.ComponentModel;
using AeroTimerDisplayControl.Properties;
using Microsoft.WindowsAPICodePack.Taskbar;
using System.Threading;
using System.Windows.Controls;
using Timer = System.Timers.Timer;

namespace AeroTimerDisplayControl
{
	/// <summary>
	/// PromptWindow.xaml 的交互逻辑
	/// </summary>
	public partial class PromptWindow : Microsoft.WindowsAPICodePack.Shell.GlassWindow
	{
		private String promptText;
		private bool isPlaySound;
		private String url;
		private bool isSoundLoop;
		private bool isOnTop;
		private DateTime timeUpTime;
		private Timer clockTimer = new Timer();

		/// <summary>
		/// Default constructor.
		/// </summary>
		public PromptWindow()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Property of the content displayed.
		/// </summary>
		public String PromptText
		{
			get { return promptText; }
		}

		/// <summary>
		/// Constructor with parameters.
		/// </summary>
		/// <param name="isOnTop"></param>
		/// <param name="promptText"></param>
		/// <param name="isPlaySound"></param>
		/// <param name="isSoundLoop"></param>
		/// <param name="url"></param>
		/// <param name="timeUpTime"></param>
		/// <param name="display"></param>
		public PromptWindow(bool isOnTop, String promptText, bool isPlaySound, bool isSoundLoop, String url, DateTime timeUpTime, AeroTimerDisplay display)
		{
			// The six leading spaces indent the first line of the prompt; the empty check in
			// Window_Loaded trims them off, so a blank prompt still hides the text area.
			this.promptText = "      " + promptText;
			this.isPlaySound = isPlaySound;
			this.isOnTop = isOnTop;
			this.url = url;
			this.isSoundLoop = isSoundLoop;
			this.timeUpTime = timeUpTime;
			this.RelatedAeroTimerDisplay = display;
			InitializeComponent();
		}

		/// <summary>
		/// Property of the AeroTimerDisplay that is the timer of this window. It provides the color of this window.
		/// </summary>
		public AeroTimerDisplay RelatedAeroTimerDisplay
		{
			get;
			set;
		}

		/// <summary>
		/// Play the loop of the music file.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void mediaElement_player_MediaEnded(object sender, RoutedEventArgs e)
		{
			mediaElement_player.Position = new TimeSpan(0);
			mediaElement_player.Play();
		}

		bool isWinXP;

		/// <summary>
		/// Determine the system is WinXP.
		/// </summary>
		/// <param name="e"></param>
		protected override void OnSourceInitialized(EventArgs e)
		{
			try
			{
				base.OnSourceInitialized(e);
			}
			catch
			{
				// The glass base class throws here when glass is not supported; the flag then
				// makes Window_Loaded fall back to the system caption brush.
				isWinXP = true;
			}
		}

		/// <summary>
		/// Initialize the window.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Window_Loaded(object sender, RoutedEventArgs e)
		{
			// With no prompt text the lower row is hidden and the window shrinks from 380 to 240.
			if (promptText.Trim() == "")
			{
				this.Height = 240;
				grid_promptText.Visibility = Visibility.Hidden;
			}
			if (!isWinXP && Microsoft.WindowsAPICodePack.Shell.GlassWindow.AeroGlassCompositionEnabled)
			{
				this.SetAeroGlassTransparency();
			}
			else
			{
				this.Background = SystemColors.GradientActiveCaptionBrush;
			}
			clockTimer.Interval = 1000;
			// System.Timers.Timer raises Elapsed on a pool thread, so the handler marshals the
			// label update to the dispatcher.
			clockTimer.Elapsed += new ElapsedEventHandler(clockTimer_Elapsed);
			clockTimer.Start();
			label_timeUpTime.Content = timeUpTime.ToString("yyyy.M.d  H:mm:ss");
			label_currentTime.Content = DateTime.Now.ToString("yyyy.M.d  H:mm:ss");
			// The strip takes the owning timer's scheme colour, so RelatedAeroTimerDisplay must be
			// set before the window loads; the default constructor leaves it null.
			shape_color.Fill = new SolidColorBrush(ColorScheme.SchemesList[RelatedAeroTimerDisplay.ColorSchemeIndex].BackgroundColor);
			// Setting Topmost to true first brings the window to the front even when isOnTop is
			// false.
			this.Topmost = true;
			this.Topmost = isOnTop;
			if (isSoundLoop)
			{
				// The handler is attached before Source is set, so a looping sound rewinds from
				// its first end.
				mediaElement_player.MediaEnded += new RoutedEventHandler(mediaElement_player_MediaEnded);
			}
			// The MediaElement has LoadedBehavior Play, so setting Source starts playback; a
			// missing file plays nothing and shows no error.
			if (isPlaySound && File.Exists(url))
			{
				try
				{
					mediaElement_player.Source = new Uri(url); 
				}
				catch
				{
					MessageBox.Show(i18N.SoundError, i18N.Error);
				}
			}
		}

		/// <summary>
		/// Display the time.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void clockTimer_Elapsed(object sender, ElapsedEventArgs e)
		{
			Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Normal, (Action)delegate()
			{
				label_currentTime.Content = DateTime.Now.ToString("yyyy.M.d  H:mm:ss");
			});
		}

		/// <summary>
		/// Stop the music and the clock.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Window_Closing(object sender, CancelEventArgs e)
		{
			// UnloadedBehavior is Manual, so the player has to be closed here or the sound keeps
			// playing after the window is gone.
			mediaElement_player.Close();
			clockTimer.Stop();
		}

		/// <summary>
		/// Deal with the change of glass composition.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void GlassWindow_AeroGlassCompositionChanged(object sender, Microsoft.WindowsAPICodePack.Shell.AeroGlassCompositionChangedEventArgs e)
		{
			if (e.GlassAvailable)
			{
				this.SetAeroGlassTransparency();
				// When composition comes back, glass has to be applied again; otherwise the
				// fallback brush stays.
				this.ResetAeroGlass();
			}
			else
			{
				this.Background = SystemColors.GradientActiveCaptionBrush;
			}
		}

		/// <summary>
		/// Close the window.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void button_close_Click(object sender, RoutedEventArgs e)
		{
			this.Close();
		}

		/// <summary>
		/// Close the application.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void button_exitApp_Click(object sender, RoutedEventArgs e)
		{
			Application.Current.Shutdown();
		}

		/// <summary>
		/// Show menu for postponing.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void button_postpone_Click(object sender, RoutedEventArgs e)
		{
			// The menu is shared by all prompt windows, so the target is re-pointed to this window
			// before each opening.
			PostponeMenu.Instance.RelatedPromptWindow = this;
			PostponeMenu.Instance.IsOpen = true;
		}
	}
}
