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
                Assert.Equal(2, form.Controls.OfType<PictureBox>().Count(p => p.Image != null));
                Assert.NotNull(form.Icon);
            }
        }

        [Fact]
        public void CancelClosesWindow()
        {
            Form1 form = new Form1();
            form.Show();

            ((Button)form.Controls["button2"]).PerformClick();

            Assert.True(form.IsDisposed);
        }
    }
}
