// Stand-in for the Windows API Code Pack's task dialog (Microsoft.WindowsAPICodePack.Dialogs): the
// Vista task dialog is a part of the Windows shell, which is not rebuilt. IsPlatformSupported
// answers false, so callers show a MessageBox instead; the dialog's members compile and Show does
// nothing.
using System;
using System.Collections.Generic;

namespace Microsoft.WindowsAPICodePack.Dialogs
{
    public enum TaskDialogStandardButtons
    {
        None = 0, Ok = 1, Yes = 2, No = 4, Cancel = 8, Retry = 16, Close = 32
    }

    public enum TaskDialogStandardIcon
    {
        None, Warning, Error, Information, Shield
    }

    public enum TaskDialogExpandedDetailsLocation
    {
        Hide, ExpandContent, ExpandFooter
    }

    public class TaskDialogHyperlinkClickedEventArgs : EventArgs
    {
        public TaskDialogHyperlinkClickedEventArgs(string linkText)
        {
            LinkText = linkText;
        }

        public string LinkText { get; private set; }
    }

    public class TaskDialogCommandLink
    {
        public TaskDialogCommandLink(string name, string text)
        {
            Name = name;
            Text = text;
        }

        public string Name { get; private set; }
        public string Text { get; private set; }
        public bool UseElevationIcon { get; set; }

        public event EventHandler Click;
    }

    public class TaskDialog : IDisposable
    {
        private readonly List<TaskDialogCommandLink> controls = new List<TaskDialogCommandLink>();

        public static bool IsPlatformSupported
        {
            // Fixed at false in this stub; the library's property answers true on Windows Vista
            // and later.
            get { return false; }
        }

        public bool Cancelable { get; set; }
        public string Caption { get; set; }
        public bool HyperlinksEnabled { get; set; }
        public string FooterText { get; set; }
        public TaskDialogStandardButtons StandardButtons { get; set; }
        public TaskDialogStandardIcon Icon { get; set; }
        public string InstructionText { get; set; }
        public string Text { get; set; }
        public TaskDialogExpandedDetailsLocation ExpansionMode { get; set; }

        public List<TaskDialogCommandLink> Controls
        {
            get { return controls; }
        }

        public event EventHandler<TaskDialogHyperlinkClickedEventArgs> HyperlinkClick;

        /// <summary>
        /// Opens nothing and returns nothing in this stub, while the library's Show opens the
        /// dialog and returns a TaskDialogResult naming the button that closed it.
        /// </summary>
        public void Show()
        {
        }

        public void Close()
        {
        }

        public void Dispose()
        {
        }
    }
}
