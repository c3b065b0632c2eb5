/*
 * Shows a small balloon window in the bottom-right corner of the work area with a prompt text and
 * a clock, and can play a sound file once or on a loop. After the first render a one-second timer
 * starts and updates the clock. The window closes itself on the 15th tick unless the user has
 * pressed the left mouse button on it. Closing the window stops the player and the timer.
 */
using System;
using System.IO;
using System.Timers;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;
namespace AeroTimerDisplayControl
{
    /// <summary>
    /// BalloonWindow.xaml 的交互逻辑
    /// </summary>
    public partial class BalloonWindow : Window
    {
        public BalloonWindow()
        {
            InitializeComponent();
        }

        /// <summary>
        /// A null or empty prompt falls back to i18N.NoPromptText, and both branches add the same
        /// six-space prefix.
        /// </summary>
        public BalloonWindow(string promptText, bool isPlaySound, bool isSoundLoop, string url)
        {
            if (promptText == "" || promptText == null)
            {
                this.promptText = "      " + i18N.NoPromptText;
            }
            else
            {
                this.promptText = "      " + promptText;
            } 
            this.isPlaySound = isPlaySound;
            this.url = url;
            this.isSoundLoop = isSoundLoop;
            InitializeComponent();
        }

        Timer timer = new Timer();
        bool closeAfterSetTime = true;
        bool isPlaySound;
        string url;
        bool isSoundLoop;
        int secondsShown = 0;
        string promptText;

        public string PromptText
        {
            get { return promptText; }
        }

        protected override void OnRender(DrawingContext drawingContext)
        {
            base.OnRender(drawingContext);

            // This puts the window flush with the bottom-right of the work area. For example, with
            // a work-area height of 1040 and a window height of 150, Top becomes 890.
            Top = SystemParameters.WorkArea.Height - Height;
            Left = SystemParameters.WorkArea.Width - Width;
            timer.Interval = 1000;
            // OnRender can run more than once; the handler is taken off first, so the counter
            // still advances by one per second.
            timer.Elapsed -= timer_Elapsed;
            timer.Elapsed += new ElapsedEventHandler(timer_Elapsed); ;
            timer.Start();
        }

        /// <summary>
        /// System.Timers.Timer raises Elapsed off the UI thread, so the label update and Close go
        /// through the Dispatcher. The counter is raised before that call.
        /// </summary>
        private void timer_Elapsed(object sender, ElapsedEventArgs e)
        {
            secondsShown++;
            this.Dispatcher.Invoke(DispatcherPriority.Normal, new Action(() =>
                {
                    label_currentTime.Content = DateTime.Now.ToString("yyyy.M.d H:mm:ss");
                    // The test is equality, so the window closes only on the tick where the
                    // counter reaches exactly 15.
                    if (closeAfterSetTime && secondsShown == 15)
                    {
                        this.Close();
                    }
                }
            ));
        }

        /// <summary>
        /// Any left press cancels auto-close, so a dragged balloon stays until its close button is
        /// used. Errors from DragMove are ignored.
        /// </summary>
        private void Window_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            closeAfterSetTime = false;
            try
            {
                DragMove();
            }
            catch { }
        }



        private void button_close_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            label_currentTime.Content = DateTime.Now.ToString("yyyy.M.d H:mm:ss");
            // The handler is attached only for looping; it rewinds to zero and plays again.
            if (isSoundLoop)
            {
                mediaElement_player.MediaEnded += new RoutedEventHandler(mediaElement_player_MediaEnded);
            }
            // A missing file skips sound without notice, while a failure to build the Uri shows a
            // message box.
            if (isPlaySound && File.Exists(url))
            {
                try
                {
                    mediaElement_player.Source = new Uri(url);
                }
                catch
                {
                    MessageBox.Show("设定的声音似乎无法播放...", "出错了");
                }
                
            }
        }
        void mediaElement_player_MediaEnded(object sender, RoutedEventArgs e)
        {
            mediaElement_player.Position = new TimeSpan(0);
            mediaElement_player.Play();
        }

        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Closing the player stops any looping sound when the window goes away, and the
            // counter stops with it.
            mediaElement_player.Close();
            timer.Stop();
        }
    }
}
