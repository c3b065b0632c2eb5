/*
 * Shows a single about window that draws glass when the desktop supports it, falls back to a
 * caption-gradient brush otherwise, and reports the running program's version. Callers reach it
 * through Instance, which builds a fresh window when the cached one is null or not loaded. The
 * glass choice is made once in OnSourceInitialized and Loaded, then revisited each time
 * composition is switched on or off.
 */
using System;
using System.Diagnostics;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using Microsoft.WindowsAPICodePack.Shell;

namespace AeroTimerOne
{
    /// <summary>
    /// AboutWindow.xaml 的交互逻辑
    /// </summary>
    public partial class AboutWindow : GlassWindow
    {
        private static AboutWindow instance = null;
        private bool isWinXP = false;

        private AboutWindow()
        {
            InitializeComponent();
        }

        public static AboutWindow Instance
        {
            get
            {
                // A closed WPF window cannot be shown again, so a new instance replaces any cached
                // one that is no longer loaded.
                if ((instance == null) || (instance.IsLoaded == false))
                {
                    instance = new AboutWindow();
                }

                return instance;
            }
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

        protected override void OnSourceInitialized(EventArgs e)
        {
            try
            {
                base.OnSourceInitialized(e);
            }
            catch
            {
                // Any exception from the base glass setup is taken to mean glass is unavailable,
                // and Loaded then uses the plain brush.
                isWinXP = true;
            }
        }

        private void GlassWindow_Loaded(object sender, RoutedEventArgs e)
        {
            if (!isWinXP && AeroGlassCompositionEnabled)
            {
                this.SetAeroGlassTransparency();
            }
            else
            {
                this.Background = SystemColors.GradientActiveCaptionBrush;
            }

            // The label is the prefix followed by the four-part entry assembly version, such as
            // 1.2.0.0.
            this.label_version.Content = "版本：" + Assembly.GetEntryAssembly().GetName().Version.ToString();
        }

        private void button_learnMore_Click(object sender, RoutedEventArgs e)
        {
            Process.Start("http://author-blog.example/entries/blog/aero-timer-one");
        }
    }
}
