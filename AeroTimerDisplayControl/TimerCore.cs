/*
 * Runs one countdown and drives its display from it. The constructor stores the start and time-up
 * times and the total length, then initDisplay shows the first values and, where the taskbar API
 * is supported, adds a thumbnail button and a preview; then a one-second timer starts. Each tick
 * computes the time left and a progress value from 0 to 1000, passes them to the display through
 * its Dispatcher, and calls timeUp when less than one second is left. timeUp runs the chosen
 * prompt action, then either cancels or moves timeUpTime forward by the loop type and restarts the
 * same timer.
 */
using System;
using System.Timers;
using AeroTimerDisplayControl.Properties;
using Microsoft.WindowsAPICodePack.Taskbar;
using System.Windows;
using System.IO;
using System.Diagnostics;
using System.Threading;
using Timer = System.Timers.Timer;

namespace AeroTimerDisplayControl
{
	/// <summary>
	/// Main logic of timer.
	/// </summary>
	public class TimerCore
	{
		private Timer coreTimer;
		private DateTime startTime;
		private DateTime timeUpTime;
		private AeroTimerDisplay display;
		private TabbedThumbnail displayThumbnail;
		private ThumbnailToolBarButton closeButton;
		/// <summary>
		/// Length of the current run in seconds (timeUpTime minus startTime). It is the divisor of
		/// the progress formula and is recomputed whenever a loop moves the times.
		/// </summary>
		private double totalSecond;
		/// <summary>
		/// Set once a time-up has been handled, so later ticks do nothing until timeUp clears it
		/// again.
		/// </summary>
		private bool timerUpProcessed;
		private readonly object timeUpLock = new object();

		/// <summary>
		/// Initialize the core timer.
		/// </summary>
		private void initCoreTimer()
		{
			coreTimer = new Timer();
			coreTimer.Elapsed += new ElapsedEventHandler(timerTick);
			coreTimer.Interval = 1000;
			// Cleared before Start so the first time-up of this timer is handled.
			timerUpProcessed = false;
			coreTimer.Start();
		}

		/// <summary>
		/// Initialize the display.
		/// </summary>
		private void initDisplay()
		{
			TimeSpan timeLeft = timeUpTime - DateTime.Now;
			// Progress on a 0 to 1000 scale. Example: totalSecond 100 and 51 seconds left gives
			// (51 - 1) * 1000 / 100 = 500, so 1000 - 500 = 500. The minus one makes progress reach
			// 1000 just as timeLeft drops below one second.
			int progressValue = 1000 - (int)((timeLeft.TotalSeconds - 1) * 1000 / totalSecond);
			display.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Normal, (Action)delegate() 
			{
				display.TimeLeftValueDay = timeLeft.Days;
				display.TimeLeftValueTime = timeLeft;
				display.Progress = progressValue;
			});
			if (TaskbarManager.IsPlatformSupported)
			{
				closeButton = new ThumbnailToolBarButton(AeroTimerDisplayControl.Properties.Resources.CancelTiming, i18N.CancelThisTimer);
				TaskbarManager.Instance.ThumbnailToolBars.AddButtons(display, closeButton);
				closeButton.Click += new EventHandler<ThumbnailButtonClickedEventArgs>(closeButton_Click);
				// Turns off WinForms cross-thread checking for the process before the thumbnail
				// objects are created.
				System.Windows.Forms.Control.CheckForIllegalCrossThreadCalls = false;
				// The preview's peek offset is the display's top-left corner relative to the main
				// window.
				Point displayLocation = display.TranslatePoint(new Point(0, 0),Application.Current.MainWindow);
				displayThumbnail = new TabbedThumbnail(Application.Current.MainWindow, display, new Vector(displayLocation.X, displayLocation.Y));
				displayThumbnail.SetWindowIcon(AeroTimerDisplayControl.Properties.Resources.Clock16);
				displayThumbnail.Title = "Aero Timer";
				displayThumbnail.TabbedThumbnailActivated += new EventHandler<TabbedThumbnailEventArgs>(displayThumbnail_TabbedThumbnailActivated);
				TaskbarManager.Instance.TabbedThumbnail.AddThumbnailPreview(displayThumbnail);
			}
		}

		/// <summary>
		/// Refresh the peek offset.
		/// </summary>
		public void RefreshPeekOffset()
		{
			// Call this after the display moves within the main window. It does nothing unless the
			// preview was added by initDisplay.
			if (TaskbarManager.IsPlatformSupported&&TaskbarManager.Instance.TabbedThumbnail.IsThumbnailPreviewAdded(displayThumbnail))
			{
				Point displayLocation = display.TranslatePoint(new Point(0, 0), Application.Current.MainWindow);
				displayThumbnail.PeekOffset = new Vector(displayLocation.X, displayLocation.Y);
			}
		}

		/// <summary>
		/// Handle button click event.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		void closeButton_Click(object sender, ThumbnailButtonClickedEventArgs e)
		{
			// CancelTiming does its UI work through Dispatcher.Invoke, so it can run on this new
			// thread.
			Thread thread = new Thread(new ThreadStart(CancelTiming));
			thread.Start();
		}

		/// <summary>
		/// Restore window and bring it to top.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		void displayThumbnail_TabbedThumbnailActivated(object sender, TabbedThumbnailEventArgs e)
		{
			Application.Current.MainWindow.WindowState = System.Windows.WindowState.Normal;
			// Setting Topmost to true and then false brings the window to the front without
			// keeping it pinned above other windows.
			Application.Current.MainWindow.Topmost = true;
			Application.Current.MainWindow.Topmost = false;
		}

		/// <summary>
		/// Handle the time tick event of the core timer.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void timerTick(Object sender, ElapsedEventArgs e)
		{
			// System.Timers.Timer raises Elapsed on a pool thread when no SynchronizingObject is
			// set. Because of that, all display changes go through the display's Dispatcher.
			TimeSpan timeLeft = timeUpTime - DateTime.Now;
			int progressValue = 1000 - (int)((timeLeft.TotalSeconds - 1) * 1000 / totalSecond);
			display.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Normal, (Action)delegate()
			{
				display.TimeLeftValueDay = timeLeft.Days;
				display.TimeLeftValueTime = timeLeft;
				display.Progress = progressValue;
				if (TaskbarManager.IsPlatformSupported && display.DisplayInTaskbar && Application.Current.MainWindow != null && Application.Current.MainWindow.ShowInTaskbar)
				{
					// Taskbar colour by progress: 0 to 750 is Normal, 751 to 900 is Paused and 901
					// to 1000 is Error. Any other value is sent to the taskbar as 1000. The
					// display itself still gets the raw value.
					if (progressValue >= 0 && progressValue <= 750)
					{
						TaskbarManager.Instance.SetProgressState(TaskbarProgressBarState.Normal, Application.Current.MainWindow);
					}
					else if (progressValue > 750 && progressValue <= 900)
					{
						TaskbarManager.Instance.SetProgressState(TaskbarProgressBarState.Paused, Application.Current.MainWindow);
					}
					else if(progressValue > 900 && progressValue <= 1000)
					{
						TaskbarManager.Instance.SetProgressState(TaskbarProgressBarState.Error, Application.Current.MainWindow);
					}
					else
					{
						progressValue = 1000;
					}
					TaskbarManager.Instance.SetProgressValue(progressValue, 1000, Application.Current.MainWindow);
				}
			});
			if (TaskbarManager.IsPlatformSupported)
			{
				displayThumbnail.InvalidatePreview();
			}
			//Show prompt when time up.
			if (timeLeft.TotalSeconds < 1)
			{
				timeUp();
			}
		}

		/// <summary>
		/// Deal with the time up event.
		/// It will check the loop type and start timer again if we have loop.
		/// </summary>
		private void timeUp()
		{
			// The check and the set are one step, so two ticks at once cannot both pass.
			lock (timeUpLock)
			{
				if (timerUpProcessed)
				{
					return;
				}
				timerUpProcessed = true;
			}
			coreTimer.Stop();
			// Window, balloon and RunApp methods fall through to the loop handling below. EndApp,
			// Shutdown, Sleep and Hibernate cancel the timer and return, so they never loop.
			switch (display.TimerPromptMethod.Method)
			{
				case PromptMethod.Methods.Window:
					showTimeUpWindow(display.TimerPromptMethod.IsWindowOnTop, display.TimerPromptMethod.PromptText, false, false, null);
					break;
				case PromptMethod.Methods.WindowAndSound:
					showTimeUpWindow(display.TimerPromptMethod.IsWindowOnTop, display.TimerPromptMethod.PromptText, true, display.TimerPromptMethod.IsSoundLoop, display.TimerPromptMethod.URL);
					break;
				case PromptMethod.Methods.Balloon:
					showBalloon(display.TimerPromptMethod.PromptText, false, false, null);
					break;
				case PromptMethod.Methods.BalloonAndSound:
					showBalloon(display.TimerPromptMethod.PromptText, true, display.TimerPromptMethod.IsSoundLoop, display.TimerPromptMethod.URL);
					break;
				case PromptMethod.Methods.RunApp:
					// When RunApp is false, this time-up skips the launch and only sets the flag.
					// Every later time-up then launches the program. The launch and its error box
					// run on their own thread, so a failure does not hold up the timer thread.
					if (display.RunApp)
					{
						new Thread(() =>
						{
							try
							{
								Process.Start(display.TimerPromptMethod.URL);
							}
							catch
							{
								MessageBox.Show(String.Format(i18N.CheckFileExists, display.TimerPromptMethod.URL), i18N.RunAppError);
							}
						}).Start();
						display.RunApp = true;
					}
					else
					{
						display.RunApp = true;
					}
					break;
				case PromptMethod.Methods.EndApp:
					this.CancelTiming();
					Process taskkill = new Process();
					taskkill.StartInfo.FileName = "taskkill";
					// Builds, for example, /im "notepad.exe" /f. Path.GetFileName drops the folder
					// part, so the match is by image name only; /f is added only when forced
					// ending is chosen.
					taskkill.StartInfo.Arguments = "/im \"" + Path.GetFileName(display.TimerPromptMethod.URL) + "\"" + (display.TimerPromptMethod.IsForceEndApp ? " /f" : "");
					taskkill.StartInfo.UseShellExecute = false;
					taskkill.StartInfo.CreateNoWindow = true;
					try
					{
						new Thread(() => taskkill.Start()).Start();
					}
					catch 
					{
					}
					return;
				case PromptMethod.Methods.Shutdown:
					this.CancelTiming();
					Process shutdown = new Process();
					shutdown.StartInfo.CreateNoWindow = true;
					shutdown.StartInfo.UseShellExecute = false;
					shutdown.StartInfo.FileName = "shutdown";
					// Shuts down, forces applications to close and waits 30 seconds.
					shutdown.StartInfo.Arguments = "/s /f /t 30";
					shutdown.Start();
					return;
				case PromptMethod.Methods.Sleep:
					this.CancelTiming();
					showBalloon(i18N.GoingToSleep, false, false, null);
					// A one-shot 30-second timer gives the balloon time to show before the machine
					// suspends. The two true arguments force the suspend and turn off wake events.
					Timer sleepTimer = new Timer();
					sleepTimer.Interval = 30000;
					sleepTimer.Enabled = true;
					sleepTimer.AutoReset = false;
					sleepTimer.Elapsed += new ElapsedEventHandler((object sender, ElapsedEventArgs e) => System.Windows.Forms.Application.SetSuspendState(System.Windows.Forms.PowerState.Suspend, true, true));
					return;
				case PromptMethod.Methods.Hibernate:
					this.CancelTiming();
					showBalloon(i18N.GoingToHibernate, false, false, null);
					Timer hibernateTimer = new Timer();
					hibernateTimer.Interval = 30000;
					hibernateTimer.Enabled = true;
					hibernateTimer.AutoReset = false;
					hibernateTimer.Elapsed += new ElapsedEventHandler((object sender, ElapsedEventArgs e) => System.Windows.Forms.Application.SetSuspendState(System.Windows.Forms.PowerState.Hibernate, true, true));
					return;
			}
			switch (display.TimerPromptMethod.LoopType)
			{
				case PromptMethod.LoopTypes.NoLoop:
					CancelTiming();
					return;
				case PromptMethod.LoopTypes.Day:
					// The do-while always adds at least one step and repeats until the time is no
					// longer in the past. Example: a 08:00 time-up handled after the machine was
					// off until 09:00 two days later moves to 08:00 the next day. The run's start
					// then becomes now.
					do
					{
						timeUpTime = timeUpTime.AddDays(1);
					} while (timeUpTime.CompareTo(DateTime.Now) < 0);
					startTime = DateTime.Now;
					break;
				case PromptMethod.LoopTypes.Week:
					do
					{
						timeUpTime = timeUpTime.AddDays(7);
					} while (timeUpTime.CompareTo(DateTime.Now) < 0);
					startTime = DateTime.Now;
					break;
				case PromptMethod.LoopTypes.Month:
					do
					{
						timeUpTime = timeUpTime.AddMonths(1);
					} while (timeUpTime.CompareTo(DateTime.Now) < 0);
					startTime = DateTime.Now;
					break;
				case PromptMethod.LoopTypes.Period:
					// Moving both times by the same period keeps totalSecond equal to the original
					// length. Example: with a 600-second period and the time-up 1500 seconds late,
					// both times move by 1800 seconds.
					do
					{
						timeUpTime = timeUpTime.AddSeconds(totalSecond);
						startTime = startTime.AddSeconds(totalSecond);
					} while (timeUpTime.CompareTo(DateTime.Now) < 0);
					break;
			}
			// Cleared here, with the timer stopped, so the next due time can be handled again
			// after Start.
			timerUpProcessed = false;
			coreTimer.Start();
			TimeSpan timeLeft = timeUpTime - DateTime.Now;
			// For day, week and month loops the start was reset to now, so the progress bar starts
			// again from 0 over the new length.
			totalSecond = (timeUpTime - startTime).TotalSeconds;
			display.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Normal, (Action)delegate()
			{
				display.TimeLeftValueDay = timeLeft.Days;
				display.TimeLeftValueTime = timeLeft;
				display.TimeUpTime = timeUpTime;
				display.StartTime = startTime;
			});
		}

		/// <summary>
		/// Show time-up-prompt window.
		/// </summary>
		/// <param name="isOnTop"></param>
		/// <param name="promptText"></param>
		/// <param name="isPlaySound"></param>
		/// <param name="isSoundLoop"></param>
		/// <param name="url"></param>
		private void showTimeUpWindow(bool isOnTop, String promptText, bool isPlaySound, bool isSoundLoop, String url)
		{
			// Send priority makes the window get created on the UI thread ahead of normal
			// dispatcher work. A pool thread cannot own a WPF window.
			display.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Send, (Action)delegate()
			{
				PromptWindow promptWindow = new PromptWindow(isOnTop, promptText, isPlaySound, isSoundLoop, url, timeUpTime, display);
				promptWindow.Show();
			});
		}

		/// <summary>
		/// Show time-up balloon.
		/// </summary>
		/// <param name="promptText"></param>
		/// <param name="isPlaySound"></param>
		/// <param name="isSoundLoop"></param>
		/// <param name="url"></param>
		private void showBalloon(String promptText, bool isPlaySound, bool isSoundLoop, String url)
		{
			display.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Send, (Action)delegate()
			{
				BalloonWindow balloonWindow = new BalloonWindow(promptText, isPlaySound, isSoundLoop, url);
				balloonWindow.Show();
			});
		}

		/// <summary>
		/// Cancel this timer.
		/// </summary>
		public void CancelTiming()
		{
			// Stopping the timer first keeps more ticks from running during the reset. Any
			// exception from removing the preview is ignored, so the display is still reset.
			coreTimer.Stop();
			try
			{
				if (TaskbarManager.IsPlatformSupported)
				{
					TaskbarManager.Instance.TabbedThumbnail.RemoveThumbnailPreview(displayThumbnail);
				}
			}
			catch
			{
			}
			display.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Normal, (Action)delegate()
			{
				display.TimerEnabled = false;
				display.Progress = 0;
				// Only the timer that holds the taskbar progress clears it, gives up
				// DisplayInTaskbar and raises the find-timer event.
				if (TaskbarManager.IsPlatformSupported && display.DisplayInTaskbar && Application.Current.MainWindow != null)
				{
					TaskbarManager.Instance.SetProgressState(TaskbarProgressBarState.NoProgress, Application.Current.MainWindow);
					display.DisplayInTaskbar = false;
					display.RaiseFindTimerToDisplayProgressEvent();
				}
				display.RaiseCanceledTimingEvent();
			});
		}

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="startTime"></param>
		/// <param name="timeUpTime"></param>
		/// <param name="display"></param>
		public TimerCore(DateTime startTime, DateTime timeUpTime, AeroTimerDisplay display)
		{
			this.startTime = startTime;
			this.timeUpTime = timeUpTime;
			this.display = display;
			// totalSecond must be set before initDisplay, which divides by it. initDisplay runs
			// before initCoreTimer so the first values show before the first tick.
			this.totalSecond = (timeUpTime - startTime).TotalSeconds;
			initDisplay();
			initCoreTimer();
		}
	}
}
