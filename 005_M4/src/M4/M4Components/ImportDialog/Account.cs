/*
 * Dialog form that collects an account name, an account id and a currency, with Ok and Cancel
 * buttons that close it with DialogResult.OK or DialogResult.Cancel. The currency drop-down is
 * filled on Load from the CommonObjects.CurrencyType enum, and it shows its null text until a
 * currency is picked.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Telerik.WinControls;
using Telerik.WinControls.UI;

namespace M4.M4Components.ImportDialog
{
    public class Account : RadForm
    {
        private IContainer components;
        private RadLabel label1;
        private RadTextBox txtName;
        private RadTextBox txtAccountId;
        private RadLabel radLabel1;
        private RadLabel radLabel2;
        private RadDropDownList cmbCurrency;
        private RadButton btnCancel;
        private RadButton btnOk;

        public Account()
        {
            InitializeComponent();
        }

        private void Account_Load(object sender, EventArgs e)
        {
            // Items are the enum's member names as plain strings, ordered by their underlying
            // values.
            List<string> list = Enum.GetNames(typeof(CommonObjects.CurrencyType)).ToList();
            cmbCurrency.Items.AddRange(list);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            label1 = new RadLabel();
            txtName = new RadTextBox();
            txtAccountId = new RadTextBox();
            radLabel1 = new RadLabel();
            radLabel2 = new RadLabel();
            cmbCurrency = new RadDropDownList();
            btnCancel = new RadButton();
            btnOk = new RadButton();
            ((ISupportInitialize)label1).BeginInit();
            ((ISupportInitialize)txtName).BeginInit();
            ((ISupportInitialize)txtAccountId).BeginInit();
            ((ISupportInitialize)radLabel1).BeginInit();
            ((ISupportInitialize)radLabel2).BeginInit();
            ((ISupportInitialize)cmbCurrency).BeginInit();
            ((ISupportInitialize)btnCancel).BeginInit();
            ((ISupportInitialize)btnOk).BeginInit();
            ((ISupportInitialize)this).BeginInit();
            SuspendLayout();
            // 
            // label1
            // 
            label1.Font = new Font("Segoe UI", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            label1.Location = new Point(8, 28);
            label1.Name = "label1";
            label1.Size = new Size(116, 25);
            label1.TabIndex = 0;
            label1.Text = "Account name:";
            label1.ThemeName = "VisualStudio2012Dark";
            // 
            // txtName
            // 
            txtName.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            txtName.Location = new Point(130, 29);
            txtName.Name = "txtName";
            txtName.Size = new Size(255, 24);
            txtName.TabIndex = 4;
            txtName.ThemeName = "VisualStudio2012Dark";
            // 
            // txtAccountId
            // 
            txtAccountId.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            txtAccountId.Location = new Point(130, 59);
            txtAccountId.Name = "txtAccountId";
            txtAccountId.Size = new Size(255, 24);
            txtAccountId.TabIndex = 6;
            txtAccountId.ThemeName = "VisualStudio2012Dark";
            // 
            // radLabel1
            // 
            radLabel1.Font = new Font("Segoe UI", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            radLabel1.Location = new Point(34, 58);
            radLabel1.Name = "radLabel1";
            radLabel1.Size = new Size(90, 25);
            radLabel1.TabIndex = 5;
            radLabel1.Text = "Account Id:";
            radLabel1.ThemeName = "VisualStudio2012Dark";
            // 
            // radLabel2
            // 
            radLabel2.Font = new Font("Segoe UI", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            radLabel2.Location = new Point(48, 88);
            radLabel2.Name = "radLabel2";
            radLabel2.Size = new Size(76, 25);
            radLabel2.TabIndex = 6;
            radLabel2.Text = "Currency:";
            radLabel2.ThemeName = "VisualStudio2012Dark";
            // 
            // cmbCurrency
            // 
            cmbCurrency.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            cmbCurrency.AutoSize = false;
            cmbCurrency.DropDownStyle = RadDropDownStyle.DropDownList;
            cmbCurrency.Location = new Point(130, 89);
            cmbCurrency.Name = "cmbCurrency";
            cmbCurrency.NullText = "All Currencies";
            cmbCurrency.Size = new Size(255, 24);
            cmbCurrency.TabIndex = 9;
            cmbCurrency.ThemeName = "VisualStudio2012Dark";
            // 
            // btnCancel
            // 
            btnCancel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.DisplayStyle = DisplayStyle.Image;
            btnCancel.ImageAlignment = ContentAlignment.MiddleCenter;
            btnCancel.Location = new Point(284, 128);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(101, 24);
            btnCancel.TabIndex = 23;
            btnCancel.Text = "Cancel";
            btnCancel.TextImageRelation = TextImageRelation.ImageBeforeText;
            btnCancel.ThemeName = "VisualStudio2012Dark";
            // 
            // btnOk
            // 
            btnOk.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnOk.DialogResult = DialogResult.OK;
            btnOk.DisplayStyle = DisplayStyle.Image;
            btnOk.ImageAlignment = ContentAlignment.MiddleCenter;
            btnOk.Location = new Point(12, 128);
            btnOk.Name = "btnOk";
            btnOk.Size = new Size(101, 24);
            btnOk.TabIndex = 24;
            btnOk.Text = "Ok";
            btnOk.TextImageRelation = TextImageRelation.ImageBeforeText;
            btnOk.ThemeName = "VisualStudio2012Dark";
            // 
            // Account
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(397, 164);
            Controls.Add(btnCancel);
            Controls.Add(btnOk);
            Controls.Add(cmbCurrency);
            Controls.Add(radLabel2);
            Controls.Add(txtAccountId);
            Controls.Add(radLabel1);
            Controls.Add(txtName);
            Controls.Add(label1);
            Name = "Account";
            RootElement.ApplyShapeToControl = true;
            Text = "Account";
            ThemeName = "VisualStudio2012Dark";
            Load += Account_Load;
            ((ISupportInitialize)label1).EndInit();
            ((ISupportInitialize)txtName).EndInit();
            ((ISupportInitialize)txtAccountId).EndInit();
            ((ISupportInitialize)radLabel1).EndInit();
            ((ISupportInitialize)radLabel2).EndInit();
            ((ISupportInitialize)cmbCurrency).EndInit();
            ((ISupportInitialize)btnCancel).EndInit();
            ((ISupportInitialize)btnOk).EndInit();
            ((ISupportInitialize)this).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
