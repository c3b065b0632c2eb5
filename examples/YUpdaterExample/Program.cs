using System;
using System.IO;
using System.Threading;
using YUpdater;

namespace YUpdaterExample
{
    /// <summary>
    /// Checks the update XML at the addresses given on the command line, prints what it read and,
    /// when the update is newer, installs it into this program's folder.
    /// </summary>
    static class Program
    {
        static int Main(string[] args)
        {
            if (args.Length == 0)
            {
                Console.Error.WriteLine("usage: YUpdaterExample.exe <update XML address> [<another address> ...]");
                return 2;
            }
            Updater updater = new Updater(args);
            ManualResetEvent done = new ManualResetEvent(false);
            Exception error = null;
            updater.Completed += (sender, e) => done.Set();
            updater.OnError += (sender, e) => { error = e.GetException(); done.Set(); };
            updater.CheckUpdate();
            done.WaitOne();
            if (error != null)
            {
                Console.Error.WriteLine("Update check failed: " + error.Message);
                return 1;
            }

            UpdateInformation info = updater.UpdateInfo;
            Console.WriteLine("Version:      " + info.Version);
            Console.WriteLine("GetURL:       " + info.GetURL);
            Console.WriteLine("DownloadURL:  " + info.DownloadURL);
            Console.WriteLine("ZipInnerPath: " + info.ZipInnerPath);
            Console.WriteLine("WhatsNew:     " + info.WhatsNew.Replace("\n", "\n              "));
            Console.WriteLine("NeedUpdate:   " + info.NeedUpdate);
            if (info.NeedUpdate)
            {
                // The downloader and unzip.exe come beside this program; the downloader copies the
                // update into this program's folder once this program has exited.
                string folder = AppDomain.CurrentDomain.BaseDirectory;
                updater.InstallUpdate(Path.Combine(folder, "YUpdateDownloader.exe"), Path.Combine(folder, "unzip.exe"));
                Console.WriteLine("Installing into " + folder);
            }
            return 0;
        }
    }
}
