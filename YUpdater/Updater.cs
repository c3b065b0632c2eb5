/*
 * Fetches update information from a list of XML addresses, decides whether the running program is
 * out of date, and can show the result and launch an external downloader. CheckUpdate starts a
 * background thread that runs downloadXML, which saves the first XML that downloads into the temp
 * working folder. checkUpdateXML then fills UpdateInfo and raises Completed, or raises OnError,
 * and both events fire on that background thread. A caller then uses MessageUpdateInfo to show a
 * dialog, where choosing to download copies the downloader and unzip tools into the working folder
 * and starts the downloader with quoted arguments.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows;
using System.Diagnostics;
using System.Threading;
using System.Xml;
using Microsoft.WindowsAPICodePack.Dialogs;
using System.Reflection;
using System.IO;
using System.Net;

namespace YUpdater
{
    /// <summary>
    /// Every field but NeedUpdate is read from the downloaded XML by checkUpdateXML; setNeedUpdate
    /// sets NeedUpdate by comparing versions.
    /// </summary>
    public struct UpdateInformation
    {
        public bool NeedUpdate;
        public string Version;
        public string GetURL;
        public string WhatsNew;
        public string DownloadURL;
        public string ZipInnerPath;

     }
     
    public class Updater 
    {
        /// <summary>
        /// Ends with a backslash so file names can be appended directly; CheckUpdate creates this
        /// folder before anything is written into it.
        /// </summary>
        public static string UpdaterWorkingPath = System.IO.Path.GetTempPath() + "YUpdater\\";
        public static string UpdateXMLStoreLoc = Updater.UpdaterWorkingPath + "Update.xml";
        private string[] infoXML;
        public UpdateInformation UpdateInfo;
        private TaskDialog updateInfoDialog;
        public event EventHandler Completed;
        public event System.IO.ErrorEventHandler OnError;

        /// <summary>
        /// Throws if no update is needed, so it must run after a check has set NeedUpdate. Both
        /// tools are copied into the working folder, overwriting earlier copies, and the copy there
        /// is the one started. The downloader gets the download URL, the entry assembly's folder,
        /// ZipInnerPath, GetURL and the process names, in that order. The process is not waited on.
        /// </summary>
        public void InstallUpdate(string YUpdateDownloaderPath, string unzipPath, string processesNeedToExit = "")
        {
            if (UpdateInfo.NeedUpdate == false)
                throw new Exception("Do Not Need To Update");
            if (processesNeedToExit == "")
                processesNeedToExit = Assembly.GetEntryAssembly().GetName().Name;
            File.Copy(YUpdateDownloaderPath, UpdaterWorkingPath + "Updater.exe", true);
            File.Copy(unzipPath, UpdaterWorkingPath + "unzip.exe", true);
            Process UpdateProcess = new Process();
            UpdateProcess.StartInfo.FileName = UpdaterWorkingPath + "Updater.exe";
            UpdateProcess.StartInfo.Arguments = " " + quoteArgument(UpdateInfo.DownloadURL) + " " + quoteArgument(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location)) + " " + quoteArgument(UpdateInfo.ZipInnerPath) + " " + quoteArgument(UpdateInfo.GetURL) + " " + quoteArgument(processesNeedToExit);
            UpdateProcess.Start();
        }

        /// <summary>
        /// Escapes backslashes and quotes so the value arrives as one argument under the usual
        /// Windows command-line rules, and a null value becomes "". Backslashes are only doubled
        /// when a quote follows them. For example, C:\dir\ becomes "C:\dir\\", so the closing quote
        /// is not escaped, and a\"b becomes "a\\\"b".
        /// </summary>
        private static string quoteArgument(string value)
        {
            if (value == null)
                value = "";
            StringBuilder quoted = new StringBuilder("\"");
            int backslashes = 0;
            foreach (char ch in value)
            {
                if (ch == '\\')
                {
                    backslashes++;
                    continue;
                }
                if (ch == '"')
                    quoted.Append('\\', backslashes * 2 + 1);
                else
                    quoted.Append('\\', backslashes);
                backslashes = 0;
                quoted.Append(ch);
            }
            quoted.Append('\\', backslashes * 2);
            quoted.Append('"');
            return quoted.ToString();
        }

        /// <summary>
        /// Set by MessageUpdateInfo and passed on by startInstallUpdate; when it is empty,
        /// InstallUpdate falls back to the entry assembly's name.
        /// </summary>
        private string processesNeedToExit = "";

        public Updater(string[] infoXML)
        {
            this.infoXML = infoXML;
        }
        public void CheckUpdate()
        {
            // This builds the same path as UpdaterWorkingPath so the download in downloadXML has a
            // folder to write into. As a background thread, the check does not keep the process
            // alive.
            Directory.CreateDirectory(Path.GetTempPath() + "YUpdater\\");
            Thread CheckUpdateThread = new Thread(new ThreadStart(downloadXML));
            CheckUpdateThread.IsBackground = true;
            CheckUpdateThread.Start();
        }
        public void CopyGetURLToClipboard()
        {
            // The WPF clipboard needs an STA thread, so the copy runs on its own thread set to
            // STA.
            Thread CopyGetURLThread = new Thread(new ThreadStart(setURLToClipboard));
            CopyGetURLThread.SetApartmentState(ApartmentState.STA);
            CopyGetURLThread.Start();
        }
        private void setURLToClipboard()
        {
            System.Windows.Clipboard.SetText(UpdateInfo.GetURL);
        }
        /// <summary>
        /// This reads UpdateInfo, so it belongs after Completed has fired. If nothing is needed, a
        /// message is shown only when notifyWhenNoUpdate is true.
        /// </summary>
        public void MessageUpdateInfo(bool notifyWhenNoUpdate, string processesNeedToExit = "")
        {
            if (UpdateInfo.NeedUpdate == false)
            {
                if (notifyWhenNoUpdate == true)
                    MessageBox.Show(i18N.NoUpdateDetail, i18N.NoUpdate);
            }
            else
            {
                this.processesNeedToExit = processesNeedToExit;
                if (!TaskDialog.IsPlatformSupported)
                {
                    // Fallback when task dialogs are unsupported: OK installs the update and
                    // Cancel copies GetURL to the clipboard.
                    MessageBoxResult result = MessageBox.Show(i18N.NeedUpdate + "：\n" + i18N.Ver + UpdateInfo.Version + "\n" + i18N.WhatsNew + "\n" + UpdateInfo.WhatsNew + i18N.Instruction ,i18N.NeedUpdate,MessageBoxButton.OKCancel);
                    if (result == MessageBoxResult.OK)
                    {
                        startInstallUpdate();
                    }
                    else if (result == MessageBoxResult.Cancel)
                    {
                        CopyGetURLToClipboard();
                    }
                }
                else
                {
                    // Show blocks until the dialog closes. The button handlers close it through
                    // the updateInfoDialog field, and the using block then disposes it.
                    using (updateInfoDialog = new TaskDialog())
                    {
                        updateInfoDialog.Cancelable = true;
                        updateInfoDialog.Caption = i18N.NeedUpdate;
                        updateInfoDialog.HyperlinksEnabled = true;
                        // The footer link goes through updateInfoDialog_HyperlinkClick rather than
                        // opening on its own.
                        updateInfoDialog.FooterText = "<a href=\"" + UpdateInfo.GetURL + "\">" + i18N.FullInfo + "</a>";
                        updateInfoDialog.StandardButtons = TaskDialogStandardButtons.None;
                        updateInfoDialog.Icon = TaskDialogStandardIcon.Information;
                        updateInfoDialog.InstructionText = i18N.NeedUpdate + ": " + UpdateInfo.Version;
                        updateInfoDialog.Text = UpdateInfo.WhatsNew;
                        updateInfoDialog.ExpansionMode = TaskDialogExpandedDetailsLocation.Hide;
                        updateInfoDialog.HyperlinkClick += updateInfoDialog_HyperlinkClick;
                        TaskDialogCommandLink downloadButton = new TaskDialogCommandLink("downloadButton", i18N.DownloadUpdate);
                        downloadButton.UseElevationIcon = true;
                        downloadButton.Click += downloadButton_Click;
                        TaskDialogCommandLink cancelButton = new TaskDialogCommandLink("cancelButton", i18N.CopyToClipboard);
                        cancelButton.Click += cancelButton_Click;
                        updateInfoDialog.Controls.Add(downloadButton);
                        updateInfoDialog.Controls.Add(cancelButton);
                        updateInfoDialog.Show();
                    }
                }
            }

        }
        private void cancelButton_Click(object sender, EventArgs e)
        {
            CopyGetURLToClipboard();
            updateInfoDialog.Close();
        }
        private void downloadButton_Click(object sender, EventArgs e)
        {
            startInstallUpdate();
            updateInfoDialog.Close();
        }
        private void updateInfoDialog_HyperlinkClick(object sender, TaskDialogHyperlinkClickedEventArgs e)
        {
            Uri link;
            // Only absolute http or https links are opened; any other link text is ignored.
            if (!Uri.TryCreate(e.LinkText, UriKind.Absolute, out link) ||
                (link.Scheme != Uri.UriSchemeHttp && link.Scheme != Uri.UriSchemeHttps))
                return;
            string linkAddress = link.AbsoluteUri;
            // The URL is opened on a separate thread so the dialog's thread does not wait for
            // Process.Start.
            Thread OpenGetURLThread = new Thread(() =>
            {
                Process.Start(linkAddress); 
            });
            OpenGetURLThread.Start();
        }
        private void startInstallUpdate()
        {
            // The downloader and unzip tools are expected to sit in the entry assembly's folder.
            string programFolder = Path.GetDirectoryName(Assembly.GetEntryAssembly().Location);
            string downloaderPath = programFolder + "\\YUpdateDownloader.exe";
            string unzipPath = programFolder + "\\unzip.exe";
            InstallUpdate(downloaderPath, unzipPath, processesNeedToExit);
        }
        private void downloadXML()
        {
            // One client serves every attempt and is disposed in the finally block.
            WebClient webClient = new WebClient();
            try
            {
                bool isGotXML = false;
                // isGotXML is set before each try and cleared on failure, so the loop stops at the
                // top of the next pass after a success. With three URLs where the first fails and
                // the second works, the third is never tried. Every attempt writes to the same
                // file.
                foreach (string xmlURL in infoXML)
                {
                    if (isGotXML)
                        break;
                    isGotXML = true;
                    try
                    {
                        webClient.DownloadFile(xmlURL, UpdateXMLStoreLoc);
                    }
                    catch
                    {
                        isGotXML = false;
                    }
                    
                }
                // An empty list or all failed downloads end here and are reported through OnError.
                if(!isGotXML)
                    throw new Exception("Download UpdateInfo Error");

                checkUpdateXML();
            }
            catch (Exception e)
            {
                if (OnError != null)
                    OnError(this, new ErrorEventArgs(e));
            }
            finally
            {
                webClient.Dispose();
            }

        }
        private void checkUpdateXML()
        {
            try
            {
                XmlDocument XMLdoc = new XmlDocument();
                // With no resolver, external DTDs or entities referenced by the XML are not
                // fetched.
                XMLdoc.XmlResolver = null;
                XMLdoc.Load(UpdateXMLStoreLoc);
                // A missing element or attribute leads to a null and then an exception, which the
                // catch below reports.
                UpdateInfo.Version            = XMLdoc.GetElementsByTagName("Version"   )[0].InnerText;
                UpdateInfo.GetURL             = XMLdoc.GetElementsByTagName("UpdateInfo")[0].Attributes["GetURL"     ].Value;
                UpdateInfo.WhatsNew           = XMLdoc.GetElementsByTagName("WhatsNew"  )[0].InnerText;
                // "##" in the XML stands for a line break in the release notes.
                UpdateInfo.WhatsNew           = UpdateInfo.WhatsNew.Replace("##","\n");
                UpdateInfo.DownloadURL        = XMLdoc.GetElementsByTagName("UpdateInfo")[0].Attributes["DownloadURL" ].Value;
                UpdateInfo.ZipInnerPath       = XMLdoc.GetElementsByTagName("UpdateInfo")[0].Attributes["ZipInnerPath"].Value;

            }
            catch (Exception e)
            {
                if (OnError != null)
                    OnError(this, new ErrorEventArgs(e));
                // On failure NeedUpdate is cleared and Completed is not raised.
                UpdateInfo.NeedUpdate = false;
                return;
            }
            setNeedUpdate();
            if (Completed != null)
                Completed(this, new EventArgs());
        }
        private void setNeedUpdate()
        {
            Version currentVersion = Assembly.GetEntryAssembly().GetName().Version;
            Version newVersion;
            if (Version.TryParse(UpdateInfo.Version, out newVersion))
                UpdateInfo.NeedUpdate = currentVersion < newVersion;
            else if (currentVersion.ToString().CompareTo(UpdateInfo.Version) < 0)
                UpdateInfo.NeedUpdate = true;
            else
                UpdateInfo.NeedUpdate = false;
        }
    }
}
