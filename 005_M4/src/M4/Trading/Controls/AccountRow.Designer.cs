namespace M4.Trading.Controls{
    partial class AccountRow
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
            if(disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private System.Windows.Forms.TableLayoutPanel tlpAccountInfo;
        private System.Windows.Forms.PictureBox picDelete;
        private System.Windows.Forms.PictureBox picEdit;
        private Telerik.WinControls.UI.RadButton btnConnect;
        private Telerik.WinControls.UI.RadLabel lblAccountName;
        private System.Windows.Forms.TableLayoutPanel tlpConnectionDetails;
        private Telerik.WinControls.UI.RadLabel lblViewDetails;
        private System.Windows.Forms.PictureBox picConnected;
        private System.Windows.Forms.TableLayoutPanel tlpBrokerSmallIcon;
        private System.Windows.Forms.PictureBox picBrokerConnectorIcon;

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            tlpAccountInfo = new System.Windows.Forms.TableLayoutPanel();
            picDelete = new System.Windows.Forms.PictureBox();
            picEdit = new System.Windows.Forms.PictureBox();
            btnConnect = new Telerik.WinControls.UI.RadButton();
            lblAccountName = new Telerik.WinControls.UI.RadLabel();
            tlpConnectionDetails = new System.Windows.Forms.TableLayoutPanel();
            lblViewDetails = new Telerik.WinControls.UI.RadLabel();
            picConnected = new System.Windows.Forms.PictureBox();
            tlpBrokerSmallIcon = new System.Windows.Forms.TableLayoutPanel();
            picBrokerConnectorIcon = new System.Windows.Forms.PictureBox();
            tlpAccountInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)picDelete).BeginInit();
            ((System.ComponentModel.ISupportInitialize)picEdit).BeginInit();
            ((System.ComponentModel.ISupportInitialize)btnConnect).BeginInit();
            ((System.ComponentModel.ISupportInitialize)lblAccountName).BeginInit();
            tlpConnectionDetails.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)lblViewDetails).BeginInit();
            ((System.ComponentModel.ISupportInitialize)picConnected).BeginInit();
            tlpBrokerSmallIcon.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)picBrokerConnectorIcon).BeginInit();
            this.SuspendLayout();
            // 
            // tlpAccountInfo
            // 
            tlpAccountInfo.BackColor = System.Drawing.Color.FromArgb(63, 63, 70);
            tlpAccountInfo.ColumnCount = 4;
            tlpAccountInfo.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30F));
            tlpAccountInfo.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 10F));
            tlpAccountInfo.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 10F));
            tlpAccountInfo.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            tlpAccountInfo.Controls.Add(picDelete, 2, 0);
            tlpAccountInfo.Controls.Add(picEdit, 1, 0);
            tlpAccountInfo.Controls.Add(btnConnect, 0, 0);
            tlpAccountInfo.Controls.Add(lblAccountName, 3, 0);
            tlpAccountInfo.Location = new System.Drawing.Point(3, 2);
            tlpAccountInfo.Name = "tlpAccountInfo";
            tlpAccountInfo.RowCount = 1;
            tlpAccountInfo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            tlpAccountInfo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            tlpAccountInfo.Size = new System.Drawing.Size(403, 55);
            tlpAccountInfo.TabIndex = 11;
            // 
            // picDelete
            // 
            picDelete.Dock = System.Windows.Forms.DockStyle.Fill;
            picDelete.Image = Properties.Resources.delete1;
            picDelete.Location = new System.Drawing.Point(160, 0);
            picDelete.Margin = new System.Windows.Forms.Padding(0);
            picDelete.Name = "picDelete";
            picDelete.Size = new System.Drawing.Size(40, 55);
            picDelete.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            picDelete.TabIndex = 11;
            picDelete.TabStop = false;
            picDelete.Click += PicDelete_Click;
            // 
            // picEdit
            // 
            picEdit.Dock = System.Windows.Forms.DockStyle.Fill;
            picEdit.Image = Properties.Resources.edit;
            picEdit.Location = new System.Drawing.Point(120, 0);
            picEdit.Margin = new System.Windows.Forms.Padding(0);
            picEdit.Name = "picEdit";
            picEdit.Size = new System.Drawing.Size(40, 55);
            picEdit.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            picEdit.TabIndex = 10;
            picEdit.TabStop = false;
            picEdit.Click += PicEdit_Click;
            // 
            // btnConnect
            // 
            btnConnect.Anchor = System.Windows.Forms.AnchorStyles.Left;
            btnConnect.BackColor = System.Drawing.Color.FromArgb(63, 63, 70);
            btnConnect.Location = new System.Drawing.Point(20, 15);
            btnConnect.Margin = new System.Windows.Forms.Padding(20, 3, 3, 3);
            btnConnect.Name = "btnConnect";
            btnConnect.Size = new System.Drawing.Size(88, 24);
            btnConnect.TabIndex = 5;
            btnConnect.Text = "Connect";
            btnConnect.ThemeName = "VisualStudio2012Dark";
            btnConnect.Click += BtnConnect_Click;
            // 
            // lblAccountName
            // 
            lblAccountName.AutoSize = false;
            lblAccountName.BackColor = System.Drawing.Color.FromArgb(63, 63, 70);
            lblAccountName.Dock = System.Windows.Forms.DockStyle.Fill;
            lblAccountName.Font = new System.Drawing.Font("Segoe UI", 8F);
            lblAccountName.ForeColor = System.Drawing.Color.RoyalBlue;
            lblAccountName.Location = new System.Drawing.Point(203, 3);
            lblAccountName.Name = "lblAccountName";
            lblAccountName.Size = new System.Drawing.Size(197, 49);
            lblAccountName.TabIndex = 12;
            lblAccountName.Text = "Account Name";
            lblAccountName.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            lblAccountName.ThemeName = "VisualStudio2012Dark";
            // 
            // tlpConnectionDetails
            // 
            tlpConnectionDetails.BackColor = System.Drawing.Color.FromArgb(63, 63, 70);
            tlpConnectionDetails.ColumnCount = 2;
            tlpConnectionDetails.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            tlpConnectionDetails.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 80F));
            tlpConnectionDetails.Controls.Add(lblViewDetails, 1, 0);
            tlpConnectionDetails.Controls.Add(picConnected, 0, 0);
            tlpConnectionDetails.Location = new System.Drawing.Point(412, 2);
            tlpConnectionDetails.Name = "tlpConnectionDetails";
            tlpConnectionDetails.RowCount = 1;
            tlpConnectionDetails.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tlpConnectionDetails.Size = new System.Drawing.Size(200, 55);
            tlpConnectionDetails.TabIndex = 15;
            // 
            // lblViewDetails
            // 
            lblViewDetails.Anchor = System.Windows.Forms.AnchorStyles.None;
            lblViewDetails.BackColor = System.Drawing.Color.FromArgb(63, 63, 70);
            lblViewDetails.Font = new System.Drawing.Font("Segoe UI", 8F, System.Drawing.FontStyle.Underline);
            lblViewDetails.ForeColor = System.Drawing.Color.RoyalBlue;
            lblViewDetails.Location = new System.Drawing.Point(87, 18);
            lblViewDetails.Name = "lblViewDetails";
            lblViewDetails.Size = new System.Drawing.Size(65, 18);
            lblViewDetails.TabIndex = 12;
            lblViewDetails.Text = "View Details";
            lblViewDetails.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            lblViewDetails.ThemeName = "VisualStudio2012Dark";
            lblViewDetails.Click += LblViewDetails_Click;
            // 
            // picConnected
            // 
            picConnected.Dock = System.Windows.Forms.DockStyle.Fill;
            picConnected.Image = Properties.Resources.disconnected;
            picConnected.Location = new System.Drawing.Point(0, 0);
            picConnected.Margin = new System.Windows.Forms.Padding(0);
            picConnected.Name = "picConnected";
            picConnected.Size = new System.Drawing.Size(40, 55);
            picConnected.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            picConnected.TabIndex = 11;
            picConnected.TabStop = false;
            // 
            // tlpBrokerSmallIcon
            // 
            tlpBrokerSmallIcon.BackColor = System.Drawing.Color.FromArgb(63, 63, 70);
            tlpBrokerSmallIcon.ColumnCount = 1;
            tlpBrokerSmallIcon.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            tlpBrokerSmallIcon.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            tlpBrokerSmallIcon.Controls.Add(picBrokerConnectorIcon, 0, 0);
            tlpBrokerSmallIcon.Location = new System.Drawing.Point(618, 2);
            tlpBrokerSmallIcon.Name = "tlpBrokerSmallIcon";
            tlpBrokerSmallIcon.RowCount = 1;
            tlpBrokerSmallIcon.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            tlpBrokerSmallIcon.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            tlpBrokerSmallIcon.Size = new System.Drawing.Size(198, 55);
            tlpBrokerSmallIcon.TabIndex = 17;
            // 
            // picBrokerConnectorIcon
            // 
            picBrokerConnectorIcon.BackColor = System.Drawing.Color.FromArgb(63, 63, 70);
            picBrokerConnectorIcon.Dock = System.Windows.Forms.DockStyle.Fill;
            picBrokerConnectorIcon.Location = new System.Drawing.Point(0, 0);
            picBrokerConnectorIcon.Margin = new System.Windows.Forms.Padding(0);
            picBrokerConnectorIcon.Name = "picBrokerConnectorIcon";
            picBrokerConnectorIcon.Size = new System.Drawing.Size(198, 55);
            picBrokerConnectorIcon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            picBrokerConnectorIcon.TabIndex = 17;
            picBrokerConnectorIcon.TabStop = false;
            // 
            // AccountRow
            // 
            this.AutoSize = true;
            this.Controls.Add(tlpBrokerSmallIcon);
            this.Controls.Add(tlpConnectionDetails);
            this.Controls.Add(tlpAccountInfo);
            this.Name = "AccountRow";
            this.Size = new System.Drawing.Size(819, 60);
            tlpAccountInfo.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)picDelete).EndInit();
            ((System.ComponentModel.ISupportInitialize)picEdit).EndInit();
            ((System.ComponentModel.ISupportInitialize)btnConnect).EndInit();
            ((System.ComponentModel.ISupportInitialize)lblAccountName).EndInit();
            tlpConnectionDetails.ResumeLayout(false);
            tlpConnectionDetails.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)lblViewDetails).EndInit();
            ((System.ComponentModel.ISupportInitialize)picConnected).EndInit();
            tlpBrokerSmallIcon.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)picBrokerConnectorIcon).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
