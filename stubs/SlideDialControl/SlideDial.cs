// Stand-in for SlideDialControl's SlideDial, an outside control that no registry here serves,
// written from its one caller (ActiveTimerWindow): a small number pad that opens below the bound
// text box that has the focus, types into it, and keeps an hour box within 0 to 23.
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;

namespace SlideDialControl
{
    public class SlideDial : UserControl
    {
        private readonly Popup pad = new Popup();
        private TextBox[] hourBoxes = new TextBox[0];
        private TextBox[] numberBoxes = new TextBox[0];

        public SlideDial()
        {
            UniformGrid keys = new UniformGrid();
            keys.Columns = 3;
            keys.Background = SystemColors.ControlBrush;
            foreach (string key in new[] { "7", "8", "9", "4", "5", "6", "1", "2", "3", "C", "0", "←" })
            {
                // The keys take no focus, so the focus stays in the box that they type into.
                Button button = new Button();
                button.Content = key;
                button.Width = 28;
                button.Focusable = false;
                button.Click += key_Click;
                keys.Children.Add(button);
            }
            pad.Child = keys;
            pad.Placement = PlacementMode.Bottom;
            Content = pad;
        }

        /// <summary>
        /// Binds the pad to the window's boxes: numberBoxes are all the boxes it types into,
        /// hourBoxes those of them that hold an hour of the day.
        /// </summary>
        public void BindControl(Window window, TextBox[] hourBoxes, TextBox[] numberBoxes)
        {
            this.hourBoxes = hourBoxes;
            this.numberBoxes = numberBoxes;
            foreach (TextBox box in numberBoxes)
            {
                box.GotKeyboardFocus += (sender, e) =>
                {
                    pad.PlacementTarget = (TextBox)sender;
                    pad.IsOpen = true;
                };
                box.LostKeyboardFocus += (sender, e) =>
                {
                    if (Array.IndexOf(numberBoxes, e.NewFocus) < 0)
                        pad.IsOpen = false;
                };
            }
            window.Deactivated += (sender, e) => pad.IsOpen = false;
        }

        private void key_Click(object sender, RoutedEventArgs e)
        {
            TextBox box = (TextBox)pad.PlacementTarget;
            string key = (string)((Button)sender).Content;
            string text;
            if (key == "C")
                text = "";
            else if (key == "←")
                text = box.Text.Length > 0 ? box.Text.Substring(0, box.Text.Length - 1) : "";
            else
                text = box.Text + key;
            int hour;
            // A digit that would take an hour past 23 starts the hour again.
            if (Array.IndexOf(hourBoxes, box) >= 0 && int.TryParse(text, out hour) && hour > 23)
                text = key;
            box.Text = text;
            box.Select(box.Text.Length, 0);
        }
    }
}
