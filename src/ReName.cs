using System;
using System.IO;
using System.Drawing;
using System.Windows.Forms;


namespace FileReNames
{
    /// <summary>
    /// ReName 的摘要说明。
    /// </summary>
    public class ReName : System.Windows.Forms.Form
    {
        private string strNew;
        private string strRollback;
        private int failNum;
        private int successNum;
        private string failName = "", message = "";

        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.Button btn_ReName;
        private System.Windows.Forms.TextBox txtBox_FileType;
        private System.Windows.Forms.Button btn_Rollback;
        private System.Windows.Forms.RadioButton radioButton1;
        private System.Windows.Forms.RadioButton radioButton2;
        static string CurPath = System.AppDomain.CurrentDomain.BaseDirectory;

        public ReName()
        {
            //
            // Windows 窗体设计器支持所必需的
            //
            InitializeComponent();
            strNew = "NEW"; //修改标识
            strRollback = "ROLLBACK"; //回滚标识
        }

        private void btn_ReName_Click(object sender, System.EventArgs e) //直接修改
        {
            // The counters are reset here because StartReName adds to them across all recursive
            // calls.
            failNum = 0;
            successNum = 0;
            failName = "";
            if (txtBox_FileType.Text != "")
            {
                StartReName(CurPath, strNew);
            }
            messageShow("要修改");
        }

        private void messageShow(string msg)
        {
            if (successNum > 0)
                message = successNum.ToString() + "个文件修改成功; ";
            else if (radioButton1.Checked)
                message = "没有WP文件管理器支持的文件" + msg + ",您可以选择 (当前文件夹及子文件夹) 重试";
            else
                message = "没有WP文件管理器支持的文件" + msg;
            // When any file fails, this message replaces the success count.
            if (failNum > 0)
            {
                message = failNum.ToString() + "个文件修改失败，请确认是否有相同文件名存在或正在使用 ";
                message += "<BR> 失败文件名：" + failName;
            }
            if (message != "")
                MessageBox.Show(message);
        }
        private void btn_Rollback_Click(object sender, System.EventArgs e) //直接回滚
        {
            failNum = 0;
            successNum = 0;
            failName = "";
            if (txtBox_FileType.Text != "")
            {
                StartReName(CurPath, strRollback);
            }
            messageShow("已还原");
        }

        private void StartReName(string StrPath, string modify) //文件名替换函数
        {
            string FilePath = "";
            string newFilePath = "";
            DirectoryInfo di = new DirectoryInfo(StrPath);
            foreach (FileInfo fi in di.GetFiles())
            {
                // StrPath must end with a directory separator. BaseDirectory does, and the
                // recursive call below appends one.
                FilePath = StrPath + fi.Name;
                string lowerPath = FilePath.ToLower();
                newFilePath = "";
                if (modify == strNew) //如果是替换文件名
                {
                    if (lowerPath.EndsWith(".txt") || lowerPath.EndsWith(".rtf") || lowerPath.EndsWith(".xls") || lowerPath.EndsWith(".xlsx") || lowerPath.EndsWith(".doc") || lowerPath.EndsWith(".docx") || lowerPath.EndsWith(".ppt") || lowerPath.EndsWith(".pptx") || lowerPath.EndsWith(".jpg") || lowerPath.EndsWith(".jpeg") || lowerPath.EndsWith(".png") || lowerPath.EndsWith(".gif") || lowerPath.EndsWith(".bmp") || lowerPath.EndsWith(".pic") || lowerPath.EndsWith(".tif") || lowerPath.EndsWith(".zip"))//检测WP文件类型
                    {
                        // Example: "a.docx" becomes "a.docxy".
                        newFilePath = FilePath + txtBox_FileType.Text;
                    }
                }
                else if (modify == strRollback)//如果是回滚
                {
                    // This list is the rename list with "y" appended, so it must be kept in step
                    // with the list above and with the text box value.
                    if (lowerPath.EndsWith(".txty") || lowerPath.EndsWith(".rtfy") || lowerPath.EndsWith(".xlsy") || lowerPath.EndsWith(".xlsxy") || lowerPath.EndsWith(".docy") || lowerPath.EndsWith(".docxy") || lowerPath.EndsWith(".ppty") || lowerPath.EndsWith(".pptxy") || lowerPath.EndsWith(".jpgy") || lowerPath.EndsWith(".jpegy") || lowerPath.EndsWith(".pngy") || lowerPath.EndsWith(".gify") || lowerPath.EndsWith(".bmpy") || lowerPath.EndsWith(".picy") || lowerPath.EndsWith(".tify") || lowerPath.EndsWith(".zipy"))
                    {
                        // Drops exactly one trailing character, which undoes the one-character "y"
                        // suffix the read-only text box adds. Example: "a.docxy" becomes "a.docx".
                        newFilePath = FilePath.Substring(0, FilePath.Length - 1);
                    }
                }
                try
                {
                    // Files with no listed extension leave newFilePath empty. They are skipped and
                    // not counted.
                    if (newFilePath != "")
                    {
                        // If the target name already exists or the file is locked, Move throws.
                        // The file is then counted as a failure and the loop goes on to the next
                        // file.
                        File.Move(FilePath, newFilePath);
                        successNum++;
                    }
                }
                catch (Exception)
                {
                    failNum++;
                    failName += fi.Name;
                }
            }

            // The radio state is read again at each level, so subfolders are visited only in
            // "current folder and subfolders" mode.
            if (radioButton2.Checked)
            {
                foreach (DirectoryInfo d in di.GetDirectories())
                {
                    StartReName(StrPath + d.Name + Path.DirectorySeparatorChar, modify);
                }
            }
        }

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ReName));
            this.btn_ReName = new System.Windows.Forms.Button();
            this.txtBox_FileType = new System.Windows.Forms.TextBox();
            this.btn_Rollback = new System.Windows.Forms.Button();
            this.radioButton1 = new System.Windows.Forms.RadioButton();
            this.radioButton2 = new System.Windows.Forms.RadioButton();
            this.SuspendLayout();
            // 
            // btn_ReName
            // 
            this.btn_ReName.Location = new System.Drawing.Point(212, 12);
            this.btn_ReName.Name = "btn_ReName";
            this.btn_ReName.Size = new System.Drawing.Size(75, 33);
            this.btn_ReName.TabIndex = 4;
            this.btn_ReName.Text = "一键修改";
            this.btn_ReName.UseVisualStyleBackColor = true;
            this.btn_ReName.Click += new System.EventHandler(this.btn_ReName_Click);
            // 
            // txtBox_FileType
            // 
            this.txtBox_FileType.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtBox_FileType.Location = new System.Drawing.Point(12, 12);
            this.txtBox_FileType.Name = "txtBox_FileType";
            this.txtBox_FileType.ReadOnly = true;
            this.txtBox_FileType.Size = new System.Drawing.Size(97, 20);
            this.txtBox_FileType.TabIndex = 1;
            this.txtBox_FileType.TabStop = false;
            this.txtBox_FileType.Text = "y";
            this.txtBox_FileType.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // btn_Rollback
            // 
            this.btn_Rollback.Location = new System.Drawing.Point(212, 67);
            this.btn_Rollback.Name = "btn_Rollback";
            this.btn_Rollback.Size = new System.Drawing.Size(75, 23);
            this.btn_Rollback.TabIndex = 5;
            this.btn_Rollback.Text = "一键还原";
            this.btn_Rollback.UseVisualStyleBackColor = true;
            this.btn_Rollback.Click += new System.EventHandler(this.btn_Rollback_Click);
            // 
            // radioButton1
            // 
            this.radioButton1.AutoSize = true;
            this.radioButton1.Checked = true;
            this.radioButton1.Location = new System.Drawing.Point(12, 47);
            this.radioButton1.Name = "radioButton1";
            this.radioButton1.Size = new System.Drawing.Size(97, 17);
            this.radioButton1.TabIndex = 2;
            this.radioButton1.TabStop = true;
            this.radioButton1.Text = "仅当前文件夹";
            this.radioButton1.UseVisualStyleBackColor = true;
            // 
            // radioButton2
            // 
            this.radioButton2.AutoSize = true;
            this.radioButton2.Location = new System.Drawing.Point(12, 70);
            this.radioButton2.Name = "radioButton2";
            this.radioButton2.Size = new System.Drawing.Size(145, 17);
            this.radioButton2.TabIndex = 3;
            this.radioButton2.TabStop = true;
            this.radioButton2.Text = "当前文件夹及子文件夹";
            this.radioButton2.UseVisualStyleBackColor = true;
            // 
            // ReName
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(336, 102);
            this.Controls.Add(this.btn_Rollback);
            this.Controls.Add(this.radioButton2);
            this.Controls.Add(this.radioButton1);
            this.Controls.Add(this.txtBox_FileType);
            this.Controls.Add(this.btn_ReName);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "ReName";
            this.Text = "批量修改扩展名WP文件管理器专用版";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }

}
