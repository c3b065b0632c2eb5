/*
 * These tests run YUpdater's install chain end to end under mono. The install test copies the
 * example program and its libraries into a fresh temp folder, serves an update XML and a built zip
 * from a LocalServer, and runs the program with the XML's address. It then polls until the copied
 * readme appears and the working path's tmp.zip and unziped folder are gone. startMono puts
 * stubs/bin first on PATH for the child processes. endDownloaders clears downloaders still running
 * from /proc before the folder is deleted.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Threading;
using Xunit;
using YUpdater;

namespace AeroTimer.Tests
{
    /// <summary>
    /// Runs the update chain as YUpdater's callers do: a program in a folder of its own checks the
    /// update XML and installs, and the downloader it starts downloads, unzips and copies.
    /// </summary>
    public class DownloaderTests
    {
        /// <summary>
        /// The folder of the test assembly: the built programs are copied from here, and the search
        /// for the solution root starts here.
        /// </summary>
        private static readonly string testFolder = Path.GetDirectoryName(typeof(DownloaderTests).Assembly.Location);

        private static Process startMono(string program, string arguments)
        {
            // The program path is quoted so that a path with spaces stays one argument; the
            // arguments follow unchanged.
            ProcessStartInfo start = new ProcessStartInfo("mono", "\"" + program + "\" " + arguments);
            // Must be false, because ProcessStartInfo only applies EnvironmentVariables when the
            // shell is not used.
            start.UseShellExecute = false;
            // cmd and xcopy, which the downloader runs, are the stand-ins of stubs/bin.
            string root = testFolder;
            // Walks up one folder at a time until AeroTimer.sln is found; TrimEnd keeps a trailing
            // slash from handing back the same folder. If no folder holds it, GetDirectoryName
            // eventually gives null and Path.Combine throws.
            while (!File.Exists(Path.Combine(root, "AeroTimer.sln")))
                root = Path.GetDirectoryName(root.TrimEnd('/'));
            // ':' is the Unix PATH separator, and putting stubs/bin first makes its cmd and xcopy
            // win over any others on the path.
            start.EnvironmentVariables["PATH"] = Path.Combine(root, "stubs", "bin") + ":" + Environment.GetEnvironmentVariable("PATH");
            // Makes mono map Windows-style paths (backslashes, any letter case) onto the real
            // files.
            start.EnvironmentVariables["MONO_IOMAP"] = "all";
            return Process.Start(start);
        }

        /// <summary>Ends the downloaders started for this folder: the completion box waits for a click.</summary>
        private static void endDownloaders(string folder)
        {
            // On Linux every running process has a numbered folder under /proc.
            foreach (string process in Directory.GetDirectories("/proc"))
            {
                int id;
                // Skips entries that are not process ids, such as self.
                if (!int.TryParse(Path.GetFileName(process), out id))
                    continue;
                try
                {
                    // cmdline holds the arguments separated by NUL bytes, and Contains still
                    // matches within it. A process that ends or cannot be read throws, and the
                    // empty catch skips it.
                    string commandLine = File.ReadAllText(Path.Combine(process, "cmdline"));
                    // Both checks must match, so only processes whose command line names this
                    // test's folder are killed.
                    if (commandLine.Contains("Updater.exe") && commandLine.Contains(folder))
                        Process.GetProcessById(id).Kill();
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Builds the update zip. The three text entries hold "2.0 " plus their own name. Two of
        /// them sit under AeroTimerPlus, which matches ZipInnerPath, and other.txt lies outside it,
        /// so it must not be installed. The 2000 extra entries are empty.
        /// </summary>
        private static byte[] updateZip()
        {
            using (MemoryStream zip = new MemoryStream())
            {
                using (ZipArchive archive = new ZipArchive(zip, ZipArchiveMode.Create))
                {
                    foreach (string entry in new[] { "AeroTimerPlus/readme.txt", "AeroTimerPlus/sub/notes.txt", "other.txt" })
                        using (StreamWriter writer = new StreamWriter(archive.CreateEntry(entry).Open()))
                            writer.Write("2.0 " + entry);
                    // So many files that unzip's list of them overfills the pipe it writes to.
                    for (int i = 0; i < 2000; i++)
                        archive.CreateEntry("AeroTimerPlus/many/file" + i + ".txt");
                }
                // Taken after the archive's using block ends, because ZipArchive writes the zip's
                // central directory only when it is disposed.
                return zip.ToArray();
            }
        }

        [Fact]
        public void InstallCopiesTheUpdateIntoTheProgramsFolder()
        {
            // The "N" format gives 32 hex digits with no hyphens, so each run gets a folder of its
            // own.
            string folder = Path.Combine(Path.GetTempPath(), "AeroTimerProgram" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            foreach (string file in new[] { "YUpdaterExample.exe", "YUpdater.dll", "Microsoft.WindowsAPICodePack.Shell.dll", "YUpdateDownloader.exe", "unzip.exe" })
                File.Copy(Path.Combine(testFolder, file), Path.Combine(folder, file));
            // Backslashes become slashes so the tmp.zip and unziped paths can be checked on Unix.
            string working = Updater.UpdaterWorkingPath.Replace('\\', '/');
            using (LocalServer server = new LocalServer())
            {
                server.Files["update.zip"] = updateZip();
                server.Put("update.xml", UpdaterTests.UpdateXml("99.0", server.Root));
                try
                {
                    // The program's one argument is the address of the update XML.
                    Process program = startMono(Path.Combine(folder, "YUpdaterExample.exe"), server.Root + "update.xml");
                    // The program must end within 30 s with code 0. The downloader it starts runs
                    // on, so the install is awaited below.
                    Assert.True(program.WaitForExit(30000));
                    Assert.Equal(0, program.ExitCode);

                    string readme = Path.Combine(folder, "readme.txt");
                    DateTime deadline = DateTime.Now.AddSeconds(60);
                    // Polls every 200 ms for up to 60 s. If the deadline passes, the loop just
                    // ends and the asserts below report what is missing.
                    while (!(File.Exists(readme) && !File.Exists(working + "tmp.zip") && !Directory.Exists(working + "unziped")) && DateTime.Now < deadline)
                        Thread.Sleep(200);

                    // readme.txt lands at the folder's root, so the AeroTimerPlus prefix was
                    // stripped. notes.txt keeps its sub folder.
                    Assert.Equal("2.0 AeroTimerPlus/readme.txt", File.ReadAllText(readme));
                    Assert.Equal("2.0 AeroTimerPlus/sub/notes.txt", File.ReadAllText(Path.Combine(folder, "sub", "notes.txt")));
                    // The last of the 2000 files shows that the whole list was unzipped.
                    Assert.True(File.Exists(Path.Combine(folder, "many", "file1999.txt")));
                    Assert.False(File.Exists(Path.Combine(folder, "other.txt")));
                    Assert.False(File.Exists(working + "tmp.zip"));
                    Assert.False(Directory.Exists(working + "unziped"));
                }
                finally
                {
                    // Runs even when an assert fails: downloaders still waiting on their
                    // completion box are ended before their folder is removed.
                    endDownloaders(folder);
                    Directory.Delete(folder, true);
                }
            }
        }

        [Fact]
        public void WithoutArgumentsTheDownloaderEndsByItself()
        {
            // Empty arguments: the downloader gets nothing to download.
            Process downloader = startMono(Path.Combine(testFolder, "YUpdateDownloader.exe"), "");
            Assert.True(downloader.WaitForExit(30000), "the downloader did not end");
        }
    }
}
