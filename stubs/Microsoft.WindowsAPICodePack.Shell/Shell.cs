// Stand-in for the Windows API Code Pack (Microsoft.WindowsAPICodePack.Shell), which no registry here
// serves. It stands for the Windows shell, a host that is not rebuilt: glass composition is never
// available, so the windows take their own fallback (a plain background), and the glass calls do
// nothing. Only the members that the timer suite calls are here.
using System;
using System.Windows;

namespace Microsoft.WindowsAPICodePack.Shell
{
    /// <summary>A WPF window that could extend glass into its client area; here it never can.</summary>
    public class GlassWindow : Window
    {
        public static bool AeroGlassCompositionEnabled
        {
            get { return false; }
        }

        /// <summary>Raised when the desktop turns composition on or off; the stand-in never raises it.</summary>
        public event EventHandler<AeroGlassCompositionChangedEventArgs> AeroGlassCompositionChanged;

        public void SetAeroGlassTransparency()
        {
        }

        public void ResetAeroGlass()
        {
        }
    }

    public class AeroGlassCompositionChangedEventArgs : EventArgs
    {
        public AeroGlassCompositionChangedEventArgs(bool available)
        {
            GlassAvailable = available;
        }

        public bool GlassAvailable { get; private set; }
    }

    /// <summary>An icon in a file: a path and the icon's index in it.</summary>
    public struct IconReference
    {
        public IconReference(string moduleName, int resourceId)
        {
            ModuleName = moduleName;
            ResourceId = resourceId;
        }

        public string ModuleName { get; private set; }
        public int ResourceId { get; private set; }
    }
}
