using Microsoft.Win32;
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Threading;
using System.Timers;

namespace MemoryFlush
{
    public class RAMFlush
    {
        static System.Timers.Timer flushMemoryTimer;

        [DllImport("kernel32.dll")]
        static extern bool SetProcessWorkingSetSize(IntPtr proc, IntPtr min, IntPtr max);

        /// <summary>
        /// Flush memory now.
        /// </summary>
        public static void Flush()
        {
            // The flush runs on a new thread so the caller is not blocked by the collection and
            // finalizers.
            Thread FlushingThread = new Thread(FlushMemory);
            FlushingThread.Start();
        }

        /// <summary>
        /// Flush memory now and subsequently on a timed basis.
        /// </summary>
        public static void Flush(double interval)
        {
            //Trigger memory processing at the given interval by Elapsed event; a timer from an
            // earlier call is disposed, so only the new interval goes on.
            if (flushMemoryTimer != null) flushMemoryTimer.Dispose();
            flushMemoryTimer = new System.Timers.Timer(interval);
            flushMemoryTimer.Elapsed += new ElapsedEventHandler(flushMemoryTimer_Elapsed);
            flushMemoryTimer.Start();

            dealWithPowerModeChange();

            // Flush memory now.
            Flush();
        }

        /// <summary>
        /// Cease flushing memory if the system goes into standby.  
        /// Resume once it wakes up again.
        /// </summary>
        private static void dealWithPowerModeChange()
        {
            // Add the event handler, once however often Flush(interval) is called.
            SystemEvents.PowerModeChanged -= SystemEvents_PowerModeChanged;
            SystemEvents.PowerModeChanged +=
                new PowerModeChangedEventHandler(SystemEvents_PowerModeChanged);
        }

        private static void SystemEvents_PowerModeChanged(object sender, PowerModeChangedEventArgs e)
        {
            if (flushMemoryTimer != null)
            {
                // Only Suspend and Resume change the timer; other power mode changes leave it as
                // it is.
                if (e.Mode == PowerModes.Suspend)
                    flushMemoryTimer.Stop();
                else if (e.Mode == PowerModes.Resume)
                    flushMemoryTimer.Start();

            }
        }

        private static void FlushMemory()
        {
            GC.Collect();
            // Finalizers queued by the collection run here, so memory they release is freed before
            // the working set is trimmed.
            GC.WaitForPendingFinalizers();

            // The kernel32 call exists only on NT-based Windows, so other platforms skip the trim
            // and get the collection alone.
            if (System.Environment.OSVersion.Platform == PlatformID.Win32NT)
            {
                // Passing -1 for both minimum and maximum asks Windows to trim the working set of
                // this process, paging out whatever it can; the sizes are pointer-sized.
                SetProcessWorkingSetSize(Process.GetCurrentProcess().Handle, (IntPtr)(-1), (IntPtr)(-1));
            }
        }

        private static void flushMemoryTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            FlushMemory();
        }
    }
}
