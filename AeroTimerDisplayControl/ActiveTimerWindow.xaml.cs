/*
 * A glass-style settings dialog that chooses when the timer on an AeroTimerDisplay should end and
 * what should happen then, and writes both back to that display. On load it styles the window and
 * colors the color combo from ColorScheme.SchemesList. It then copies any PromptMethod the display
 * already holds into the controls. While the dialog is open, the prompt-method combo keeps
 * timerPromptMethod.Method in step with its selection and shows or hides the controls that method
 * uses. Pressing OK runs calcEndTime and then getPromptMethod. Each of these reports bad input
 * through onError and a message box rather than an exception, and only when both pass does the
 * dialog start the display's timing and close.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Microsoft.Windows.Controls;
using SlideDialControl;
using OpenFileDialog = System.Windows.Forms.OpenFileDialog;
using DialogResult = System.Windows.Forms.DialogResult;
using File = System.IO.File;
using Microsoft.WindowsAPICodePack.Shell;

namespace AeroTimerDisplayControl
{
    public partial class ActiveTimerWindow : GlassWindow
    {
        /// <summary>
        /// The timer being configured. Only the one-argument constructor sets it, and
        /// Window_Loaded, loadPromptMethod, the color handler and the OK path all read it.
        /// </summary>
        AeroTimerDisplay display;
        /// <summary>
        /// A PromptMethod owned by this window. Method is set whenever a selection changes, the
        /// other fields are filled in getPromptMethod, and the whole object is then handed to
        /// display.TimerPromptMethod.
        /// </summary>
        PromptMethod timerPromptMethod = new PromptMethod();

        public ActiveTimerWindow()
        {
            InitializeComponent();
        }

        public ActiveTimerWindow(AeroTimerDisplay display)
        {
            this.display = display;

            InitializeComponent();
        }

        /// <summary>
        /// Reset at the start of each OK press and set to true by any step that rejects input and
        /// shows a message box; button_ok_Click checks it after each step so a failure stops the
        /// rest.
        /// </summary>
        private bool onError = false;
        /// <summary>
        /// These three are written by SetPromptWindow's OK button; IsPromptTextSet tells that
        /// window to show these values instead of the display's stored ones.
        /// </summary>
        public bool RememberPromptText = false;
        public string PromptText { get; set; }
        public bool IsPromptTextSet = false;
        /// <summary>
        /// Set only for the prompt methods that show the path box (sound, run app, end app); for
        /// the other methods it keeps its previous value or stays null.
        /// </summary>
        private string fileTypeFilter;
        /// <summary>
        /// Set only when base.OnSourceInitialized throws, so that Window_Loaded uses the plain
        /// background instead of glass.
        /// </summary>
        private bool isWinXP = false;

        private void radioButton_until_Click(object sender, RoutedEventArgs e)
        {
            this.datePicker_untilDate.IsEnabled = true;
        }

        private void radioButton_after_Click(object sender, RoutedEventArgs e)
        {
            this.datePicker_untilDate.IsEnabled = false;
        }

        /// <summary>
        /// Any exception from the base glass setup is swallowed here and recorded, which lets the
        /// window still open where that setup fails.
        /// </summary>
        protected override void OnSourceInitialized(EventArgs e)
        {
            try
            {
                base.OnSourceInitialized(e);
            }
            catch
            {
                isWinXP = true;
            }
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // Glass is used only when the base setup succeeded and composition is currently on;
            // otherwise the system caption gradient brush fills the background.
            if (!isWinXP && GlassWindow.AeroGlassCompositionEnabled)
                this.SetAeroGlassTransparency();
            else
                this.Background = SystemColors.GradientActiveCaptionBrush;
            // This first enablement follows the group box; loadPromptMethod overrides it from the
            // restored radio state when the display has a saved method.
            this.datePicker_untilDate.IsEnabled = this.groupBox_until.IsEnabled;

            //color scheme
            for (int i = 0; i < this.comboBox_timerColor.Items.Count; i++)
            {
                ((ComboBoxItem)this.comboBox_timerColor.Items[i]).Foreground = new SolidColorBrush(ColorScheme.SchemesList[i].ForegroundColor);
                ((ComboBoxItem)this.comboBox_timerColor.Items[i]).Background = new SolidColorBrush(ColorScheme.SchemesList[i].BackgroundColor);
            }

            // The items above are colored by index from ColorScheme.SchemesList, so the combo's
            // items must match that list one-to-one in order. The saved index is selected before
            // the handler is attached, so restoring it does not call ApplyColorScheme.
            this.comboBox_timerColor.SelectedIndex = display.ColorSchemeIndex;
            this.comboBox_timerColor.SelectionChanged += new SelectionChangedEventHandler(comboBox_timerColor_SelectionChanged);

            // Earlier dates cannot be picked in the calendar; calcEndTimeByUntil still checks the
            // full date and time against now.
            this.datePicker_untilDate.DisplayDateStart = DateTime.Now;

            // This runs after the color setup and overwrites the timing and prompt controls with
            // the display's saved settings, if there are any.
            loadPromptMethod();

            this.initSlideDialPanel();
        }

        private void initSlideDialPanel()
        {
            // Passes textBox_untilHour on its own in the first array and all seven numeric boxes
            // in the second.
            slideDial_numPad.BindControl(this, new[]{textBox_untilHour}, new[]{textBox_afterDay, textBox_afterHour, textBox_afterMinute,textBox_afterSecond, 
            textBox_untilHour,textBox_untilMinute,textBox_untilSecond});
        }

        void comboBox_timerColor_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The chosen scheme is applied to the display at once, so it stays in effect even if
            // the dialog is then cancelled.
            this.display.ApplyColorScheme(ColorScheme.SchemesList[this.comboBox_timerColor.SelectedIndex]);
        }

        /// <summary>
        /// The end time is computed first because those methods turn empty boxes into "0" and
        /// validate every number. The int.Parse calls in getPromptMethod rely on that and cannot
        /// fail afterwards.
        /// </summary>
        private void button_ok_Click(object sender, RoutedEventArgs e)
        {
            onError = false;
            // This may already set display.TimeUpTime even if getPromptMethod then fails; nothing
            // runs until StartTiming.
            this.calcEndTime();

            if (this.onError)
            {
                return;
            }


            this.getPromptMethod();
            if (this.onError)
            {
                return;
            }

            this.display.StartTiming();

            this.Close();
        }
        //计算结束时间
        private void calcEndTime()
        {
            // IsChecked is a nullable bool, so it is compared with true rather than used directly.
            if (radioButton_after.IsChecked == true)
            {
                calcEndTimeByAfter();
            }
            else if (radioButton_until.IsChecked == true)
            {
                calcEndTimeByUntil();
            }
            else
            {
                // This exception is not caught here and leaves the click handler without setting
                // onError.
                throw new Exception("No Timing Method Selected");
            }
        }
        //當選取倒計時間模式時
        private void calcEndTimeByAfter()
        {
            // Empty boxes are filled with "0" in the UI itself, so the user sees the zeros, and
            // the later parse in getPromptMethod has text to read.
            if (textBox_afterDay.Text == "") textBox_afterDay.Text = "0";
            if (textBox_afterHour.Text == "") textBox_afterHour.Text = "0";
            if (textBox_afterMinute.Text == "") textBox_afterMinute.Text = "0";
            if (textBox_afterSecond.Text == "") textBox_afterSecond.Text = "0";

            int day, hour, minute, second;
            // A non-number, an int overflow and both explicit throws all land in the same catch
            // and show one generic time error.
            try
            {
                day = int.Parse(this.textBox_afterDay.Text);
                hour = int.Parse(this.textBox_afterHour.Text);
                minute = int.Parse(this.textBox_afterMinute.Text);
                second = int.Parse(this.textBox_afterSecond.Text);

                // No upper bounds are applied. For example, 90 minutes is accepted and adds 1 h 30
                // min.
                if ((day < 0) || (hour < 0) || (minute < 0) || (second < 0))
                {
                    throw new Exception("Input Format Error");
                }
                else if ((day == 0 && hour == 0 && minute == 0 && second == 0))
                {
                    throw new Exception("The time you've set is NOW");
                }
            }
            catch
            {
                this.onError = true;
                MessageBox.Show(i18N.SettingTimeError, i18N.Error);

                return;
            }

            // The units are added in turn to the current time. For example, at 10:00:00 with 1
            // day, 2 h, 0 min and 30 s, the result is 12:00:30 on the next day.
            display.TimeUpTime = DateTime.Now.AddDays(day).AddHours(hour).AddMinutes(minute).AddSeconds(second);
        }
        //當選取倒計特定時間模式時
        private void calcEndTimeByUntil()
        {
            // With no date picked the date is DateTime.MinValue, which the check below refuses as
            // earlier than now.
            DateTime date = this.datePicker_untilDate.SelectedDate.GetValueOrDefault();

            // As in after mode, blanks become "0"; without a time, the picked date means its
            // midnight.
            if (this.textBox_untilHour.Text == "") textBox_untilHour.Text = "0";
            if (this.textBox_untilMinute.Text == "") textBox_untilMinute.Text = "0";
            if (this.textBox_untilSecond.Text == "") textBox_untilSecond.Text = "0";

            int hour, minute, second;
            try
            {
                hour = int.Parse(this.textBox_untilHour.Text);
                minute = int.Parse(textBox_untilMinute.Text);
                second = int.Parse(textBox_untilSecond.Text);

                // Hours must be 0–23 and minutes and seconds 0–59, so each set of values names
                // exactly one moment on the picked day.
                if ((hour < 0 || hour >= 24)
                    ||
                    (minute < 0 || minute >= 60) 
                    ||
                    (second < 0 || second >= 60))
                {
                    throw new Exception("Input Format Error");
                }

                // For example, a picked date of the 5th with 18, 30 and 0 gives 18:30:00 on the
                // 5th.
                date = date.AddHours(hour).AddMinutes(minute).AddSeconds(second);
                // A time equal to now passes, because only a negative comparison is refused.
                // Picking today at 08:00 when it is already 09:00 is refused.
                if (date.CompareTo(DateTime.Now) < 0)
                {
                    throw new Exception("Time set ealier than now");
                }
            }
            catch
            {
                this.onError = true;
                MessageBox.Show(i18N.SettingTimeError, i18N.Error);

                return;
            }

            display.TimeUpTime = date;
        }

        //checkbox的选择情况，整合到timerPromptMethod方法
        private void getPromptMethod()
        {
            // The loop combo's index maps straight to LoopTypes 0–4. Any other index, such as -1
            // with nothing selected, leaves the previous LoopType unchanged.
            switch (this.comboBox_loop.SelectedIndex)
            {
                case 0:
                    this.timerPromptMethod.LoopType = PromptMethod.LoopTypes.NoLoop;
                    break;
                case 1:
                    this.timerPromptMethod.LoopType = PromptMethod.LoopTypes.Day;
                    break;
                case 2:
                    this.timerPromptMethod.LoopType = PromptMethod.LoopTypes.Week;
                    break;
                case 3:
                    this.timerPromptMethod.LoopType = PromptMethod.LoopTypes.Month;
                    break;
                case 4:
                    this.timerPromptMethod.LoopType = PromptMethod.LoopTypes.Period;
                    break;
            }

            // The checkbox states are copied whatever the method, so a checkbox hidden for the
            // current method still stores its last state.
            timerPromptMethod.IsWindowOnTop = (bool)checkBox_isWindowOnTop.IsChecked;
            timerPromptMethod.IsSoundLoop = (bool)checkBox_loopPlaySound.IsChecked;
            timerPromptMethod.IsForceEndApp = (bool)checkBox_forceEndApp.IsChecked;
            // These come from the fields that SetPromptWindow writes or that loadPromptMethod
            // restored; PromptText is null if neither has set it.
            timerPromptMethod.PromptText = this.PromptText;
            timerPromptMethod.RememberPromptText = this.RememberPromptText;
            // The path text is stored even for methods that hide the path box.
            timerPromptMethod.URL = this.textBox_path.Text;


            // These methods need an existing file; the end-app method passes with any path text.
            if ((this.timerPromptMethod.Method == PromptMethod.Methods.RunApp || this.timerPromptMethod.Method == PromptMethod.Methods.WindowAndSound || this.timerPromptMethod.Method == PromptMethod.Methods.BalloonAndSound)
                &&
                !File.Exists(timerPromptMethod.URL))
            {
                MessageBox.Show(i18N.FileDoesnotExists, i18N.Error);
                this.onError = true;
                return;
            }


            // Only the two sound methods check the extension, without regard to case. For example,
            // "alarm.MP3" passes and "alarm.ogg" is refused with the sound-format message.
            if ((this.timerPromptMethod.Method == PromptMethod.Methods.WindowAndSound || this.timerPromptMethod.Method == PromptMethod.Methods.BalloonAndSound)
                &&
                !timerPromptMethod.URL.EndsWith(".mp3", StringComparison.OrdinalIgnoreCase)
                &&
                !timerPromptMethod.URL.EndsWith(".wma", StringComparison.OrdinalIgnoreCase)
                &&
                !timerPromptMethod.URL.EndsWith(".wav", StringComparison.OrdinalIgnoreCase))
            {
                MessageBox.Show(i18N.SoundFormatError, i18N.Error);
                this.onError = true;
                return;
            }

            // Only the arrays for the active mode are refreshed; the other mode keeps its earlier
            // values, so both sets are saved. AfterTime holds day, hour, minute and second, and
            // UntilTime holds hour, minute and second.
            this.timerPromptMethod.IsAfter = (bool)this.radioButton_after.IsChecked;
            if (this.timerPromptMethod.IsAfter)
            {
                this.timerPromptMethod.AfterTime[0] = int.Parse(this.textBox_afterDay.Text);
                this.timerPromptMethod.AfterTime[1] = int.Parse(this.textBox_afterHour.Text);
                this.timerPromptMethod.AfterTime[2] = int.Parse(this.textBox_afterMinute.Text);
                this.timerPromptMethod.AfterTime[3] = int.Parse(this.textBox_afterSecond.Text);
            }
            else
            {
                this.timerPromptMethod.UntilTime[0] = int.Parse(this.textBox_untilHour.Text);
                this.timerPromptMethod.UntilTime[1] = int.Parse(this.textBox_untilMinute.Text);
                this.timerPromptMethod.UntilTime[2] = int.Parse(this.textBox_untilSecond.Text);
            }

            // The display now holds this window's object, and loadPromptMethod reads it back the
            // next time the dialog opens.
            this.display.TimerPromptMethod = timerPromptMethod;
        }

        private void button_cancel_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }


        //提醒方式变化时更改相应的状态
        private void comboBox_promptMethod_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Indexes 0–5 map to Window, WindowAndSound, Balloon, BalloonAndSound, RunApp and
            // EndApp. Index 6 selects a power action from comboBox_shutdownMethod.
            // loadPromptMethod uses the inverse mapping, so the two must change together.
            int selectIndex = this.comboBox_promptMethod.SelectedIndex;
            switch (selectIndex)
            {
                case 0:

                    this.checkBox_isWindowOnTop.Visibility = Visibility.Visible;
                    this.comboBox_loop.Visibility = Visibility.Visible;

                    // The placeholder image is shown whenever the path grid is hidden, and hidden
                    // whenever the grid is shown.
                    this.grid_pathAndSound.Visibility = Visibility.Hidden;

                    this.image_place_holder.Visibility = Visibility.Visible;

                    this.comboBox_shutdownMethod.Visibility = Visibility.Hidden;


                    this.timerPromptMethod.Method = PromptMethod.Methods.Window;

                    break;

                case 1:

                    this.checkBox_isWindowOnTop.Visibility = Visibility.Visible;
                    this.comboBox_loop.Visibility = Visibility.Visible;

                    this.grid_pathAndSound.Visibility = Visibility.Visible;

                    this.image_place_holder.Visibility = Visibility.Hidden;

                    this.label_path.Content = i18N.SoundFilePath;
                    this.checkBox_loopPlaySound.Visibility = Visibility.Visible;
                    this.checkBox_forceEndApp.Visibility = Visibility.Hidden;

                    this.comboBox_shutdownMethod.Visibility = Visibility.Hidden;


                    this.timerPromptMethod.Method = PromptMethod.Methods.WindowAndSound;
                    // The filter's pattern part admits the same three extensions that
                    // getPromptMethod accepts for sound methods.
                    this.fileTypeFilter = "音频文件(*.mp3,*.wma,*.wav)|*.mp3;*.wma;*.wav";

                    break;

                case 2:

                    this.checkBox_isWindowOnTop.Visibility = Visibility.Hidden;
                    this.comboBox_loop.Visibility = Visibility.Visible;

                    this.grid_pathAndSound.Visibility = Visibility.Hidden;

                    this.image_place_holder.Visibility = Visibility.Visible;

                    this.comboBox_shutdownMethod.Visibility = Visibility.Hidden;


                    this.timerPromptMethod.Method = PromptMethod.Methods.Balloon;

                    break;

                case 3:

                    this.checkBox_isWindowOnTop.Visibility = Visibility.Hidden;
                    this.comboBox_loop.Visibility = Visibility.Visible;

                    this.grid_pathAndSound.Visibility = Visibility.Visible;

                    this.image_place_holder.Visibility = Visibility.Hidden;

                    this.label_path.Content = i18N.SoundFilePath;
                    this.checkBox_loopPlaySound.Visibility = Visibility.Visible;
                    this.checkBox_forceEndApp.Visibility = Visibility.Hidden;

                    this.comboBox_shutdownMethod.Visibility = Visibility.Hidden;


                    this.timerPromptMethod.Method = PromptMethod.Methods.BalloonAndSound;
                    this.fileTypeFilter = "音频文件(*.mp3,*.wma,*.wav)|*.mp3;*.wma;*.wav";

                    break;

                case 4:

                    this.checkBox_isWindowOnTop.Visibility = Visibility.Hidden;
                    this.comboBox_loop.Visibility = Visibility.Visible;

                    this.grid_pathAndSound.Visibility = Visibility.Visible;

                    this.image_place_holder.Visibility = Visibility.Hidden;

                    this.label_path.Content = i18N.AppPath;
                    this.checkBox_loopPlaySound.Visibility = Visibility.Hidden;
                    this.checkBox_forceEndApp.Visibility = Visibility.Hidden;

                    this.comboBox_shutdownMethod.Visibility = Visibility.Hidden;


                    this.timerPromptMethod.Method = PromptMethod.Methods.RunApp;
                    // Any file can be chosen to run; getPromptMethod only checks that it exists.
                    this.fileTypeFilter = "所有文件(*.*)|*.*";

                    break;

                case 5://关闭指定程序

                    this.checkBox_isWindowOnTop.Visibility = Visibility.Hidden;
                    this.comboBox_loop.Visibility = Visibility.Hidden;

                    this.grid_pathAndSound.Visibility = Visibility.Visible;

                    this.image_place_holder.Visibility = Visibility.Hidden;

                    this.label_path.Content = i18N.AppToEnd;
                    this.checkBox_loopPlaySound.Visibility = Visibility.Hidden;
                    this.checkBox_forceEndApp.Visibility = Visibility.Visible;

                    this.comboBox_shutdownMethod.Visibility = Visibility.Hidden;


                    this.timerPromptMethod.Method = PromptMethod.Methods.EndApp;
                    this.fileTypeFilter = "所有文件(*.*)|*.*";

                    break;

                case 6:

                    this.checkBox_isWindowOnTop.Visibility = Visibility.Hidden;
                    this.comboBox_loop.Visibility = Visibility.Hidden;

                    this.grid_pathAndSound.Visibility = Visibility.Hidden;

                    this.image_place_holder.Visibility = Visibility.Visible;

                    this.comboBox_shutdownMethod.Visibility = Visibility.Visible;

                    // The power action is read from the shutdown combo's current selection here,
                    // since that combo's own handler fires only when its selection changes.
                    switch (this.comboBox_shutdownMethod.SelectedIndex)
                    {
                        case 0:
                            this.timerPromptMethod.Method = PromptMethod.Methods.Shutdown;
                            break;
                        case 1:
                            this.timerPromptMethod.Method = PromptMethod.Methods.Sleep;
                            break;
                        case 2:
                            this.timerPromptMethod.Method = PromptMethod.Methods.Hibernate;
                            break;
                    }

                    break;

            }
        }

        /// <summary>
        /// Updates Method when the power action changes while the dialog is open.
        /// </summary>
        private void comboBox_shutdownMethod_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            switch (this.comboBox_shutdownMethod.SelectedIndex)
            {
                case 0:
                    this.timerPromptMethod.Method = PromptMethod.Methods.Shutdown;
                    break;
                case 1:
                    this.timerPromptMethod.Method = PromptMethod.Methods.Sleep;
                    break;
                case 2:
                    this.timerPromptMethod.Method = PromptMethod.Methods.Hibernate;
                    break;
            }
        }

        private void button_setPromptText_Click(object sender, RoutedEventArgs e)
        {
            // The display's stored method is passed, not this window's method in progress, so the
            // dialog can show a remembered text. ShowDialog blocks until it closes, and its OK
            // button writes back into PromptText, RememberPromptText and IsPromptTextSet.
            SetPromptWindow setPromptWindow = new SetPromptWindow(this, this.display.TimerPromptMethod);
            setPromptWindow.ShowDialog();
        }

        private void button_chooseFile_Click(object sender, RoutedEventArgs e)
        {
            // The WinForms dialog is disposed by the using block once the path has been copied.
            using (OpenFileDialog openFileDialog = new OpenFileDialog())
            {
                // This is null if no file-based method has been chosen in this session.
                openFileDialog.Filter = this.fileTypeFilter;

                if (openFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    this.textBox_path.Text = openFileDialog.FileName;

                    // Moving the caret to the end keeps the end of a long path visible in the box.
                    this.textBox_path.Focus();
                    this.textBox_path.Select(this.textBox_path.Text.Length, 0);
                }
            }
        }

        private void loadPromptMethod()
        {
            // Nothing is restored before the display holds a method, so the controls keep the
            // values they were given at load.
            if (display.TimerPromptMethod != null)
            {
                // These start at 0, so a method missing from the switch selects the first entry of
                // each combo.
                int index_promptMethod = 0;
                int index_shutdownMethod = 0;


                switch (display.TimerPromptMethod.Method)
                {
                    case PromptMethod.Methods.Window:
                        index_promptMethod = 0;
                        break;
                    case PromptMethod.Methods.WindowAndSound:
                        index_promptMethod = 1;
                        break;
                    case PromptMethod.Methods.Balloon:
                        index_promptMethod = 2;
                        break;
                    case PromptMethod.Methods.BalloonAndSound:
                        index_promptMethod = 3;
                        break;
                    case PromptMethod.Methods.RunApp:
                        index_promptMethod = 4;
                        break;
                    case PromptMethod.Methods.EndApp:
                        index_promptMethod = 5;
                        break;
                    case PromptMethod.Methods.Shutdown:
                        index_promptMethod = 6;
                        index_shutdownMethod = 0;
                        break;
                    case PromptMethod.Methods.Sleep:
                        index_promptMethod = 6;
                        index_shutdownMethod = 1;
                        break;
                    case PromptMethod.Methods.Hibernate:
                        index_promptMethod = 6;
                        index_shutdownMethod = 2;
                        break;
                }
                // The prompt-method index is set before the shutdown index.
                this.comboBox_promptMethod.SelectedIndex = index_promptMethod;
                this.comboBox_shutdownMethod.SelectedIndex = index_shutdownMethod;


                int index_loop = 0;
                switch (display.TimerPromptMethod.LoopType)
                {
                    case PromptMethod.LoopTypes.NoLoop:
                        index_loop = 0;
                        break;
                    case PromptMethod.LoopTypes.Day:
                        index_loop = 1;
                        break;
                    case PromptMethod.LoopTypes.Week:
                        index_loop = 2;
                        break;
                    case PromptMethod.LoopTypes.Month:
                        index_loop = 3;
                        break;
                    case PromptMethod.LoopTypes.Period:
                        index_loop = 4;
                        break;
                }
                this.comboBox_loop.SelectedIndex = index_loop;


                this.checkBox_isWindowOnTop.IsChecked = display.TimerPromptMethod.IsWindowOnTop;
                this.checkBox_loopPlaySound.IsChecked = display.TimerPromptMethod.IsSoundLoop;
                this.checkBox_forceEndApp.IsChecked = display.TimerPromptMethod.IsForceEndApp;


                // The path box shows the stored path whichever method is restored.
                this.textBox_path.Text = display.TimerPromptMethod.URL;


                this.textBox_afterDay.Text = display.TimerPromptMethod.AfterTime[0].ToString();
                this.textBox_afterHour.Text = display.TimerPromptMethod.AfterTime[1].ToString();
                this.textBox_afterMinute.Text = display.TimerPromptMethod.AfterTime[2].ToString();
                this.textBox_afterSecond.Text = display.TimerPromptMethod.AfterTime[3].ToString();



                this.textBox_untilHour.Text = display.TimerPromptMethod.UntilTime[0].ToString();
                this.textBox_untilMinute.Text = display.TimerPromptMethod.UntilTime[1].ToString();
                this.textBox_untilSecond.Text = display.TimerPromptMethod.UntilTime[2].ToString();

                // Exactly one radio button ends up checked, and the date picker's enablement
                // follows it; the picked date itself is not saved, so it has to be chosen again.
                this.radioButton_after.IsChecked = display.TimerPromptMethod.IsAfter;
                this.radioButton_until.IsChecked = !display.TimerPromptMethod.IsAfter;
                this.datePicker_untilDate.IsEnabled = (bool)radioButton_until.IsChecked;

                this.RememberPromptText = display.TimerPromptMethod.RememberPromptText;
                // The text is restored only if it was to be remembered; otherwise PromptText stays
                // as it was, which is null unless SetPromptWindow has set it.
                if (this.RememberPromptText)
                {
                    this.PromptText = display.TimerPromptMethod.PromptText;
                }
            }
        }

        private void GlassWindow_AeroGlassCompositionChanged(object sender, AeroGlassCompositionChangedEventArgs e)
        {
            // When glass returns at run time, the transparency is applied again; when it goes
            // away, the same fallback brush as at load is used.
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
    }
}
