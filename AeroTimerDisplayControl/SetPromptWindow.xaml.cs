/*
 * A modal dialog that edits an ActiveTimerWindow's reminder text and whether it is remembered. On
 * load it shows the parent's own text if the parent has been set before. Otherwise it shows the
 * text kept in the given PromptMethod, if that method remembers one. It updates a characters-left
 * label as the user types, and OK writes the text and checkbox back to the parent.
 */
using System.Windows;
using System.Windows.Controls;

namespace AeroTimerDisplayControl
{
    /// <summary>
    /// Interaction logic for SetPromptWindow.xaml
    /// </summary>
    public partial class SetPromptWindow : Window
    {
        /// <summary>
        /// Used only for the count; 45 typed characters leave 15, and the count goes negative past
        /// 60.
        /// </summary>
        private int promptTextMaxLength = 60;
        private ActiveTimerWindow parentWindow;
        private PromptMethod timerPromptMethod;

        public SetPromptWindow()
        {
            InitializeComponent();
        }

        public SetPromptWindow(ActiveTimerWindow parent, PromptMethod timerPromptMethod)
        {
            this.parentWindow = parent;
            this.timerPromptMethod = timerPromptMethod;

            InitializeComponent();
        }

        private void button_ok_Click(object sender, RoutedEventArgs e)
        {
            // Closing without OK leaves all three of the parent's fields as they were.
            parentWindow.PromptText = this.textBox_promptText.Text;
            parentWindow.RememberPromptText = (bool)this.checkBox_rememberPromptText.IsChecked;
            parentWindow.IsPromptTextSet = true;

            this.Close();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            if (parentWindow.IsPromptTextSet)
            {
                //以前没选过，此次选择后可能会修改提醒信息
                this.checkBox_rememberPromptText.IsChecked = parentWindow.RememberPromptText;
                this.textBox_promptText.Text = parentWindow.PromptText;
            }
            else if (timerPromptMethod != null && timerPromptMethod.RememberPromptText)
            {
                //以前选过，这次调整时间时要负责显示以前的内容
                this.checkBox_rememberPromptText.IsChecked = true;
                this.textBox_promptText.Text = timerPromptMethod.PromptText;
            }

            this.textBox_promptText.Focus();
            label_charsLeft.Content = string.Format(i18N.CanStillInput, (this.promptTextMaxLength - this.textBox_promptText.Text.Length).ToString() );
        }

        private void textBox_promptText_TextChanged(object sender, TextChangedEventArgs e)
        {
            label_charsLeft.Content = string.Format(i18N.CanStillInput, (this.promptTextMaxLength - this.textBox_promptText.Text.Length).ToString());
        }

    }
}
