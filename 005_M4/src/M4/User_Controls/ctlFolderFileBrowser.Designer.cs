using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace M4.User_Controls
{
    partial class ctlFolderFileBrowser
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.tlpMain = new System.Windows.Forms.TableLayoutPanel();
            this.trvDirectories = new System.Windows.Forms.TreeView();
            this.lvFiles = new System.Windows.Forms.ListView();
            this.clmnFileName = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.clmnFileSize = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.clmnFileType = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.clmnLastMod = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.tlpPath = new System.Windows.Forms.TableLayoutPanel();
            this.label1 = new Telerik.WinControls.UI.RadLabel();
            this.txtPath = new System.Windows.Forms.TextBox();
            this.tlpMain.SuspendLayout();
            this.tlpPath.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.label1)).BeginInit();
            this.SuspendLayout();
            // 
            // tlpMain
            // 
            this.tlpMain.ColumnCount = 1;
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpMain.Controls.Add(this.trvDirectories, 0, 1);
            this.tlpMain.Controls.Add(this.lvFiles, 0, 2);
            this.tlpMain.Controls.Add(this.tlpPath, 0, 0);
            this.tlpMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpMain.Location = new System.Drawing.Point(0, 0);
            this.tlpMain.Name = "tlpMain";
            this.tlpMain.RowCount = 3;
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpMain.Size = new System.Drawing.Size(636, 752);
            this.tlpMain.TabIndex = 0;
            // 
            // trvDirectories
            // 
            this.trvDirectories.Dock = System.Windows.Forms.DockStyle.Fill;
            this.trvDirectories.Location = new System.Drawing.Point(3, 33);
            this.trvDirectories.Name = "trvDirectories";
            this.trvDirectories.Size = new System.Drawing.Size(630, 355);
            this.trvDirectories.TabIndex = 0;
            this.trvDirectories.BeforeExpand += new System.Windows.Forms.TreeViewCancelEventHandler(this.dirsTreeView_BeforeExpand);
            this.trvDirectories.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.dirsTreeView_NodeMouseClick);
            // 
            // lvFiles
            // 
            this.lvFiles.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.clmnFileName,
            this.clmnFileSize,
            this.clmnFileType,
            this.clmnLastMod});
            this.lvFiles.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvFiles.FullRowSelect = true;
            this.lvFiles.Location = new System.Drawing.Point(3, 394);
            this.lvFiles.MultiSelect = false;
            this.lvFiles.Name = "lvFiles";
            this.lvFiles.Size = new System.Drawing.Size(630, 355);
            this.lvFiles.TabIndex = 1;
            this.lvFiles.UseCompatibleStateImageBehavior = false;
            this.lvFiles.View = System.Windows.Forms.View.Details;
            // 
            // clmnFileName
            // 
            this.clmnFileName.Text = "File Name";
            this.clmnFileName.Width = 260;
            // 
            // clmnFileSize
            // 
            this.clmnFileSize.Text = "File Size";
            // 
            // clmnFileType
            // 
            this.clmnFileType.Text = "File Type";
            // 
            // clmnLastMod
            // 
            this.clmnLastMod.Text = "Last modified";
            this.clmnLastMod.Width = 128;
            // 
            // tlpPath
            // 
            this.tlpPath.ColumnCount = 2;
            this.tlpPath.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 125F));
            this.tlpPath.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpPath.Controls.Add(this.txtPath, 1, 0);
            this.tlpPath.Controls.Add(this.label1, 0, 0);
            this.tlpPath.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpPath.Location = new System.Drawing.Point(0, 3);
            this.tlpPath.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.tlpPath.Name = "tlpPath";
            this.tlpPath.RowCount = 1;
            this.tlpPath.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpPath.Size = new System.Drawing.Size(636, 24);
            this.tlpPath.TabIndex = 2;
            // 
            // label1
            // 
            this.label1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label1.Location = new System.Drawing.Point(3, 3);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(115, 25);
            this.label1.TabIndex = 3;
            this.label1.Text = "Local Folder";
            this.label1.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtPath
            // 
            this.txtPath.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtPath.Location = new System.Drawing.Point(125, 0);
            this.txtPath.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.txtPath.Multiline = true;
            this.txtPath.Name = "txtPath";
            this.txtPath.ReadOnly = true;
            this.txtPath.Size = new System.Drawing.Size(508, 24);
            this.txtPath.TabIndex = 4;
            this.txtPath.WordWrap = false;
            // 
            // ctlFolderFileBrowser
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.tlpMain);
            this.Name = "ctlFolderFileBrowser";
            this.Size = new System.Drawing.Size(636, 752);
            this.tlpMain.ResumeLayout(false);
            this.tlpPath.ResumeLayout(false);
            this.tlpPath.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.label1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tlpMain;
        private System.Windows.Forms.TreeView trvDirectories;
        private System.Windows.Forms.ListView lvFiles;
        private System.Windows.Forms.ColumnHeader clmnFileName;
        private System.Windows.Forms.ColumnHeader clmnFileSize;
        private System.Windows.Forms.ColumnHeader clmnFileType;
        private System.Windows.Forms.ColumnHeader clmnLastMod;
        private System.Windows.Forms.TableLayoutPanel tlpPath;
        private Telerik.WinControls.UI.RadLabel label1;
        private TextBox txtPath;
    }
}
