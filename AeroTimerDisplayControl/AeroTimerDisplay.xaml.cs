/*
 * A WPF user control that displays one countdown timer: its start and end times, time left, prompt
 * action, loop type and a 0 to 1000 progress bar, with sliding masks for its disabled and detail
 * states. StartTiming and ResumeTiming build a TimerCore from the stored start and end times and
 * pass it this control; CancelTiming, RefreshPeekOffset and ResumeTiming's EndApp branch forward
 * to that core. A static counter shared by every instance lets only one display claim the taskbar
 * progress at a time, and the FindTimerToDisplayProgress event asks the host to pick one.
 * TimerSetting copies a display's state out and writes it back.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Microsoft.WindowsAPICodePack.Taskbar;
using Microsoft.WindowsAPICodePack.Dialogs;
using System.Windows.Media.Imaging;
using Microsoft.WindowsAPICodePack.Shell;
using System.Windows.Media.Animation;
using System.Windows.Media;
using System.IO;

namespace AeroTimerDisplayControl {
    /// <summary>
    /// AeroTimerDisplay.xaml 的交互逻辑
    /// </summary>
    public partial class AeroTimerDisplay : UserControl {

        /// <summary>
        /// Timer激活
        /// </summary>
        public event EventHandler NewTimerActived;
        /// <summary>
        /// 恢复Timer
        /// </summary>
        public event EventHandler TimerResumed;
        /// <summary>
        /// 取消关机
        /// </summary>
        public event EventHandler CanceledShutdown;
        /// <summary>
        /// 点击了任务栏显示按钮
        /// </summary>
        public event EventHandler DisplayInTaskbarClick;
        /// <summary>
        /// 需要计算进度
        /// </summary>
        public event EventHandler FindTimerToDisplayProgress;
        /// <summary>
        /// 取消然后即将倒计时取消
        /// </summary>
        public event EventHandler PreviewCancelTiming;
        /// <summary>
        /// 倒计时取消
        /// </summary>
        public event EventHandler CanceledTiming;
        /// <summary>
        /// 取消打开程序
        /// </summary>
        public event EventHandler CanceledRunApp;
        /// <summary>
        /// 取消结束程序
        /// </summary>
        public event EventHandler CanceledEndApp;

        #region fields
        /// <summary>
        /// Backing value for TimerEnabled; it is written after the mask animations in that setter
        /// run.
        /// </summary>
        private bool timerEnabled;

        /// <summary>
        /// End of the countdown; passed with startTime to each new TimerCore and compared with
        /// DateTime.Now in ResumeTiming.
        /// </summary>
        private DateTime timeUpTime;
        private DateTime startTime;

        private PromptMethod timerPromptMethod;
        #endregion

        #region properties

        /// <summary>
        /// Starts true; ResumeTiming clears it when a RunApp timer's end time has already passed.
        /// </summary>
        private bool runApp = true;

        /// <summary>
        /// Alpha given to the top colour of the background gradient. The BackgroundColor setter
        /// reads it, so it must be set before BackgroundColor, as ApplyColorScheme does.
        /// </summary>
        public byte BackgroundStartAplha = 170;
        private Color backgroundColor;
        private Color foregroundColor;

        /// <summary>
        /// Null until StartTiming or ResumeTiming builds it; RefreshPeekOffset and CancelTiming
        /// only touch it while TimerEnabled is true.
        /// </summary>
        private TimerCore timer;

        /// <summary>
        /// 是否正在设置Timer
        /// </summary>
        public bool IsSetting { 
            // The visibility of the setting mask is the only record of this state, so true only
            // when the mask is Visible.
            get{
                return grid_settingMask.Visibility == System.Windows.Visibility.Visible;
            }
            set {
                if(value) grid_settingMask.Visibility = System.Windows.Visibility.Visible;
                else grid_settingMask.Visibility = System.Windows.Visibility.Hidden;
            }
        }

        /// <summary>
        /// 进度
        /// </summary>
        public int Progress {
            // The bar range is 0 to 1000 in the XAML, the scale TimerCore computes. The getter
            // truncates fractional values, so 42.9 reads as 42.
            get { return (int)progressBar_progress.Value; }
            // Values are not clamped here; the bar's own range applies.
            set { progressBar_progress.Value = value; }
        }

        /// <summary>
        /// 用于记录当前是否只有自身一个仍在运行的Timer
        /// </summary>
        public static int DisplayingInTaskbarTimerCount = 0;

        /// <summary>
        /// 是否运行APP
        /// </summary>
        public bool RunApp {
            get { return runApp; }
            set { runApp = value; }
        }

        /// <summary>
        /// 是否是开关类的按钮，例如这一类按钮 true:on or off    false:on only
        /// </summary>
        public bool IsDisplayInTaskbarButtonASwitch { get; set; }


        /// <summary>
        /// icon
        /// </summary>
        private BitmapImage enableIcon,
            disableIcon;
        /// <summary>
        /// Loads both packed taskbar-button images. It is called from OnRender, so the icons are
        /// null until the first render and are rebuilt on each render pass.
        /// </summary>
        private void initDisplayInTaskbarIcon() {
            enableIcon = new BitmapImage();
            disableIcon = new BitmapImage();
            enableIcon.BeginInit();
            enableIcon.UriSource = new Uri("pack://application:,,,/AeroTimerDisplayControl;component/Images/display_progress_enable.png");
            enableIcon.EndInit();

            disableIcon.BeginInit();
            disableIcon.UriSource = new Uri("pack://application:,,,/AeroTimerDisplayControl;component/Images/display_progress_disable.png");
            disableIcon.EndInit();
        }
        private bool displayInTaskbar = false;
        /// <summary>
        /// 获取或设置是否显示进度
        /// </summary>
        public bool DisplayInTaskbar {
            set {
                // Guarding on a real change keeps the shared counter balanced: it is only
                // decremented by a display that holds the slot, and only incremented by one that
                // does not.
                if (value != displayInTaskbar) 
                {
                    if (value)
                    {
                        // The static counter acts as a single slot for every instance; if another
                        // display already holds it, setting true throws instead of taking the
                        // slot.
                        if (DisplayingInTaskbarTimerCount == 0)
                        {
                            DisplayingInTaskbarTimerCount++;
                            displayInTaskbar = true;
                            image_btn_displayInTaskbar.Source = enableIcon;
                        }
                        else throw new Exception("Only one AeroTimerDisplay's progress can be displayed in taskbar." );
                    }
                    else 
                    {
                        displayInTaskbar = false;
                        DisplayingInTaskbarTimerCount--;
                        image_btn_displayInTaskbar.Source = disableIcon;
                    }
                }
            }
            get { return displayInTaskbar; }
        }

        /// <summary>
        /// 获取或设置是否显示“显示进度条”按钮
        /// </summary>
        public bool ShowDisplayInTaskbarButton {
            set {
                if (value) image_btn_displayInTaskbar.Visibility = System.Windows.Visibility.Visible;
                else image_btn_displayInTaskbar.Visibility = System.Windows.Visibility.Hidden;
            }
            get {
                // Only Hidden reads as false, so a Collapsed button would still report true.
                if (image_btn_displayInTaskbar.Visibility == System.Windows.Visibility.Hidden) return false;
                else return true;
            }
        }


        /// <summary>
        /// 获取或设背景色
        /// </summary>
        public Color BackgroundColor { 
            set {
                // Color is a struct, so changing A here leaves value opaque. The brush runs at 90
                // degrees from the translucent copy to the full colour; with the default alpha of
                // 170 the top is about two thirds opaque.
                Color startColor = value;
                startColor.A = BackgroundStartAplha;
                Brush bgBrush = new LinearGradientBrush(startColor, value, 90);
                grid_main.Background = bgBrush;
                backgroundColor = value;
            }
            get { return backgroundColor; }
        }
        /// <summary>
        /// 获取或设前景色
        /// </summary>
        public Color ForegroundColor { 
            set {
                // One brush is shared by every text label; the stored colour is kept only for the
                // getter and GetColorScheme.
                Brush fgBrush = new SolidColorBrush(value);
                label_prompt.Foreground = fgBrush;
                label_promptValue.Foreground = fgBrush;
                label_timeUpTimeValue.Foreground = fgBrush;
                label_timeUpTime.Foreground = fgBrush;
                label_timeLeft.Foreground = fgBrush;
                label_timeLeftValueDay.Foreground = fgBrush;
                label_timeLeftValueTime.Foreground = fgBrush;
                label_startTime.Foreground = fgBrush;
                label_startTimeValue.Foreground = fgBrush;
                label_loop.Foreground = fgBrush;
                label_loopValue.Foreground = fgBrush;
                foregroundColor = value;
            }
            get { return foregroundColor; }
        }
        /// <summary>
        /// 开始时间
        /// </summary>
        public DateTime StartTime {
            get { return startTime; }
            set {
                startTime = value;
                // Month, day and hour are not zero-padded: 9:07 in the morning shows as 9:07:00
                // after the date.
                label_startTimeValue.Content = value.ToString("yyyy.M.d H:mm:ss");
            }
        }
        /// <summary>
        /// 到时间
        /// </summary>
        public DateTime TimeUpTime {
            get { return timeUpTime; }
            set
            {
                timeUpTime = value;
                label_timeUpTimeValue.Content = value.ToString("yyyy.M.d H:mm:ss");
            }
        }
        /// <summary>
        /// 剩余天数
        /// </summary>
        public int TimeLeftValueDay {
            set {
                // Only shown text, with no backing field; the day part of the remaining time is
                // supplied separately from TimeLeftValueTime.
                label_timeLeftValueDay.Content = value + " " + i18N.Day;
            }
        }
        /// <summary>
        /// 剩余时间
        /// </summary>
        public TimeSpan TimeLeftValueTime {
            set {
                // Zero or negative spans, such as a deadline already passed, show as 00:00:00.
                if (value.TotalSeconds <= 0)
                {
                    label_timeLeftValueTime.Content = "00:00:00";
                }
                else
                {
                    label_timeLeftValueTime.Content = "";
                    // Each part is padded to two digits and days are dropped, because Hours is 0
                    // to 23: 1 day 3 h 5 min 9 s shows as 03:05:09.
                    label_timeLeftValueTime.Content += value.Hours.ToString().Length < 2 ? "0" + value.Hours.ToString() + ":" : value.Hours.ToString() + ":";
                    label_timeLeftValueTime.Content += value.Minutes.ToString().Length < 2 ? "0" + value.Minutes.ToString() + ":" : value.Minutes.ToString() + ":";
                    label_timeLeftValueTime.Content += value.Seconds.ToString().Length < 2 ? "0" + value.Seconds.ToString() : value.Seconds.ToString();
                }
            }
        }
        /// <summary>
        /// Timer提示方式
        /// </summary>
        public PromptMethod TimerPromptMethod {
            get { return timerPromptMethod; }
            set
            {
                timerPromptMethod = value;
                // Custom prompt text, when not empty, replaces the method name.
                if(value.PromptText != null && value.PromptText != "")
                {
                    label_promptValue.Content = value.PromptText;
                }
                else
                {
                    // A method not listed below leaves the label with its previous text.
                    switch (value.Method)
                    {
                        case PromptMethod.Methods.Window:
                            label_promptValue.Content = i18N.PromptTypePopWindow;
                            break;
                        case PromptMethod.Methods.WindowAndSound:
                            label_promptValue.Content = i18N.PromptTypePopWindowAndSound;
                            break;
                        case PromptMethod.Methods.Balloon:
                            label_promptValue.Content = i18N.PromptTypeBalloon;
                            break;
                        case PromptMethod.Methods.BalloonAndSound:
                            label_promptValue.Content = i18N.PromptTypeBalloonAndSound;
                            break;
                        case PromptMethod.Methods.RunApp:
                            // The run entry shows the target's file name without extension, so a
                            // URL ending in app.exe shows "app"; the end entry below keeps the
                            // extension.
                            label_promptValue.Content = i18N.PromptTypeRunOpen+" " + Path.GetFileNameWithoutExtension(value.URL);
                            break;
                        case PromptMethod.Methods.EndApp:
                            label_promptValue.Content = i18N.PromptTypeEndApp + " " + Path.GetFileName(value.URL);
                            break;
                        case PromptMethod.Methods.Shutdown:
                            label_promptValue.Content = i18N.PromptTypeShutdown;
                            break;
                        case PromptMethod.Methods.Sleep:
                            label_promptValue.Content = i18N.PromptTypeSleep;
                            break;
                        case PromptMethod.Methods.Hibernate:
                            label_promptValue.Content = i18N.PromptTypeHibernate;
                            break;
                    }
                }
                 
                // The loop label is set whether or not custom prompt text was used.
                switch (value.LoopType)
                {
                    case PromptMethod.LoopTypes.NoLoop:
                        label_loopValue.Content = i18N.LoopTypeNone;
                        break;
                    case PromptMethod.LoopTypes.Day:
                        label_loopValue.Content = i18N.LoopTypeDay;
                        break;
                    case PromptMethod.LoopTypes.Week:
                        label_loopValue.Content = i18N.LoopTypeWeek;
                        break;
                    case PromptMethod.LoopTypes.Month:
                        label_loopValue.Content = i18N.LoopTypeMonth;
                        break;
                    case PromptMethod.LoopTypes.Period:
                        label_loopValue.Content = i18N.LoopTypePeriod;
                        break;
                }
            }
        }
        /// <summary>
        /// 用来保存设备当前设置是否正在生效
        /// </summary>
        public bool TimerEnabled {
            get { return timerEnabled; }
            set 
            {
                // Enabling slides both the disable mask and the detail mask up out of view;
                // disabling only slides the disable mask back down. The animations run even when
                // the value is unchanged.
                if (value)
                {
                    MaskAnimation(grid_disableMask, true);
                    MaskAnimation(grid_detailMask, true);
                }
                else
                {
                    MaskAnimation(grid_disableMask, false);
                }
                timerEnabled = value;
            }
        }
        #endregion

        #region events
        /// <summary>
        /// 开始定时
        /// </summary>
        public void StartTiming()
        {
            // TimerEnabled runs the mask animations, so this needs the storyboard that OnRender
            // creates.
            TimerEnabled = true;
            StartTime = DateTime.Now;
            // A fresh core replaces any earlier one and receives this control along with the start
            // and end times.
            timer = new TimerCore(startTime, timeUpTime, this);
            if(NewTimerActived != null)NewTimerActived(this,new EventArgs());
            // When no display holds the taskbar slot, the host is asked to pick one, which may be
            // this new timer.
            if(DisplayingInTaskbarTimerCount == 0) RaiseFindTimerToDisplayProgressEvent();
        }
        public void RaiseFindTimerToDisplayProgressEvent()
        {
                // Handlers receive this control as sender.
                if (FindTimerToDisplayProgress != null) FindTimerToDisplayProgress(this, new EventArgs());
        }
        /// <summary>
        /// 触发倒计时取消事件
        /// </summary>
        public void RaiseCanceledTimingEvent()
        {
                if (CanceledTiming != null) CanceledTiming(this, new EventArgs());
        }
        /// <summary>
        /// 恢复Timer
        /// </summary>
        public void ResumeTiming()
        {
            // A shutdown, sleep or hibernate timer whose end time passed while it was stopped is
            // not restarted: the cancellation is announced, the control is disabled and any
            // taskbar slot it holds is released.
            if ((timerPromptMethod.Method == PromptMethod.Methods.Shutdown || timerPromptMethod.Method == PromptMethod.Methods.Sleep || timerPromptMethod.Method == PromptMethod.Methods.Hibernate)
                && TimeUpTime.CompareTo(DateTime.Now) < 0)
            {
                if (CanceledShutdown != null) CanceledShutdown(this, new EventArgs());
                TimerEnabled = false;
                DisplayInTaskbar = false;
            }
            else
            {
                // Every other case, including past-due RunApp and EndApp timers, gets a new
                // TimerCore from the saved times.
                TimerEnabled = true;
                timer = new TimerCore(startTime, timeUpTime, this);
                if (TimerResumed != null) TimerResumed(this, new EventArgs());
            }

            // A past-due RunApp timer stays running, but RunApp is cleared so the flag tells the
            // rest of the program not to launch it.
            if(timerPromptMethod.Method == PromptMethod.Methods.RunApp && TimeUpTime.CompareTo(DateTime.Now) < 0)
            {
                RunApp = false;
                if (CanceledRunApp != null) CanceledRunApp(this, new EventArgs());
            }
            else RunApp = true;

            // A past-due EndApp timer has already been restarted above. Here its timer is
            // cancelled and its taskbar slot is released.
            if(timerPromptMethod.Method == PromptMethod.Methods.EndApp)
            {
                if (TimeUpTime.CompareTo(DateTime.Now) < 0)
                {
                    if (CanceledEndApp != null) CanceledEndApp(this, new EventArgs());
                    timer.CancelTiming();
                    DisplayInTaskbar = false;
                }
            }
        }
        /// <summary>
        /// 用Preview加一的方法刷新TaskbarPeekOffset
        /// </summary>
        public void RefreshPeekOffset()
        {
            // Forwarded only while enabled, because timer is null before the first start or
            // resume.
            if (TimerEnabled) timer.RefreshPeekOffset();
        }

        /// <summary>
        /// 用于遮罩动画
        /// </summary>
        DoubleAnimation slideAnimation;
        /// <summary>
        /// Builds the one storyboard and animation that MaskAnimation retargets on each call. The
        /// path resolves to RenderTransform.(TranslateTransform.Y), so the target must carry a
        /// TranslateTransform.
        /// </summary>
        private void initMaskAnimation()
        {
            story = new Storyboard();
            slideAnimation = new DoubleAnimation();
            // Each slide takes 0.3 seconds.
            slideAnimation.Duration = new Duration(TimeSpan.FromSeconds(0.3));

            PropertyPath propertyPath = new PropertyPath("(0).(1)",
                        new DependencyProperty[] 
                        {
                            UIElement.RenderTransformProperty,
                            TranslateTransform.YProperty
                        });

            story.Children.Add(slideAnimation);
            Storyboard.SetTargetProperty(slideAnimation, propertyPath);
        }
        /// <summary>
        /// 遮罩动画
        /// </summary>
        /// <param name="mask"></param>
        /// <param name="isHidden"></param>
        private void MaskAnimation(Grid mask, bool isHidden)
        {
            // A new TranslateTransform is assigned each time so that the path set in
            // initMaskAnimation resolves on this mask.
            mask.RenderTransform = new TranslateTransform();
            // The storyboard finds the mask by its name in this control's name scope, so the mask
            // must be named in the XAML.
            Storyboard.SetTargetName(slideAnimation, mask.Name);
            if (isHidden)
            {
                // Explicit From and To values make each slide start from a fixed point: hiding
                // moves the mask from 0 to 118 units up, and showing moves it back from there to
                // 0.
                slideAnimation.From = 0;
                slideAnimation.To = -118;
            }
            else
            {
                slideAnimation.From = -118;
                slideAnimation.To = 0;
            }

            // This needs story and slideAnimation from initMaskAnimation. Those are created in
            // OnRender, so this must not run before the control has been rendered.
            story.Begin(this);
        }

        /// <summary>
        /// 取消了倒计时
        /// </summary>
        public void CancelTiming()
        {
            // Nothing happens when the control is disabled. PreviewCancelTiming is raised before
            // the core cancels, so handlers still see the running timer.
            if (TimerEnabled)
            {
                if (PreviewCancelTiming != null) PreviewCancelTiming(this, new EventArgs());
                timer.CancelTiming();
            }
        }

        /// <summary>
        /// 应用配色方案
        /// </summary>
        /// <param name="scheme"></param>
        public void ApplyColorScheme(ColorScheme scheme)
        {
            // Order matters: the alpha must be set before BackgroundColor, whose setter reads it
            // to build the gradient.
            BackgroundStartAplha = scheme.BackgroundStartAlpha;
            ForegroundColor = scheme.ForegroundColor;
            BackgroundColor = scheme.BackgroundColor;
            ColorSchemeIndex = scheme.SchemeIndex;
        }
        /// <summary>
        /// 应用配色方案（by Index）
        /// </summary>
        /// <param name="schemeIndex"></param>
        public void ApplyColorScheme(int schemeIndex)
        {
            // An index outside SchemesList throws.
            ApplyColorScheme(ColorScheme.SchemesList[schemeIndex]);
        }
        /// <summary>
        /// 获取当前配色方案
        /// </summary>
        /// <returns></returns>
        public ColorScheme GetColorScheme()
        {
            // A new scheme object is built from the current values each time.
            return new ColorScheme(BackgroundStartAplha, BackgroundColor,ForegroundColor, ColorSchemeIndex);
        }

        #endregion
        /// <summary>
        /// 配色方案Index
        /// </summary>
        public int ColorSchemeIndex;

        /// <summary>
        /// Created in initMaskAnimation during OnRender; it is null before the first render.
        /// </summary>
        private Storyboard story;
        /// <summary>
        /// Holds the settings window only while it is open; activeWindow_Closed sets it back to
        /// null.
        /// </summary>
        private ActiveTimerWindow activeWindow;

        /// <summary>
        /// 显示设置页面
        /// </summary>
        public void ShowActiveTimerWindow() 
        {
            // A second request while the settings window is open focuses that window instead of
            // opening another one.
            if (IsSetting)
            {
                activeWindow.Focus();
            }
            else 
            {
                IsSetting = true;
                activeWindow = new ActiveTimerWindow(this);
                activeWindow.Show();
                // The Closed handler clears IsSetting and the reference, which allows a new window
                // to be opened later.
                activeWindow.Closed += activeWindow_Closed;
            }
            

        }

        void activeWindow_Closed(object sender, EventArgs e)
        {
            IsSetting = false;
            activeWindow = null;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public AeroTimerDisplay()
        {
            // Icons and mask animations are not built here; OnRender builds them.
            InitializeComponent();
        }


        private void image_logo_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
                ShowActiveTimerWindow();
        }
        private void image_btn_displayInTaskbar_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // The click event is raised before the state changes, so a handler can release another
            // display's slot first. Otherwise setting true while another display holds the slot
            // throws.
            if (DisplayInTaskbarClick != null) DisplayInTaskbarClick(this, new EventArgs());
            // In switch mode a click toggles the state; otherwise it only turns it on, and a
            // repeat click does nothing because the value is unchanged.
            if (IsDisplayInTaskbarButtonASwitch) DisplayInTaskbar = !DisplayInTaskbar;
            else DisplayInTaskbar = true;
        }
        private void image_btn_cancelTiming_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            CancelTiming();
        }
        private void image_btn_showTimerDetail_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Showing details slides the detail mask down to 0; the hide handler slides it back
            // up.
            MaskAnimation(grid_detailMask, false);
        }
        private void image_btn_hideTimerDetail_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            MaskAnimation(grid_detailMask, true);
        }
        protected override void OnRender(System.Windows.Media.DrawingContext drawingContext)
        {
            // The icons are loaded before the base render, and the mask storyboard after it. Both
            // are rebuilt on each render pass.
            initDisplayInTaskbarIcon();
            
            base.OnRender(drawingContext);
            initMaskAnimation();
        }
    }
    /// <summary>
    /// 用于保存Timer配置
    /// </summary>
    public class TimerSetting
    {
        /// <summary>
        /// Plain copies of the display's times; restoring them rewrites the time labels.
        /// </summary>
        public DateTime StartTime, TimeUpTime;

        public bool DisplayInTaskbar;
        public PromptMethod TimerPromptMethod;

        /// <summary>
        /// Saved as an index into ColorScheme.SchemesList rather than as colours, so restoring
        /// needs that index to still exist.
        /// </summary>
        public int TimerColorSchemeIndex;

        public bool TimerEnabled;

        /// <summary>
        /// 用当前的display生成一个TimerSetting
        /// </summary>
        /// <param name="display"></param>
        /// <returns></returns>
        public TimerSetting Store(AeroTimerDisplay display)
        {
            // Copies the display's state into this object and returns it, so a new TimerSetting
            // can be filled in one expression.
            StartTime = display.StartTime;
            TimeUpTime = display.TimeUpTime;
            TimerPromptMethod = display.TimerPromptMethod;   
            DisplayInTaskbar = display.DisplayInTaskbar;
            TimerEnabled = display.TimerEnabled;
            TimerColorSchemeIndex = display.ColorSchemeIndex;
            return this;
        }
        /// <summary>
        /// 用现有的TimerSetting恢复display
        /// </summary>
        /// <param name="display"></param>
        public void Restore(AeroTimerDisplay display)
        {
            display.StartTime = StartTime;
            display.TimeUpTime = TimeUpTime;
            // A null prompt leaves the display's current prompt and labels in place.
            if (TimerPromptMethod != null) display.TimerPromptMethod = TimerPromptMethod;
            display.ApplyColorScheme(TimerColorSchemeIndex);
            // Restoring true throws if another display already holds the taskbar slot.
            display.DisplayInTaskbar = DisplayInTaskbar;
            // Set last. It runs the mask animations, so the display must have rendered, and it
            // builds no TimerCore; ResumeTiming does that.
            display.TimerEnabled = TimerEnabled;
        }
    }
}
