/*
 * Drives Form1 through its window: showing it, clicking its cancel button, and clicking its OK
 * button against registry keys and folders built under a temporary root. The uninstall test seeds
 * keys that should go and ones that should stay. A timer closes the modal message box so that the
 * click returns, and the test then checks which keys and folders are gone.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

namespace ZwFixIt.Tests
{
    // The window tests share one class, so that xunit runs them one after another on one thread.
    public class Form1Tests
    {
        [Fact]
        public void StartShowsWindowWithItsPicturesAndIcon()
        {
            using (Form1 form = new Form1())
            {
                form.Show();

                Assert.True(form.Visible);
                // Exactly two picture boxes must carry an image; picture boxes without one are not
                // counted.
                Assert.Equal(2, form.Controls.OfType<PictureBox>().Count(p => p.Image != null));
                Assert.NotNull(form.Icon);
            }
        }

        [Fact]
        public void CancelClosesWindow()
        {
            // No using block here, because the click is expected to dispose the form, which
            // IsDisposed then confirms.
            Form1 form = new Form1();
            form.Show();

            ((Button)form.Controls["button2"]).PerformClick();

            Assert.True(form.IsDisposed);
        }

        [Fact]
        public void OkUninstallsAndRemovesWhatTheInstallLeft()
        {
            // A random folder under the temp path keeps each run apart from earlier runs and from
            // real install folders.
            string root = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", Path.Combine(root, "registry"));
            string install = Path.Combine(root, "install");
            string beside = Path.Combine(root, "beside");
            // The en-US subfolder makes the install folder non-empty, so it only disappears if its
            // contents are removed too.
            Directory.CreateDirectory(Path.Combine(install, "en-US"));
            Directory.CreateDirectory(beside);

            const string uninstall = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall\{FEC04AC9-A001-";
            string baseKey = uninstall + "0000-A001-BAB53898898A}";
            string languageKey = uninstall + "1033-A101-BAB53898898A}";
            // This key gets no InstallLocation value, yet it is still expected to be deleted.
            string noLocationKey = uninstall + "2052-A101-BAB53898898A}";
            string wowKey = @"SOFTWARE\Wow6432Node\Microsoft\Windows\CurrentVersion\Uninstall\{FEC04AC9-A001-1031-A101-BAB53898898A}";
            string packedKey = @"Installer\Products\9CA40CEF100A33011A10AB5B838998A8";
            // The base product's packed code, whose fourth group A001 packs to 0A10.
            string basePackedKey = @"Installer\Products\9CA40CEF100A00000A10AB5B838998A8";
            foreach (string key in new[] { baseKey, languageKey })
            {
                using (RegistryKey rk = Registry.LocalMachine.CreateSubKey(key))
                {
                    rk.SetValue("InstallLocation", install);
                }
            }
            Registry.LocalMachine.CreateSubKey(noLocationKey).Close();
            Registry.LocalMachine.CreateSubKey(wowKey).Close();
            // This key is not one of the seeded uninstall or product keys and must survive the
            // job.
            Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Unrelated").Close();
            Registry.ClassesRoot.CreateSubKey(packedKey).Close();
            Registry.ClassesRoot.CreateSubKey(basePackedKey).Close();

            using (Form1 form = new Form1())
            using (Timer timer = new Timer { Interval = 100 })
            {
                // Set by the tick handler; it stays null if no second form ever opens.
                Form messageBox = null;
                form.Show();
                // The message box that ends the job is modal: it is closed once it is open.
                timer.Tick += delegate
                {
                    // Any open form other than Form1 is taken as the message box, and the timer
                    // keeps polling every 100 ms until one appears.
                    messageBox = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f != form);
                    if (messageBox != null)
                    {
                        timer.Stop();
                        messageBox.Close();
                    }
                };
                timer.Start();

                ((Button)form.Controls["button1"]).PerformClick();

                // PerformClick returns only once the modal box has closed, so a non-null value
                // shows the job reported its end.
                Assert.NotNull(messageBox);
            }
            foreach (string key in new[] { baseKey, languageKey, noLocationKey, wowKey })
            {
                Assert.Null(Registry.LocalMachine.OpenSubKey(key));
            }
            Assert.Null(Registry.ClassesRoot.OpenSubKey(packedKey));
            Assert.Null(Registry.ClassesRoot.OpenSubKey(basePackedKey));
            Assert.NotNull(Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Unrelated"));
            Assert.False(Directory.Exists(install));
            // The sibling folder must remain, so deletion has to stay inside the install location.
            Assert.True(Directory.Exists(beside));
        }
    }
}
