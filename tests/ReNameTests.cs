using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using NUnit.Framework;

namespace FileReNames
{
    [TestFixture]
    public class ReNameTests
    {
        private ReName form;
        private string dir;

        [SetUp]
        public void SetUp() //临时文件夹作为程序所在文件夹
        {
            // Trailing separator lets helpers and asserts build paths as dir + name.
            dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString()) + Path.DirectorySeparatorChar;
            Directory.CreateDirectory(dir);
            // CurPath is static and set before the form is created, so the form works in the temp
            // folder.
            typeof(ReName).GetField("CurPath", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, dir);
            form = new ReName();
            form.Show();
        }

        [TearDown]
        public void TearDown()
        {
            form.Dispose();
            Directory.Delete(dir, true);
        }

        private object Field(string name)
        {
            return typeof(ReName).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        private void Touch(params string[] names) //创建空文件
        {
            foreach (string name in names)
            {
                Directory.CreateDirectory(Path.GetDirectoryName(dir + name));
                File.WriteAllText(dir + name, "");
            }
        }

        private string Click(string button, bool subfolders) //点击按钮，由计时器关闭消息框，返回消息
        {
            if (subfolders)
                ((RadioButton)Field("radioButton2")).Checked = true;
            // The click opens a dialog form and blocks until it closes; this timer ticks in that
            // dialog's message loop and closes it.
            Timer timer = new Timer();
            timer.Interval = 100;
            timer.Tick += delegate
            {
                // Copied first because closing a form changes OpenForms during the loop.
                foreach (Form f in new System.Collections.ArrayList(Application.OpenForms))
                {
                    if (f != form)
                        f.Close();
                }
            };
            timer.Start();
            ((Button)Field(button)).PerformClick();
            timer.Dispose();
            return (string)Field("message");
        }

        [Test]
        public void FormShowsWithIconFromResources() //窗体显示并从资源载入图标
        {
            Icon icon = (Icon)new ComponentResourceManager(typeof(ReName)).GetObject("$this.Icon");
            Assert.IsNotNull(icon);
            // The icon from resources replaced the default Form icon.
            Assert.AreNotSame(new Form().Icon, form.Icon);
            Assert.AreEqual("批量修改扩展名WP文件管理器专用版", form.Text);
            Assert.IsTrue(form.Visible);
        }

        [Test]
        public void ReNameCurrentFolderOnly() //仅当前文件夹
        {
            Touch("a.txt", "b.JPG", "c.pdf", "sub/d.txt");
            // a.txt and b.JPG get "y" appended; c.pdf is not supported and sub/d.txt is outside
            // the current folder.
            Assert.AreEqual("2个文件修改成功; ", Click("btn_ReName", false));
            Assert.IsTrue(File.Exists(dir + "a.txty") && File.Exists(dir + "b.JPGy"));
            Assert.IsTrue(File.Exists(dir + "c.pdf") && File.Exists(dir + "sub/d.txt"));
        }

        [Test]
        public void ReNameWithSubfolders() //当前文件夹及子文件夹
        {
            Touch("sub/d.docx", "sub/deep/e.PNG");
            Assert.AreEqual("2个文件修改成功; ", Click("btn_ReName", true));
            Assert.IsTrue(File.Exists(dir + "sub/d.docxy") && File.Exists(dir + "sub/deep/e.PNGy"));
        }

        [Test]
        public void RollbackWithSubfolders() //还原
        {
            Touch("a.txty", "c.pdfy", "sub/b.JPGy", "sub/d.txt");
            // Only supported extensions ending in y are restored; c.pdfy and sub/d.txt stay as
            // they are.
            Assert.AreEqual("2个文件修改成功; ", Click("btn_Rollback", true));
            Assert.IsTrue(File.Exists(dir + "a.txt") && File.Exists(dir + "sub/b.JPG"));
            Assert.IsTrue(File.Exists(dir + "c.pdfy") && File.Exists(dir + "sub/d.txt"));
        }

        [Test]
        public void NoSupportedFileMessages() //没有支持的文件
        {
            Touch("c.pdf");
            Assert.AreEqual("没有WP文件管理器支持的文件要修改,您可以选择 (当前文件夹及子文件夹) 重试", Click("btn_ReName", false));
            Assert.AreEqual("没有WP文件管理器支持的文件要修改", Click("btn_ReName", true));
        }

        [Test]
        public void ExistingTargetFails() //目标文件名已存在
        {
            Touch("a.txt", "a.txty", "b.jpg");
            // a.txty already exists so a.txt fails, yet b.jpg is still renamed.
            Assert.AreEqual("1个文件修改失败，请确认是否有相同文件名存在或正在使用 <BR> 失败文件名：a.txt", Click("btn_ReName", false));
            Assert.IsTrue(File.Exists(dir + "a.txt") && File.Exists(dir + "b.jpgy"));
        }
    }
}
