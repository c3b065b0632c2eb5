// Stand-in for the Windows API Code Pack's taskbar classes (Microsoft.WindowsAPICodePack.Taskbar):
// the Windows 7 taskbar (progress, thumbnail previews and buttons, jump lists) is a part of the
// Windows shell, which is not rebuilt. IsPlatformSupported answers false, so the callers skip the
// taskbar; the members that run only on a supported platform compile and do nothing.
using System;
using System.Drawing;
using System.Windows;

namespace Microsoft.WindowsAPICodePack.Taskbar
{
    public enum TaskbarProgressBarState
    {
        NoProgress, Indeterminate, Normal, Error, Paused
    }

    public class TaskbarManager
    {
        private static readonly TaskbarManager instance = new TaskbarManager();
        private readonly ThumbnailToolBarManager thumbnailToolBars = new ThumbnailToolBarManager();
        private readonly TabbedThumbnailManager tabbedThumbnail = new TabbedThumbnailManager();

        private TaskbarManager()
        {
        }

        public static bool IsPlatformSupported
        {
            // Always false in this stub; the library answers true on Windows 7 and later.
            get { return false; }
        }

        public static TaskbarManager Instance
        {
            get { return instance; }
        }

        public ThumbnailToolBarManager ThumbnailToolBars
        {
            get { return thumbnailToolBars; }
        }

        public TabbedThumbnailManager TabbedThumbnail
        {
            get { return tabbedThumbnail; }
        }

        public void SetProgressState(TaskbarProgressBarState state, Window window)
        {
        }

        public void SetProgressValue(int currentValue, int maximumValue, Window window)
        {
        }
    }

    public class ThumbnailToolBarManager
    {
        public void AddButtons(UIElement control, params ThumbnailToolBarButton[] buttons)
        {
        }
    }

    public class TabbedThumbnailManager
    {
        public void AddThumbnailPreview(TabbedThumbnail preview)
        {
        }

        public void RemoveThumbnailPreview(TabbedThumbnail preview)
        {
        }

        public bool IsThumbnailPreviewAdded(TabbedThumbnail preview)
        {
            // Always false in this stub, even right after AddThumbnailPreview; the library reports
            // whether the preview was added.
            return false;
        }
    }

    public class ThumbnailButtonClickedEventArgs : EventArgs
    {
    }

    public class ThumbnailToolBarButton
    {
        /// <summary>
        /// The icon and tooltip are dropped in this stub; the library keeps them for the button it
        /// shows.
        /// </summary>
        public ThumbnailToolBarButton(Icon icon, string tooltip)
        {
        }

        public event EventHandler<ThumbnailButtonClickedEventArgs> Click;
    }

    public class TabbedThumbnailEventArgs : EventArgs
    {
    }

    public class TabbedThumbnail
    {
        /// <summary>
        /// Only the peek offset is kept in this stub; the parent window and control are dropped,
        /// while the library uses them to draw the preview.
        /// </summary>
        public TabbedThumbnail(Window parentWindow, UIElement control, Vector peekOffset)
        {
            PeekOffset = peekOffset;
        }

        public string Title { get; set; }
        public Vector PeekOffset { get; set; }

        public event EventHandler<TabbedThumbnailEventArgs> TabbedThumbnailActivated;

        public void SetWindowIcon(Icon icon)
        {
        }

        public void InvalidatePreview()
        {
        }
    }

    public abstract class JumpListTask
    {
    }

    public class JumpListLink : JumpListTask
    {
        public JumpListLink(string pathValue, string titleValue)
        {
            Path = pathValue;
            Title = titleValue;
        }

        public string Path { get; set; }
        public string Title { get; set; }
        public Microsoft.WindowsAPICodePack.Shell.IconReference IconReference { get; set; }
    }

    public class JumpList
    {
        private JumpList()
        {
        }

        public static JumpList CreateJumpList()
        {
            return new JumpList();
        }

        public void AddUserTasks(params JumpListTask[] tasks)
        {
        }

        public void Refresh()
        {
        }
    }
}
