using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

namespace YUpdateDownloader {
    static class Program {
        /// <summary>
        /// Arguments: download address, target folder, path inside the zip, page address, and the
        /// comma-separated names of the programs that must exit.
        /// </summary>
        [STAThread]
        static void Main(string[] args) {
            AppDomain.CurrentDomain.AssemblyResolve += loadEmbeddedLibrary;
            if (args.Length == 5) {
                UpdateInfo.DownloadURL = args[0];
                UpdateInfo.TargetPath = args[1];
                UpdateInfo.ZipInnerPath = args[2];
                UpdateInfo.DownloadPage = args[3];
                UpdateInfo.AppProcessNames = args[4].Split(',');
            } else {
                UpdateInfo.GetInfoError = true;
            }
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new Form1());
        }

        private static readonly Dictionary<string, Assembly> embeddedLibraries = new Dictionary<string, Assembly>();

        /// <summary>
        /// Loads a library that the program carries inside it, for a run from a folder that holds
        /// the program alone; each library is loaded once.
        /// </summary>
        private static Assembly loadEmbeddedLibrary(object sender, ResolveEventArgs e) {
            string name = new AssemblyName(e.Name).Name + ".dll";
            lock (embeddedLibraries) {
                if (!embeddedLibraries.ContainsKey(name)) {
                    using (Stream library = typeof(Program).Assembly.GetManifestResourceStream(name)) {
                        if (library == null) return null;
                        byte[] image = new byte[library.Length];
                        library.Read(image, 0, image.Length);
                        embeddedLibraries[name] = Assembly.Load(image);
                    }
                }
                return embeddedLibraries[name];
            }
        }
    }
}
