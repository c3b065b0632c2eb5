/*
 * Runs the main window of a six-slot timer app. It connects each timer display control to shared
 * handlers and saves every display's state into application settings slots T0 to T5, which are
 * restored when the window loads. Window_Loaded fills the display list and attaches handlers
 * before loadAllTimerStatus runs, then builds the jump list, the slide panel and the system-event
 * hooks, and finally starts an update check. The needWakeup flag is shared by the suspend, resume
 * and unlock handlers and by the CanceledTiming handler, so timers cancelled at suspend are
 * restored once from the snapshot taken before cancelling. At most one display at a time is
 * flagged to show its progress in the taskbar, and the auto-select mode picks the timer that ends
 * soonest.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Media.Imaging;
using System.Threading;
using Microsoft.Win32;
using Microsoft.WindowsAPICodePack.Shell;
using Microsoft.WindowsAPICodePack.Taskbar;
using YUpdater;
using System.IO;
using System.Windows.Input;
using AeroTimerDisplayControl;
using System.Diagnostics;
using System.ComponentModel;
using IWshRuntimeLibrary;
using System.Reflection;
using System.Security.Principal;
using MemoryFlush;

namespace AeroTimerPlus
{
    public partial class MainWindow : GlassWindow
    {
        /// <summary>
        /// Opened through the shell by button_aboutMore_Click.
        /// </summary>
        public static string HomePageURL = "http://timer-home.example/entries/blog/aero-timer-plus";
        /// <summary>
        /// Passed unchanged to each new Updater in checkUpdate.
        /// </summary>
        public static string[] updateXMLURL = { "http://timer-home.example/files/documents/AeroTimerPlusUpdate.xml",
                                                "http://ftp.mirror-site.example/files/AeroTimerPlusUpdate.xml" };
        /// <summary>
        /// A display's position in this list is its settings slot, so display i is saved to and
        /// restored from "T" + i. The same position indexes defIndex in loadDefaultColorScheme,
        /// which has six entries.
        /// </summary>
        private List<AeroTimerDisplay> timerDisplayArray = new List<AeroTimerDisplay>();
        /// <summary>
        /// The auto-start checkbox reflects whether this shortcut exists in the user's Startup
        /// folder.
        /// </summary>
        string shortCutPath = Environment.GetFolderPath(
            Environment.SpecialFolder.Startup) + "\\AeroTimerPlus.lnk";
        /// <summary>
        /// Written only through isAutoSelectDisplayInTaskbar, whose setter also persists it.
        /// </summary>
        private bool _isAutoSelectDisplayInTaskbar = false;
        private bool _isSlidePanelOpen = false;
        private Storyboard slideStoryboard;
        private DoubleAnimation slideAnimation;
        private BitmapImage slideUpIcon;
        private BitmapImage slideDownIcon;
        /// <summary>
        /// Set when the base OnSourceInitialized throws. Window_Loaded reads it to skip glass.
        /// </summary>
        private bool isWinXP = false;
        /// <summary>
        /// True from a suspend until the first reload after it. While true, CanceledTiming does not
        /// save, and loadAllTimerStatus does not restore the window to Normal.
        /// </summary>
        private bool needWakeup = false;

        public MainWindow()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Every assignment saves settings, even one that repeats the current value. Assigning true
        /// also re-runs the taskbar selection at once, and it dims or undims the button icon.
        /// </summary>
        private bool isAutoSelectDisplayInTaskbar
        {
            get
            {
                return this._isAutoSelectDisplayInTaskbar;
            }
            set
            {
                if (value)
                {
                    this.image_btn_autoSelect.Opacity = 1;
                    autoSelectTimerToDisplayInTaskbar();
                }
                else
                {
                    this.image_btn_autoSelect.Opacity = 0.4;
                }
                this._isAutoSelectDisplayInTaskbar = value;
                // The field was written just above, so the getter here returns the new value.
                Properties.Settings.Default.IsAutoSelectDisplay = isAutoSelectDisplayInTaskbar;
                Properties.Settings.Default.Save();
            }
        }
        /// <summary>
        /// Acts only on a real change, and it animates unless HideMainWindowAnimation is set. It
        /// does not persist the value; image_btn_slide_MouseLeftButtonDown saves it.
        /// </summary>
        private bool isSlidePanelOpen
        {
            get
            {
                return _isSlidePanelOpen;
            }
            set
            {
                if (value != _isSlidePanelOpen)
                {
                    if (value)
                    {
                        slideSlidePanel(true, !Properties.Settings.Default.HideMainWindowAnimation);
                        _isSlidePanelOpen = true;
                    }
                    else
                    {
                        slideSlidePanel(false, !Properties.Settings.Default.HideMainWindowAnimation);
                        _isSlidePanelOpen = false;
                    }
                }
            }
        }

        /// <summary>
        /// Builds the storyboard, animation and icons once; slideSlidePanel only sets From and To
        /// before each Begin. It must run before the first slideSlidePanel call, which
        /// Window_Loaded makes right after it.
        /// </summary>
        private void initSlidePanelAnimation()
        {
            slideStoryboard = new Storyboard();
            slideAnimation = new DoubleAnimation();
            slideUpIcon = new BitmapImage();
            slideDownIcon = new BitmapImage();
            slideAnimation.Duration = new Duration(TimeSpan.FromSeconds(0.15));
            slideStoryboard.Children.Add(slideAnimation);
            // The target is the window itself, by its own Name, so Begin(this) animates this
            // window's Height.
            Storyboard.SetTargetName(slideAnimation, this.Name);
            Storyboard.SetTargetProperty(slideAnimation,
                new PropertyPath("(0)", FrameworkElement.HeightProperty));
            slideUpIcon.BeginInit();
            slideUpIcon.UriSource = new Uri("pack://application:,,,/AeroTimerPlus;component/Images/slide_up.png");
            slideUpIcon.EndInit();
            slideDownIcon.BeginInit();
            slideDownIcon.UriSource = new Uri("pack://application:,,,/AeroTimerPlus;component/Images/slide_down.png");
            slideDownIcon.EndInit();
        }

        /// <summary>
        /// The panel is closed at a window height of 325 and open at 455, with a 0.15 s animation
        /// between them.
        /// </summary>
        private void slideSlidePanel(bool open, bool doAnimation)
        {
            int StartH = 325;
            int EndH = 455;
            if (doAnimation)
            {
                if (open)
                {
                    image_btn_slide.Source = slideUpIcon;
                    slideAnimation.From = StartH;
                    slideAnimation.To = EndH;
                }
                else
                {
                    image_btn_slide.Source = slideDownIcon;
                    slideAnimation.From = EndH;
                    slideAnimation.To = StartH;
                }
                slideStoryboard.Begin(this);
            }
            else
            {
                // A finished storyboard holds its final value, and an animated value outranks a
                // local one. The animation is cleared first so the Height assigned below takes
                // effect.
                this.BeginAnimation(FrameworkElement.HeightProperty, null);
                this.ApplyAnimationClock(FrameworkElement.HeightProperty, null);
                if (open)
                {
                    image_btn_slide.Source = slideUpIcon;
                    this.Height = EndH;
                }
                else
                {
                    image_btn_slide.Source = slideDownIcon;
                    this.Height = StartH;
                }

            }
        }

        /// <summary>
        /// Runs for every Shutdown path, whether from closing, an exit button or cancel-and-exit,
        /// and saves the final timer state.
        /// </summary>
        private void CurrentApp_Exit(object sender, ExitEventArgs e)
        {
            AeroTimerTrayIcon.Instance.Dispose();
            saveAllTimerStatus();
        }

        protected override void OnSourceInitialized(EventArgs e)
        {
            try
            {
                base.OnSourceInitialized(e);
            }
            catch
            {
                //HwndSource for parent does not have a CompositionTarget. 
                // (This error occurs in Windows XP or older OS which do not support Glass Window.) 
                isWinXP = true;
            }
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // Glass is used only if source initialization succeeded and composition is on;
            // otherwise the window gets a solid system brush.
            if (!isWinXP && GlassWindow.AeroGlassCompositionEnabled)
            {
                this.SetAeroGlassTransparency();
            }
            else
            {
                this.Background = SystemColors.GradientActiveCaptionBrush;
            }
            Application.Current.Exit += new ExitEventHandler(this.CurrentApp_Exit);

            label_verNum.Content = i18N.Ver + Assembly.GetExecutingAssembly().GetName().Version.ToString();
            // The label offers the other language: in en-US it shows the Chinese name; otherwise
            // its XAML default stays.
            if (Thread.CurrentThread.CurrentUICulture.ToString() == "en-US")
            {
                this.Label_language.Content = "简体中文";
            }
            // The list must be filled and the handlers attached before loadAllTimerStatus runs.
            // That method and the auto-select setter iterate this list, so with an empty list
            // nothing would be restored.
            timerDisplayArray.Add(aeroTimerDisplay1);
            timerDisplayArray.Add(aeroTimerDisplay2);
            timerDisplayArray.Add(aeroTimerDisplay3);
            timerDisplayArray.Add(aeroTimerDisplay4);
            timerDisplayArray.Add(aeroTimerDisplay5);
            timerDisplayArray.Add(aeroTimerDisplay6);
            foreach (AeroTimerDisplay item in timerDisplayArray)
            {
                item.DisplayInTaskbarClick +=
                    new EventHandler(displayInTaskbarClick);
                item.FindTimerToDisplayProgress +=
                    new EventHandler(aeroTimerDisplay_FindTimerToDisplayProgress);
                item.NewTimerActived +=
                    new EventHandler(aeroTimerDisplay_NewTimerActived);
                item.CanceledShutdown +=
                    new EventHandler(aeroTimerDisplay_CanceledShutdown);
                item.CanceledTiming +=
                    new EventHandler(aeroTimerDisplay_CanceledTiming);
                item.CanceledRunApp +=
                    new EventHandler(aeroTimerDisplay_CanceledRunApp);
            }
            //必须放在  for  循环之后
            loadAllTimerStatus();
            //Jumplist  set （2009/10/25）
            if (TaskbarManager.IsPlatformSupported)
            {
                initJumpList();
            }
            else
            {
                // Without the taskbar API, minimize-to-tray is forced on and locked in memory, and
                // the per-display taskbar buttons and auto-select are hidden.
                Properties.Settings.Default.MiniToTray = true;
                checkBox_MiniToTray.IsChecked = true;
                checkBox_MiniToTray.IsEnabled = false;
                foreach (AeroTimerDisplay item in timerDisplayArray)
                {
                    item.ShowDisplayInTaskbarButton = false;
                }
                border_autoSelectTimer.Visibility = Visibility.Collapsed;
            }
            initSlidePanelAnimation();
            // Applies the open state restored from settings at once, with no animation.
            slideSlidePanel(_isSlidePanelOpen, false);
            SystemEvents.SessionSwitch +=
                new SessionSwitchEventHandler(SystemEvents_SessionSwitch);
            SystemEvents.PowerModeChanged +=
                new PowerModeChangedEventHandler(SystemEvents_PowerModeChanged);
            // The update check runs last, after the timers are restored.
            this.autoCheckUpdate();
        }

        /// <summary>
        /// Builds the jump list only while the window is visible. It adds three tasks: this
        /// executable, AeroTimerOne.exe from the same folder, and a web link using icon index 220
        /// of Shell32.dll. A failed Refresh is ignored so loading continues.
        /// </summary>
        private void initJumpList()
        {
            if (this.IsVisible)
            {
                JumpList jumpList = JumpList.CreateJumpList();

                jumpList.AddUserTasks(
                        new JumpListLink(System.Windows.Forms.Application.ExecutablePath, @"Aero Timer Plus") {
                            IconReference = new IconReference(System.Windows.Forms.Application.ExecutablePath, 0)
                        }
                );

                jumpList.AddUserTasks(
                        new JumpListLink(System.Windows.Forms.Application.StartupPath + @"\AeroTimerOne.exe", @"Aero Timer One") {
                            IconReference = new IconReference(System.Windows.Forms.Application.StartupPath + @"\AeroTimerOne.exe", 0)
                        }
                );

                jumpList.AddUserTasks(
                        new JumpListLink(@"http://timer-web.example", @"Aero Timer Web") {
                            IconReference = new IconReference(Environment.GetFolderPath(Environment.SpecialFolder.System) + "\\Shell32.dll", 220)
                        }
                );

                try
                {
                    jumpList.Refresh();
                }
                catch { }
            }
        }

        /// <summary>
        /// The order matters. State is saved first, then needWakeup is set, then timers are
        /// cancelled. Each cancel raises CanceledTiming, whose handler saves only while needWakeup
        /// is false, so the snapshot taken before cancelling is kept.
        /// </summary>
        private void SystemEvents_PowerModeChanged(object sender, PowerModeChangedEventArgs e)
        {
            if (e.Mode == PowerModes.Suspend)
            {
                saveAllTimerStatus();
                needWakeup = true;
                foreach (AeroTimerDisplay item in timerDisplayArray)
                {
                    item.CancelTiming(); //有一个CanceledTiming 事件
                }
            }
            // A wake with no lock brings no unlock, so the timers are reloaded here; an unlock
            // after this reload only shows the window.
            else if (e.Mode == PowerModes.Resume && needWakeup)
            {
                loadAllTimerStatus();
                needWakeup = false;
            }
        }

        /// <summary>
        /// A lock hides the window; an unlock shows it again, reloading if needed, through
        /// doAtSessionUnlock.
        /// </summary>
        private void SystemEvents_SessionSwitch(object sender, SessionSwitchEventArgs e)
        {
            //User has unlocked  
            if (e.Reason == SessionSwitchReason.SessionUnlock)
            {
                Thread thread = new Thread(new ThreadStart(doAtSessionUnlock));
                thread.Start();
            }
            else if (e.Reason == SessionSwitchReason.SessionLock)
            {
                this.Hide();
            }
        }

        /// <summary>
        /// Runs on a worker thread, so the one-second pause does not block the UI. Everything
        /// touching the window is marshalled back through the Dispatcher. Timers cancelled at
        /// suspend are reloaded here from the state saved at suspend, once, and then the flag is
        /// cleared, unless the resume has already reloaded them.
        /// </summary>
        private void doAtSessionUnlock()
        {
            Thread.Sleep(1000);
            this.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Normal,
                new Action(
                () =>
                {
                    this.Show();
                    if (needWakeup)
                    {
                        loadAllTimerStatus();
                        needWakeup = false;
                    }
                }));
        }

        /// <summary>
        /// Saves after a timer is cancelled in normal use. During the suspend window it skips
        /// saving, so the cancelled state cannot overwrite the suspend snapshot.
        /// </summary>
        private void aeroTimerDisplay_CanceledTiming(object sender, EventArgs e)
        {
            if (!needWakeup)
            {
                saveAllTimerStatus();
            }
        }

        /// <summary>
        /// The warning runs on its own thread so the caller is not blocked. It tells the user that
        /// a scheduled shutdown came due while the app was closed, and shows the sender's
        /// TimeUpTime.
        /// </summary>
        private void aeroTimerDisplay_CanceledShutdown(object sender, EventArgs e)
        {
            Thread thread = new Thread(new ThreadStart(
                () =>
                {
                    string timeUpTime = ((AeroTimerDisplay)sender).TimeUpTime.ToString("yyyy年MM月dd日 HH:mm:ss");
                    System.Windows.MessageBox.Show("在上次设定的定时关机（睡眠/休眠）应该被执行时， Aero Timer Plus 正处于关闭状态。\n因此没能执行定时关机。\n\n时间："
                        + timeUpTime, "定时关机被取消", MessageBoxButton.OK, MessageBoxImage.Warning);

                }));
            thread.Start();
        }

        /// <summary>
        /// Works like the shutdown warning, and also names the file taken from the sender's
        /// TimerPromptMethod.URL.
        /// </summary>
        private void aeroTimerDisplay_CanceledRunApp(object sender, EventArgs e)
        {
            Thread thread = new Thread(new ThreadStart(
                () =>
                {
                    string timeUpTime = ((AeroTimerDisplay)sender).TimeUpTime.ToString("yyyy年MM月dd日 HH:mm:ss");
                    string fileName = System.IO.Path.GetFileName(((AeroTimerDisplay)sender).TimerPromptMethod.URL);
                    System.Windows.MessageBox.Show("上次设定的程序（文件）应该运行时， Aero Timer Plus 正处于关闭状态。\n因此没能运行指定程序或打开指定的文件。\n\n时间："
                        + timeUpTime +
                        "\n程序/文件：" + fileName, "运行程序/打开文件被取消", MessageBoxButton.OK, MessageBoxImage.Warning);

                }));
            thread.Start();

        }


        /// <summary>
        /// With close-as-minimize checked, the close is cancelled and the window is minimized,
        /// which can send it to the tray through main_window_StateChanged. Otherwise the whole
        /// application shuts down and CurrentApp_Exit saves state.
        /// </summary>
        private void Window_Closing(object sender, CancelEventArgs e)
        {
            if ((bool)checkBox_XAsMini.IsChecked)
            {
                main_window.WindowState = WindowState.Minimized;
                e.Cancel = true;
            }
            else
            {
                Application.Current.Shutdown();
            }
        }

        /// <summary>
        /// defIndex maps each display position to a scheme index, so display 0 gets scheme 1,
        /// display 1 gets scheme 10, and display 5 gets scheme 2. SchemesList must therefore hold
        /// at least 12 entries.
        /// </summary>
        private void loadDefaultColorScheme()
        {
            int[] defIndex = {1, 10, 8, 11, 4, 2};
            for (int i = 0; i < timerDisplayArray.Count; i++)
            {
                timerDisplayArray[i].ApplyColorScheme(AeroTimerDisplayControl.ColorScheme.SchemesList[defIndex[i]]);
            }
        }

        /// <summary>
        /// Each display gets a fresh TimerSetting snapshot, so the third display is written to
        /// "T2". A single Save follows the loop.
        /// </summary>
        private void saveAllTimerStatus()
        {
            for (int i = 0; i < timerDisplayArray.Count; i++)
            {
                Properties.Settings.Default["T" + i] = new TimerSetting().Store(timerDisplayArray[i]);
            }
            Properties.Settings.Default.Save();
        }

        /// <summary>
        /// Order: migrate old settings once, then either show the welcome window with default
        /// colours on first use or restore every slot. The UI controls are synced from settings in
        /// both cases. It is called at load and again after a wake.
        /// </summary>
        private void loadAllTimerStatus()
        {
            // Upgrade pulls values from the previous settings version. The flag is cleared and
            // saved so the migration happens only once.
            if (Properties.Settings.Default.NeedUpdate)
            {
                Properties.Settings.Default.Upgrade();
                Properties.Settings.Default.NeedUpdate = false;
                Properties.Settings.Default.Save();
            }
            if (Properties.Settings.Default.IsFirstUse)
            {
                WelcomeWindow window = new WelcomeWindow();
                window.Show();
                loadDefaultColorScheme();
                Properties.Settings.Default.IsFirstUse = false;
                Properties.Settings.Default.Save();
            }
            else
            {
                try
                {
                    for (int i = 0; i < timerDisplayArray.Count; i++)
                    {
                        ((TimerSetting)Properties.Settings.Default["T" + i]).Restore(timerDisplayArray[i]);
                        // Only timers that were enabled when saved are resumed.
                        if (timerDisplayArray[i].TimerEnabled)
                        {
                            timerDisplayArray[i].ResumeTiming();
                        }
                    }
                }
                catch (Exception e)
                {
                    MessageBox.Show("非常抱歉，载入计时器状态时出错，你上次设定的计时可能无法继续。\n错误信息:\n" + e.Message,
                        "载入计时器状态时出错");
                    // A failure in any slot resets every setting. Displays restored before the
                    // failure keep their state. The two flags are forced false so the next start
                    // neither shows the welcome window nor upgrades again.
                    Properties.Settings.Default.Reset();
                    Properties.Settings.Default.IsFirstUse = false;
                    Properties.Settings.Default.NeedUpdate = false;
                    loadDefaultColorScheme();
                }
            }
            // This goes through the property setter, which may reselect the taskbar display and
            // saves settings.
            checkBox_showMainWindowAnimation.IsChecked = !Properties.Settings.Default.HideMainWindowAnimation;
            isAutoSelectDisplayInTaskbar = Properties.Settings.Default.IsAutoSelectDisplay;
            // Sets the field, not the property, so nothing slides here. Window_Loaded applies the
            // value with slideSlidePanel afterwards.
            _isSlidePanelOpen = Properties.Settings.Default.IsSlidePanelOpen;
            checkBox_MiniToTray.IsChecked = Properties.Settings.Default.MiniToTray;
            checkBox_XAsMini.IsChecked = Properties.Settings.Default.CloseAsMini;
            checkBox_startupAsMini.IsChecked = Properties.Settings.Default.StartAsMini;
            // The window is restored only on a normal start. When starting minimized or waking,
            // the tray icon is shown instead if MiniToTray is set; otherwise the window state is
            // left unchanged.
            if (!Properties.Settings.Default.StartAsMini && needWakeup == false)
            {
                main_window.WindowState = WindowState.Normal;
            }
            else if (Properties.Settings.Default.MiniToTray)
            {
                AeroTimerTrayIcon.Instance.Show();
            }



            //ShortCut
            //每一次启动都检查 快捷方式
            if (System.IO.File.Exists(shortCutPath))
            {
                // If the Startup shortcut exists but points to a different executable location, it
                // is rewritten to the current one.
                checkBox_autoStart.IsChecked = true;
                WshShell shell = new WshShellClass();
                //打开快捷方式
                IWshShortcut shortCut =
                    (IWshShortcut)shell.CreateShortcut(shortCutPath);
                if (shortCut.TargetPath != System.Reflection.Assembly.GetExecutingAssembly().Location)
                {
                    //更改快捷方式
                    createShortCut();
                }
            }
            else
            {
                checkBox_autoStart.IsChecked = false;
            }
            //程序启动时开启内存使用限制 
            if (Properties.Settings.Default.LimitMemoryUsage) {
                // Runs only when LimitMemoryUsage is set.
                RAMFlush.Flush(10000d);
            }
        }

        /// <summary>
        /// Creates or overwrites the Startup shortcut so it targets the running assembly. The
        /// working directory is the current directory at the time of the call, and the icon is
        /// index 0 of the executable.
        /// </summary>
        private void createShortCut()
        {
            WshShell shell = new WshShellClass();
            //创建快捷方式
            IWshShortcut shortCut =
                (IWshShortcut)shell.CreateShortcut(shortCutPath);
            shortCut.TargetPath = System.Reflection.Assembly.GetExecutingAssembly().Location;
            shortCut.WorkingDirectory = Environment.CurrentDirectory;
            shortCut.WindowStyle = 1;
            shortCut.Description = "启动 Aero Timer Plus";
            shortCut.IconLocation = System.Reflection.Assembly.GetExecutingAssembly().Location + ", 0";
            shortCut.Save();
        }

        /// <summary>
        /// A display's taskbar button clears the flag on every display, including the sender, and
        /// turns auto-select off. The setter saves settings, and then all timers are saved.
        /// </summary>
        private void displayInTaskbarClick(object sender, EventArgs e)
        {
            foreach (AeroTimerDisplay item in timerDisplayArray)
            {
                item.DisplayInTaskbar = false;
            }
            isAutoSelectDisplayInTaskbar = false;
            saveAllTimerStatus();
        }

        /// <summary>
        /// Finds the enabled timer with the earliest TimeUpTime. The start value is 1000 years
        /// ahead, and the strict &gt; 0 test makes a tie go to the lower index. Example: index 1
        /// ending at 10:05 and index 4 at 10:02 selects index 4. Every display is cleared first, so
        /// with no enabled timer none is shown.
        /// </summary>
        private void autoSelectTimerToDisplayInTaskbar()
        {
            int i = 0;
            int index = -1;
            DateTime soonestTimeUp = DateTime.Now.AddYears(1000);
            foreach (AeroTimerDisplay item in timerDisplayArray)
            {
                if (item.TimerEnabled)
                {
                    if ((soonestTimeUp - item.TimeUpTime).TotalSeconds > 0)
                    {
                        soonestTimeUp = item.TimeUpTime;
                        index = i;
                    }
                }
                item.DisplayInTaskbar = false;
                i++;
            }
            if (index != -1)
            {
                timerDisplayArray[index].DisplayInTaskbar = true;
            }
        }

        /// <summary>
        /// Turning the property on makes its setter reselect the display and save.
        /// </summary>
        private void aeroTimerDisplay_FindTimerToDisplayProgress(object sender, EventArgs e)
        {
            isAutoSelectDisplayInTaskbar = true;
        }

        /// <summary>
        /// A new timer may now be the soonest, so the display is reselected before everything is
        /// saved.
        /// </summary>
        private void aeroTimerDisplay_NewTimerActived(object sender, EventArgs e)
        {
            if (isAutoSelectDisplayInTaskbar)
            {
                autoSelectTimerToDisplayInTaskbar();
            }
            saveAllTimerStatus();
        }

        private void GlassWindow_AeroGlassCompositionChanged(object sender, AeroGlassCompositionChangedEventArgs e)
        {
            if (e.GlassAvailable)
            {
                this.SetAeroGlassTransparency();
                this.ResetAeroGlass();
            }
            else
            {
                this.Background = SystemColors.GradientActiveCaptionBrush;
            }
        }

        private void button_aboutMore_Click(object sender, RoutedEventArgs e)
        {
            Process.Start(HomePageURL);
        }

        /// <summary>
        /// The setter slides the panel and updates the field, which is then persisted.
        /// </summary>
        private void image_btn_slide_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            isSlidePanelOpen = !isSlidePanelOpen;
            Properties.Settings.Default.IsSlidePanelOpen = _isSlidePanelOpen;
            Properties.Settings.Default.Save();
        }

        private void image_btn_exitApp_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            Application.Current.Shutdown();
        }

        /// <summary>
        /// Cancels every timer before shutdown. Each cancel saves through CanceledTiming, and
        /// CurrentApp_Exit saves once more.
        /// </summary>
        private void image_btn_exit_cancelTiming_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            foreach (AeroTimerDisplay item in timerDisplayArray)
            {
                item.CancelTiming();
            }
            Application.Current.Shutdown();
        }

        /// <summary>
        /// Unchecking deletes the shortcut, and any failure is ignored.
        /// </summary>
        private void checkBox_autoStart_Click(object sender, RoutedEventArgs e)
        {
            if (checkBox_autoStart.IsChecked == true)
            {
                createShortCut();
            }
            else
            {
                try
                {
                    System.IO.File.Delete(shortCutPath);
                }
                catch
                { }
            }
        }

        private void image_btn_autoSelect_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            isAutoSelectDisplayInTaskbar = true;
        }

        private void button_checkUpdate_Click(object sender, RoutedEventArgs e)
        {
            checkUpdate(true);
        }

        /// <summary>
        /// Kept for the callbacks, which arrive later. Each checkUpdate call overwrites it and
        /// creates a new Updater.
        /// </summary>
        bool notifyWhenNoUpdate;

        Updater updater;
        /// <summary>
        /// The button stays disabled until updater_Completed or updater_OnError re-enables it.
        /// </summary>
        private void checkUpdate(bool notify)
        {
            notifyWhenNoUpdate = notify;
            button_checkUpdate.Content = i18N.Checking;
            button_checkUpdate.IsEnabled = false;
            updater = new Updater(updateXMLURL);
            updater.Completed += new EventHandler(updater_Completed);
            updater.OnError += new ErrorEventHandler(updater_OnError);
            updater.CheckUpdate();
        }

        /// <summary>
        /// Resets the button through the Dispatcher. The error box appears only for checks the user
        /// started.
        /// </summary>
        private void updater_OnError(object sender, ErrorEventArgs e)
        {
            this.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Normal,
                new Action(
                () =>
                {
                    button_checkUpdate.Content = i18N.CheckUpdate;
                    button_checkUpdate.IsEnabled = true;

                }));
            if (notifyWhenNoUpdate)
            {
                System.Windows.MessageBox.Show(i18N.CheckingUpdateError + "\n\n" +
                    e.GetException().Message, i18N.Error);
            }
        }

        /// <summary>
        /// MessageUpdateInfo receives the notify flag and a comma-separated product list.
        /// </summary>
        private void updater_Completed(object sender, EventArgs e)
        {
            this.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Normal,
                new Action(
                () =>
                {
                    button_checkUpdate.Content = i18N.CheckUpdate;
                    button_checkUpdate.IsEnabled = true;

                }));
            updater.MessageUpdateInfo(notifyWhenNoUpdate, "AeroTimerPlus,AeroTimerOne");
        }

        private void autoCheckUpdate()
        {
            // TimeSpan.Days counts whole days, so 7 days 23 hours gives 7 and no check, while 8
            // days triggers one. The timestamp is stored when the check starts, not when it
            // succeeds.
            if ((DateTime.Now - Properties.Settings.Default.LastCheckUpdate).Days > 7)
            {
                this.checkUpdate(false);
                Properties.Settings.Default.LastCheckUpdate = DateTime.Now;
                Properties.Settings.Default.Save();
            }
        }

        private void checkBox_showMainWindowAnimation_Click(object sender, RoutedEventArgs e)
        {
            Properties.Settings.Default.HideMainWindowAnimation =
                !(bool)checkBox_showMainWindowAnimation.IsChecked;
            Properties.Settings.Default.Save();
        }

        /// <summary>
        /// On platforms with the taskbar API the XPS file opens through its shell association;
        /// otherwise it is passed to iexplore.exe. Any failure shows a message.
        /// </summary>
        private void button_help_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (TaskbarManager.IsPlatformSupported)
                {
                    Process.Start(AppDomain.CurrentDomain.BaseDirectory + "Help.xps");
                }
                else
                {
                    Process.Start("iexplore.exe",
                        AppDomain.CurrentDomain.BaseDirectory + "Help.xps");
                }
            }
            catch
            {
                MessageBox.Show("打开帮助文档失败...", "出错了...");
            }
        }

        /// <summary>
        /// Each display recomputes its peek offset whenever the window is resized.
        /// </summary>
        private void main_window_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            foreach (AeroTimerDisplay item in timerDisplayArray)
            {
                item.RefreshPeekOffset();
            }
        }

        /// <summary>
        /// Minimizing shows the tray icon only when MiniToTray is set.
        /// </summary>
        private void main_window_StateChanged(object sender, EventArgs e)
        {
            if ((main_window.WindowState == WindowState.Minimized) && (Properties.Settings.Default.MiniToTray))
            {
                AeroTimerTrayIcon.Instance.Show();
            }
        }

        /// <summary>
        /// Each option checkbox saves its setting at once.
        /// </summary>
        private void checkBox_MiniToTray_Click(object sender, RoutedEventArgs e)
        {
            Properties.Settings.Default.MiniToTray =
                checkBox_MiniToTray.IsChecked.Value;
            Properties.Settings.Default.Save();
        }

        private void checkBox_startupAsMini_Click(object sender, RoutedEventArgs e)
        {
            Properties.Settings.Default.StartAsMini =
                checkBox_startupAsMini.IsChecked.Value;
            Properties.Settings.Default.Save();
        }

        private void checkBox_XAsMini_Click(object sender, RoutedEventArgs e)
        {
            Properties.Settings.Default.CloseAsMini =
                checkBox_XAsMini.IsChecked.Value;
            Properties.Settings.Default.Save();
        }

        /// <summary>
        /// Reads the running UI culture, not the stored setting, so repeated clicks before a
        /// restart store the same value each time. The change takes effect on the next launch.
        /// </summary>
        private void Label_language_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (Thread.CurrentThread.CurrentUICulture.ToString() == "en-US"){
                Properties.Settings.Default.Language = "zh-CN";
            }else{
                Properties.Settings.Default.Language = "en-US";
            }
            Properties.Settings.Default.Save();
            MessageBox.Show("语言已切换，将在下次启动程序时生效.\n\nLanguage setting has been changed.\nYou need to restart Aero Timer Plus to apply changes.", "完成 Done");
        }


    }
}
