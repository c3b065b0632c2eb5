/*
 * These tests run Updater against a LocalServer. UpdateXml builds an update document whose
 * addresses point back at that server, and Check starts a check and blocks until Completed or
 * OnError fires. The cases cover a newer version, older or odd versions, falling back to a second
 * address, and failures that must raise OnError.
 */
using System;
using System.IO;
using System.Threading;
using Xunit;
using YUpdater;

namespace AeroTimer.Tests
{
    public class UpdaterTests
    {
        // The test host's entry assembly (testhost.net48.exe) is version 15.0.0.0.
        public static string UpdateXml(string version, string root)
        {
            return "<UpdateInfo GetURL=\"" + root + "page\" DownloadURL=\"" + root + "update.zip\" ZipInnerPath=\"\\AeroTimerPlus\">"
                + "<Version>" + version + "</Version><WhatsNew>Faster##Smaller</WhatsNew></UpdateInfo>";
        }

        /// <summary>Checks the addresses and waits for Completed or OnError; returns the error, or null.</summary>
        public static Exception Check(Updater updater)
        {
            Exception error = null;
            ManualResetEvent done = new ManualResetEvent(false);
            // Both handlers are attached before CheckUpdate, so an event raised at once is not
            // missed.
            updater.Completed += (s, e) => done.Set();
            updater.OnError += (s, e) => { error = e.GetException(); done.Set(); };
            updater.CheckUpdate();
            // Fails the test if neither event comes within 20 s, rather than blocking forever.
            Assert.True(done.WaitOne(20000), "neither Completed nor OnError was raised");
            return error;
        }

        [Fact]
        public void NewerVersionNeedsUpdateWithEveryFieldRead()
        {
            using (LocalServer server = new LocalServer())
            {
                server.Put("update.xml", UpdateXml("99.1.0.0", server.Root));
                Updater updater = new Updater(new[] { server.Root + "update.xml" });

                Assert.Null(Check(updater));

                Assert.True(updater.UpdateInfo.NeedUpdate);
                Assert.Equal("99.1.0.0", updater.UpdateInfo.Version);
                Assert.Equal(server.Root + "page", updater.UpdateInfo.GetURL);
                Assert.Equal(server.Root + "update.zip", updater.UpdateInfo.DownloadURL);
                Assert.Equal("\\AeroTimerPlus", updater.UpdateInfo.ZipInnerPath);
                // Shows that "##" was read as "\n".
                Assert.Equal("Faster\nSmaller", updater.UpdateInfo.WhatsNew);
            }
        }

        [Theory]
        [InlineData("1.0.0.0")]
        [InlineData("0.9 beta")]
        public void OlderVersionNeedsNoUpdateAndInstallRefuses(string version)
        {
            using (LocalServer server = new LocalServer())
            {
                server.Put("update.xml", UpdateXml(version, server.Root));
                Updater updater = new Updater(new[] { server.Root + "update.xml" });

                Assert.Null(Check(updater));

                Assert.False(updater.UpdateInfo.NeedUpdate);
                // Assert.Throws matches the exact type, so InstallUpdate must throw Exception
                // itself and not a subclass.
                Assert.Throws<Exception>(() => updater.InstallUpdate("YUpdateDownloader.exe", "unzip.exe"));
            }
        }

        [Fact]
        public void SecondAddressIsUsedWhenTheFirstFails()
        {
            using (LocalServer server = new LocalServer())
            {
                server.Put("mirror.xml", UpdateXml("99.0", server.Root));
                // missing.xml is never put, so the server answers 404 and the updater has to move
                // on to mirror.xml.
                Updater updater = new Updater(new[] { server.Root + "missing.xml", server.Root + "mirror.xml" });

                Assert.Null(Check(updater));

                Assert.True(updater.UpdateInfo.NeedUpdate);
                Assert.Equal("99.0", updater.UpdateInfo.Version);
            }
        }

        [Fact]
        public void OnErrorWhenNoAddressAnswersOrTheXmlLacksAField()
        {
            using (LocalServer server = new LocalServer())
            {
                // Neither address is put, so both answer 404.
                Updater unreachable = new Updater(new[] { server.Root + "a.xml", server.Root + "b.xml" });
                Assert.NotNull(Check(unreachable));

                // Lacks DownloadURL and ZipInnerPath. Although 99.0 is newer, the check must raise
                // OnError and leave NeedUpdate false.
                server.Put("partial.xml", "<UpdateInfo GetURL=\"x\"><Version>99.0</Version><WhatsNew>n</WhatsNew></UpdateInfo>");
                Updater partial = new Updater(new[] { server.Root + "partial.xml" });
                Assert.NotNull(Check(partial));
                Assert.False(partial.UpdateInfo.NeedUpdate);
            }
        }
    }
}
