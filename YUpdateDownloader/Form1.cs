/*
 * Downloads an update archive, unpacks it, copies its files over the target folder and removes the
 * temporary files, showing progress on this form. Form1_Load starts an asynchronous download to
 * tmp.zip beside the executable. The completion handler then runs a fixed chain: clear the
 * extraction folder, run unzip.exe, moveToTargetDir, delTempFile, onComplete. A failing step shows
 * an error box and closes the form, so later steps never run. The steps share the extraction
 * folder path, the download start time and the joined process-name list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Windows.Forms;

namespace YUpdateDownloader {
    public partial class Form1 : Form {

        private WebClient downloader = new WebClient();
        private DateTime startDownloadTime;
        /// <summary>
        /// Extraction target, emptied before unzipping and again after the copy.
        /// </summary>
        private string unzipedPath = Application.StartupPath + "\\unziped";
        /// <summary>
        /// Filled in Form1_Load as the process names joined by ", " and shown in the prompt asking
        /// the user to close them.
        /// </summary>
        private string processNames;

        public Form1() {
            InitializeComponent();
        }


        private void Form1_Load(object sender, EventArgs e) {
            // Nothing is downloaded when UpdateInfo flags an error.
            if (UpdateInfo.GetInfoError) {
                Application.Exit();
                return;
            }
            foreach (string p in UpdateInfo.AppProcessNames) {
                processNames += p + ", ";
            }
            // Drops the trailing separator, so "a, b, " becomes "a, b".
            processNames = processNames.Remove(processNames.Length - 2);
            this.Text = i18N.InUpdating + UpdateInfo.AppProcessNames[0];
            // Handlers are attached before the download starts, so no progress or completion event
            // is missed.
            downloader.DownloadProgressChanged += new DownloadProgressChangedEventHandler(downloader_DownloadProgressChanged);
            downloader.DownloadFileCompleted += new AsyncCompletedEventHandler(downloader_DownloadFileCompleted);

            Uri url = new Uri(UpdateInfo.DownloadURL);
            downloader.DownloadFileAsync(url, Application.StartupPath + "\\tmp.zip");
            // Download speed is measured from this moment.
            startDownloadTime = DateTime.Now;
        }

        /// <summary>
        /// Deletes the folder and everything in it without prompting, blocking until cmd exits;
        /// nothing happens if the folder is absent.
        /// </summary>
        private void rmunzipedPath() {
            if (Directory.Exists(unzipedPath)) {
                Process p = new Process();
                p.StartInfo.FileName = "cmd";
                p.StartInfo.Arguments = " /c rmdir \"" + unzipedPath + "\" /S /Q";
                p.StartInfo.UseShellExecute = false;
                p.StartInfo.CreateNoWindow = true;
                p.Start();
                p.WaitForExit();
            }
        }

        private void downloader_DownloadFileCompleted(object sender, AsyncCompletedEventArgs e) {
            if (e.Error != null) {
                MessageBox.Show(i18N.DownloadError + e.Error.Message, i18N.Error, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                Close();
                return;
            }

            // start unzip;
            rmunzipedPath();
            string unzipProgramFullpath = Application.StartupPath + "\\unzip.exe";
            string arguments = "\"" + Application.StartupPath + "\\tmp.zip\" -d \"" + unzipedPath + "\"";
            Trace.WriteLine(arguments);
            Process unzipProcess = new Process();
            unzipProcess.StartInfo.FileName = unzipProgramFullpath;
            unzipProcess.StartInfo.Arguments = arguments;
            unzipProcess.StartInfo.RedirectStandardOutput = true;
            unzipProcess.StartInfo.CreateNoWindow = true;
            unzipProcess.StartInfo.UseShellExecute = false;

            // Marquee style, since unzip reports no percentage.
            progressBar.Style = ProgressBarStyle.Marquee;
            unzipProcess.Start();
            label_status.Text = i18N.InstallingUpdate;
            label_progress.Text = i18N.Unzipping;
            // Manual download is no longer offered once installing has begun.
            button_go2downloadPage.Enabled = false;

            // The output is read to its end: left in a full pipe, it would stop unzip from ending.
            unzipProcess.StandardOutput.ReadToEnd();
            unzipProcess.WaitForExit();
            // Info-ZIP's unzip ends with 1 for warnings alone; a higher code means files are missing.
            if (unzipProcess.ExitCode > 1) {
                MessageBox.Show(i18N.UnableToUpdate, i18N.Error, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                Close();
                return;
            }
            moveToTargetDir();

        }

        private void moveToTargetDir() {
            // Stays in the retry dialog until the listed apps are closed; Cancel disposes the
            // form, and the IsDisposed check then skips the copy.
            checkAppRunning();
            if (IsDisposed) return;
            // move files.
            
            label_progress.Text = i18N.CopyingFiles;
            Process cp = new Process();
            cp.StartInfo.FileName = "xcopy";
            // ZipInnerPath picks a subfolder inside the extracted tree; /S copies its subfolders
            // and /Y overwrites existing files without asking.
            cp.StartInfo.Arguments = "/S /Y \"" + unzipedPath + UpdateInfo.ZipInnerPath + "\\*.*\" \"" + UpdateInfo.TargetPath + "\"";
            cp.StartInfo.CreateNoWindow = true;
            cp.StartInfo.UseShellExecute = false;
            cp.Start();
            cp.WaitForExit();
            // Any nonzero xcopy exit code counts as failure, and the temp files are then kept.
            if (cp.ExitCode != 0) {
                MessageBox.Show(i18N.UnableToUpdate, i18N.Error, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                Close();
                return;
            }
            delTempFile();
        }
        /// <summary>
        /// delete temp files.
        /// </summary>
        private void delTempFile() {
            // remove temp files
            label_progress.Text = i18N.DelTemp;
            rmunzipedPath();
            // The archive is deleted only after a successful copy.
            if(File.Exists(Application.StartupPath + "\\tmp.zip")) File.Delete(Application.StartupPath + "\\tmp.zip");
            onComplete();
        }
        private void onComplete() {
            label_progress.Text = i18N.Complete;
            label_status.Text = i18N.UpdateComplete;
            progressBar.Value = 100;
            progressBar.Style = ProgressBarStyle.Blocks;
            MessageBox.Show(i18N.UpdateComplete, i18N.Complete, MessageBoxButtons.OK, MessageBoxIcon.Information);
            Close();
        }

        private void downloader_DownloadProgressChanged(object sender, DownloadProgressChangedEventArgs e) {
            progressBar.Value = e.ProgressPercentage;
            double speed;
            // Integer kilobytes: 2,560,000 bytes gives 2500 KB, and after 10 seconds the speed is
            // 250 KB/S.
            long receivedKB = e.BytesReceived / 1024;
            TimeSpan elapsed = DateTime.Now - startDownloadTime;
            speed = receivedKB / elapsed.TotalSeconds;
            speed = Math.Round(speed, 1);
            // The count is padded to 20 characters so the speed text stays in the same place.
            label_progress.Text = i18N.Progress + (receivedKB.ToString() + "KB/" + (e.TotalBytesToReceive / 1024).ToString() + "KB").PadRight(20) + i18N.Speed + speed.ToString() + "KB/S";
        }
        /// <summary>
        /// 检测更新配置里的应用是否正在运行，如果在运行，没关闭则会卡死
        /// </summary>
        private void checkAppRunning() {
            // The first running name triggers the prompt; Retry calls this method again, which
            // checks every name from the start.
            foreach(string pname in UpdateInfo.AppProcessNames){
                if (Process.GetProcessesByName(pname).Length != 0) {
                    label_progress.Text = i18N.Paused;
                    if (MessageBox.Show(i18N.CloseApps + processNames + i18N.Retry, i18N.UnableToUpdate, MessageBoxButtons.RetryCancel, MessageBoxIcon.Stop) == DialogResult.Retry) {
                        checkAppRunning();
                    } else {
                        Close();
                        Application.Exit();
                    }
                    // Retry has checked every name again, and Cancel has ended the update.
                    return;
                }

            }
        }

        private void button_go2downloadPage_Click(object sender, EventArgs e) {
            // Opens the download page through the shell, then closes without installing.
            System.Diagnostics.Process.Start(UpdateInfo.DownloadPage);
            Close();
        }

        
    }
}
