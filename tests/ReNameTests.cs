using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using NUnit.Framework;

namespace FileReNames
{
    [TestFixture]
    public class ReNameTests
    {
        [Test]
        public void FormShowsWithIconFromResources() //窗体显示并从资源载入图标
        {
            using (ReName form = new ReName())
            {
                form.Show();
                Icon icon = (Icon)new ComponentResourceManager(typeof(ReName)).GetObject("$this.Icon");
                Assert.IsNotNull(icon);
                Assert.AreNotSame(new Form().Icon, form.Icon);
                Assert.AreEqual("批量修改扩展名WP文件管理器专用版", form.Text);
                Assert.IsTrue(form.Visible);
            }
        }
    }
}
