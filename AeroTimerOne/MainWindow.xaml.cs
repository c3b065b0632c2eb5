/*
 * Hosts the timer display in a draggable window that snaps to the work-area edges, and keeps the
 * timer's state in application settings across exits, suspends and restarts. Window_Loaded wires
 * the exit, session and power handlers, restores saved state, shows the tray icon and, where the
 * taskbar API exists, builds a jump list. The needWakeup flag is shared by the power, unlock,
 * cancel and load code to tell a wake reload from a normal start. Whether the window has a taskbar
 * button follows displayProgressInTaskbar, kept in step with the display's DisplayInTaskbar.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Microsoft.Win32;
using Microsoft.WindowsAPICodePack.Taskbar;
using AeroTimerDisplayControl;

namespace AeroTimerOne
{
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Backing field for displayProgressInTaskbar; it starts true, so the window shows in the
        /// taskbar until settings or the platform check turn it off.
        /// </summary>
        private bool _displayProgressInTaskbar = true;
        /// <summary>
        /// True from a suspend until resume or unlock has reloaded settings; while set, cancel does
        /// not save and loadSettings does not start minimized.
        /// </summary>
        private bool needWakeup = false;

        public MainWindow()
        {
            InitializeComponent();
        }

        private void Window_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // DragMove throws when the left button is no longer down, and the catch swallows
                // that so a quick click does nothing.
                this.DragMove();
            }
            catch
            {
                ;
            }
        }

        /// <summary>
        /// 当父窗口拖动到桌面边缘时自动吸附
        /// </summary>
        private void snapToBorder(int snapMargin)
        {
            // Snapping runs only for a window in normal state that is not at the (-32000, -32000)
            // position, so minimizing or maximizing never rewrites the coordinates.
            if (this.WindowState != WindowState.Normal || this.Top == -32000 && this.Left == -32000)
            {
                return;
            }
            double workAreaWidth, workAreaHeight;
            workAreaWidth = System.Windows.SystemParameters.WorkArea.Width;
            workAreaHeight = System.Windows.SystemParameters.WorkArea.Height;

            // snap to left
            if (this.Left < snapMargin)
            {
                this.Left = 0;
            }

            // snap to up
            if (this.Top < snapMargin)
            {
                this.Top = 0;
            }

            // snap to right
            if (workAreaWidth < (this.Left + this.Width + snapMargin))
            {
                // With margin 10, work width 1920 and window width 300, Left 1615 gives 1925 >
                // 1920, so Left becomes 1620 and the buttons move left; Left 1600 gives 1910 and
                // they stay on the right.
                this.Left = workAreaWidth - this.Width;
                moveToolButtons(false);
            }
            else
            {
                moveToolButtons(true);
            }

            // snap to down
            if (workAreaHeight < (this.Top + this.Height + snapMargin))
            {
                this.Top = workAreaHeight - this.Height;
            }
        }

        /// <summary>
        /// 在窗口贴近右侧边缘时，移动后退和设置按钮到左侧
        /// </summary>
        private void moveToolButtons(bool onRight)
        {
            Thickness displayBorderMargin, stackPanelMargin;
            if (onRight)
            {
                // The margins mirror each other: the display border leaves 26 units on the side
                // where the buttons sit, and the button panel is pushed 212 units in from the
                // opposite edge.
                displayBorderMargin = new Thickness(8, 8, 26, 8);
                stackPanelMargin = new Thickness(212, 7, 1, 6);
            }
            else
            {
                displayBorderMargin = new Thickness(26, 8, 8, 8);
                stackPanelMargin = new Thickness(1, 7, 212, 6);
            }

            border_aeroTimerDisplay.Margin = displayBorderMargin;
            stackPanel_buttons.Margin = stackPanelMargin;
        }

        private void Window_LocationChanged(object sender, EventArgs e)
        {
            snapToBorder(10);
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            Application.Current.Exit += new ExitEventHandler(App_Exit);

            aeroTimerDisplay.ApplyColorScheme(11);
            loadSettings();

            AeroTimerOneTrayIcon.Instance.Show();

            if (TaskbarManager.IsPlatformSupported)
            {
                // loadSettings may already have hidden the window for a minimized start, in which
                // case initJumpList adds nothing.
                initJumpList();
            }
            else
            {
                // Without taskbar support the window stays out of the taskbar, and the display
                // hides its own taskbar toggle.
                this.displayProgressInTaskbar = false;
                aeroTimerDisplay.ShowDisplayInTaskbarButton = false;
            }

            SystemEvents.SessionSwitch += new SessionSwitchEventHandler(SystemEvents_SessionSwitch);
            SystemEvents.PowerModeChanged += new PowerModeChangedEventHandler(SystemEvents_PowerModeChanged);

            AeroTimerOneTrayIcon.Instance.AutoCheckUpdate();
        }

        /// <summary>
        /// 初始化任务栏上的程序跳转列表
        /// </summary>
        private void initJumpList()
        {
            // Only a visible window builds the jump list: two links to executables in the startup
            // folder, each using its own first icon, and one web link using an icon from the
            // system Shell32.dll.
            if (this.IsVisible)
            {
                JumpList jumpList = JumpList.CreateJumpList();
                jumpList.AddUserTasks(new JumpListTask[]{ new JumpListLink(System.Windows.Forms.Application.StartupPath + "\\AeroTimerPlus.exe", "Aero Timer Plus")
                                                          {IconReference = new Microsoft.WindowsAPICodePack.Shell.IconReference(System.Windows.Forms.Application.StartupPath + "\\AeroTimerPlus.exe", 0)} });
                jumpList.AddUserTasks(new JumpListTask[]{ new JumpListLink(System.Windows.Forms.Application.StartupPath + "\\AeroTimerOne.exe","Aero Timer One")
                                                            {IconReference = new Microsoft.WindowsAPICodePack.Shell.IconReference(System.Windows.Forms.Application.StartupPath + "\\AeroTimerOne.exe", 0)} });
                jumpList.AddUserTasks(new JumpListTask[]{ new JumpListLink("http://timer-home.example", "Aero Timer Web") 
                                                            {IconReference = new Microsoft.WindowsAPICodePack.Shell.IconReference(Environment.GetFolderPath(Environment.SpecialFolder.System) + "\\Shell32.dll", 220)} });
                try
                {
                    // Any exception while publishing the jump list is caught and ignored.
                    jumpList.Refresh();
                }
                catch{;}
            }
        }

        private void App_Exit(object sender, ExitEventArgs e)
        {
            // Runs on application exit, including the Shutdown from the close button, so the timer
            // state is saved there too.
            AeroTimerOneTrayIcon.Instance.Dispose();
            saveSettings();
        }

        /// <summary>
        /// 保存当前设置（停止计时时）
        /// </summary>
        private void saveSettings()
        {
            // The window's taskbar choice is copied into the display first, so Store, which is
            // handed the display, records that choice.
            aeroTimerDisplay.DisplayInTaskbar = displayProgressInTaskbar;
            TimerSetting ts = new TimerSetting();
            ts.Store(this.aeroTimerDisplay);
            AeroTimerOne.Properties.Settings.Default.AeroTimer = ts;
            AeroTimerOne.Properties.Settings.Default.Save();
        }

        /// <summary>
        /// 加载上次设置（程序启动时或者电脑唤醒时）
        /// </summary>
        private void loadSettings()
        {
            // When the flag is set, Upgrade pulls user settings from an earlier version, and the
            // cleared flag is saved at once so this runs only one time.
            if (AeroTimerOne.Properties.Settings.Default.SettingsNeedUpgrade)
            {
                AeroTimerOne.Properties.Settings.Default.Upgrade();
                AeroTimerOne.Properties.Settings.Default.SettingsNeedUpgrade = false;
                AeroTimerOne.Properties.Settings.Default.Save();
            }

            if (AeroTimerOne.Properties.Settings.Default.AeroTimer != null)
            {
                TimerSetting ts = AeroTimerOne.Properties.Settings.Default.AeroTimer;
                ts.Restore(this.aeroTimerDisplay);

                // A restored running timer resumes; otherwise the display shows its active-timer
                // window, as it also does when no record was ever saved.
                if (aeroTimerDisplay.TimerEnabled)
                {
                    aeroTimerDisplay.ResumeTiming();
                }
                else
                {
                    aeroTimerDisplay.ShowActiveTimerWindow();
                }

                this.displayProgressInTaskbar = aeroTimerDisplay.DisplayInTaskbar;
            }
            else
            {
                aeroTimerDisplay.ShowActiveTimerWindow();
            }

            // During a wake reload needWakeup is still true, because callers clear it only after
            // this method returns, so a start-minimized setting applies only at program start.
            if (AeroTimerOne.Properties.Settings.Default.StartAsMini && !needWakeup)
            {
                this.WindowState = WindowState.Minimized;
                // Minimized with taskbar display off, the window is also hidden, so it leaves no
                // taskbar button.
                if (!this.displayProgressInTaskbar)
                {
                    this.Hide();
                }
            }

            if (AeroTimerOne.Properties.Settings.Default.LimitMemoryUsage)
            {
                MemoryFlush.RAMFlush.Flush(10000);
            }
        }

        /// <summary>
        /// 电脑睡眠时的处理程序
        /// </summary>
        void SystemEvents_PowerModeChanged(object sender, PowerModeChangedEventArgs e)
        {
            if (e.Mode == PowerModes.Suspend)
            {
                // State is saved before the timer is cancelled, and needWakeup is set first so
                // that, if cancelling raises CanceledTiming, that handler does not save again.
                saveSettings();
                needWakeup = true;
                aeroTimerDisplay.CancelTiming();
            }
            // A wake with no lock brings no unlock, so the timer is reloaded here; an unlock after
            // this reload only shows the window.
            else if (e.Mode == PowerModes.Resume && needWakeup)
            {
                loadSettings();
                needWakeup = false;
            }
        }

        /// <summary>
        /// 锁屏时隐藏窗口，解除时显示窗口
        /// </summary>
        void SystemEvents_SessionSwitch(object sender, SessionSwitchEventArgs e)
        {
            if (e.Reason == SessionSwitchReason.SessionUnlock)
            {
                // Unlock work runs on a new thread so the event handler returns at once; that
                // thread waits a second before acting.
                System.Threading.Thread thread = new System.Threading.Thread(doAtSessionUnlock);
                thread.Start();
            }
            else if (e.Reason == SessionSwitchReason.SessionLock)
            {
                this.Hide();
            }
        }

        /// <summary>
        /// 桌面解锁时执行（如果是电脑睡眠时重载设置）
        /// </summary>
        private void doAtSessionUnlock()
        {
            System.Threading.Thread.Sleep(1000);

            // Show and loadSettings touch the window and its controls, so they run through the
            // window's dispatcher rather than on the worker thread.
            this.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Normal, new Action(
                delegate()
                {
                    this.Show();
                    if (needWakeup)
                    {
                        loadSettings();
                        needWakeup = false;
                    }
                }));
        }

        private void aeroTimerDisplay_CanceledTiming(object sender, EventArgs e)
        {
            // Skipped during a suspend, so the state saved before cancelling is not overwritten.
            if (!needWakeup) { saveSettings(); }
        }

        private bool displayProgressInTaskbar
        {
            get { return _displayProgressInTaskbar; }
            set
            {
                _displayProgressInTaskbar = value;
                if (value)
                {
                    this.ShowInTaskbar = true;
                }
                else
                {
                    this.ShowInTaskbar = false;
                }
            }
        }

        private void aeroTimerDisplay_DisplayInTaskbarClick(object sender, EventArgs e)
        {
            // The window flag becomes the opposite of the display's current value: true there
            // turns the taskbar button off, and false turns it on.
            if (this.aeroTimerDisplay.DisplayInTaskbar)
            {
                displayProgressInTaskbar = false;
            }
            else
            {
                displayProgressInTaskbar = true;
            }
        }

        private void aeroTimerDisplay_NewTimerActived(object sender, EventArgs e)
        {
            // A newly started timer takes the window's taskbar choice and is saved right away.
            this.aeroTimerDisplay.DisplayInTaskbar = displayProgressInTaskbar;
            saveSettings();
        }

        private void aeroTimerDisplay_CanceledShutdown(object sender, EventArgs e)
        {
            // The message box runs on its own thread so this handler returns without waiting for
            // the user; the time is shown as year, month, day and 24-hour time with Chinese unit
            // characters.
            new System.Threading.Thread(new System.Threading.ThreadStart(delegate()
            {
                string timeUpTime = ((AeroTimerDisplay)sender).TimeUpTime.ToString("yyyy年MM月dd日 HH:mm:ss");
                System.Windows.MessageBox.Show("在上次设定的定时关机（睡眠/休眠）应该被执行时， Aero Timer One 正处于关闭状态。\n因此没能执行定时关机。\n\n时间：" + timeUpTime, "定时关机被取消", MessageBoxButton.OK, MessageBoxImage.Warning);
            })).Start();
        }

        private void aeroTimerDisplay_CanceledRunApp(object sender, EventArgs e)
        {
            new System.Threading.Thread(new System.Threading.ThreadStart(delegate()
            {
                string timeUpTime = ((AeroTimerDisplay)sender).TimeUpTime.ToString("yyyy年MM月dd日 HH:mm:ss");
                // Only the file name part of the stored URL is shown.
                string fileName = System.IO.Path.GetFileName(((AeroTimerDisplay)sender).TimerPromptMethod.URL);
                System.Windows.MessageBox.Show("上次设定的程序（文件）应该运行时， Aero Timer One 正处于关闭状态。\n因此没能运行指定程序或打开指定的文件。\n\n时间：" + timeUpTime + "\n程序/文件：" + fileName, "运行程序/打开文件被取消", MessageBoxButton.OK, MessageBoxImage.Warning);
            })).Start();
        }

        private void image_btn_mini_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // This follows the same rule as a minimized start: with taskbar display off, the
            // window is hidden too.
            this.WindowState = WindowState.Minimized;
            if (!this.displayProgressInTaskbar)
            {
                this.Hide();
            }
        }

        private void image_btn_Close_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            Application.Current.Shutdown();
        }

        /// <summary>
        /// 计时结束前更新任务栏显示进度设置
        /// </summary>
        private void aeroTimerDisplay_PreviewCancelTiming(object sender, EventArgs e)
        {
            // Pulls the display's taskbar choice into the window before timing ends, so later
            // saves write back that value.
            this.displayProgressInTaskbar = aeroTimerDisplay.DisplayInTaskbar;
        }

        private void image_btn_settings_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            AeroTimerOneTrayIcon.Instance.ShowMenu();
        }
    }
}
