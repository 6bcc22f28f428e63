/*
 * Asks the user to choose between update and overwrite with two mutually exclusive checkboxes and
 * returns the choice as an enum. The constructor starts with update ticked. Each checkbox's toggle
 * handler clears the other box or re-ticks itself. GetResult shows the form modally and maps the
 * ticked box to the result.
 */
using System;
using System.Windows.Forms;
using Telerik.WinControls.UI;

namespace M4.M4Components.ImportDialog
{
    public class UpdateOverwrireDialog : RadForm
    {
        private System.ComponentModel.IContainer components;
        private RadLabel lblUpdate;
        private RadCheckBox chkbxUpdate;
        private RadCheckBox chkbxOverWrite;
        private RadLabel radLabel1;
        private RadButton btnConnect;

        public UpdateOverwrireDialog()
        {
            InitializeComponent();
            // Setting this fires chkbxUpdate_ToggleStateChanged, which clears overwrite, so the
            // dialog opens with update chosen.
            chkbxUpdate.Checked = true;
        }

        private void chkbxUpdate_ToggleStateChanged(object sender, StateChangedEventArgs args)
        {
            if (chkbxUpdate.Checked)
            {
                chkbxOverWrite.Checked = false;
            }
            else
            {
                // Unticking the only ticked box re-ticks it, so both boxes are never left clear;
                // the choice changes only by ticking the other box.
                if (!chkbxOverWrite.Checked)
                {
                    chkbxUpdate.Checked = true;
                }
            }
        }

        private void chkbxOverWrite_ToggleStateChanged(object sender, StateChangedEventArgs args)
        {
            if (chkbxOverWrite.Checked)
            {
                // This fires the update handler, which finds overwrite ticked and changes nothing
                // further.
                chkbxUpdate.Checked = false;
            }
            else
            {
                if (!chkbxUpdate.Checked)
                {
                    chkbxOverWrite.Checked = true;
                }
            }
        }

        public enumUpdateOverwrite GetResult()
        {
            // PROCEED has DialogResult OK, so clicking it closes the form; any result IsOk rejects
            // returns None.
            if (ShowDialog().IsOk())
            {
                if (chkbxUpdate.Checked)
                {
                    return enumUpdateOverwrite.Update;
                }

                return enumUpdateOverwrite.Overwrite;
            }

            return enumUpdateOverwrite.None;
        }

        private void btnConnect_Click(object sender, EventArgs e)
        {

        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            lblUpdate = new RadLabel();
            chkbxUpdate = new RadCheckBox();
            chkbxOverWrite = new RadCheckBox();
            radLabel1 = new RadLabel();
            btnConnect = new RadButton();

            ((System.ComponentModel.ISupportInitialize)(lblUpdate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(chkbxUpdate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(chkbxOverWrite)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(radLabel1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(btnConnect)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            SuspendLayout();
            // 
            // lblUpdate
            // 
            lblUpdate.AutoSize = false;
            lblUpdate.BackColor = System.Drawing.Color.FromArgb(0, 0, 102);
            lblUpdate.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular,
                System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            lblUpdate.ForeColor = System.Drawing.Color.White;
            lblUpdate.Location = new System.Drawing.Point(30, 21);
            lblUpdate.Name = "lblUpdate";
            lblUpdate.Size = new System.Drawing.Size(114, 29);
            lblUpdate.TabIndex = 1;
            lblUpdate.Text = "Update";
            lblUpdate.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // chkbxUpdate
            // 
            chkbxUpdate.Location = new System.Drawing.Point(152, 32);
            chkbxUpdate.Name = "chkbxUpdate";
            chkbxUpdate.Size = new System.Drawing.Size(18, 18);
            chkbxUpdate.TabIndex = 14;
            chkbxUpdate.ThemeName = "VisualStudio2012Dark";
            chkbxUpdate.ToggleStateChanged += chkbxUpdate_ToggleStateChanged;
            // 
            // chkbxOverWrite
            // 
            chkbxOverWrite.Location = new System.Drawing.Point(152, 67);
            chkbxOverWrite.Name = "chkbxOverWrite";
            chkbxOverWrite.Size = new System.Drawing.Size(18, 18);
            chkbxOverWrite.TabIndex = 16;
            chkbxOverWrite.ThemeName = "VisualStudio2012Dark";
            chkbxOverWrite.ToggleStateChanged += chkbxOverWrite_ToggleStateChanged;
            // 
            // radLabel1
            // 
            radLabel1.AutoSize = false;
            radLabel1.BackColor = System.Drawing.Color.FromArgb(153, 0, 0);
            radLabel1.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular,
                System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            radLabel1.ForeColor = System.Drawing.Color.White;
            radLabel1.Location = new System.Drawing.Point(30, 56);
            radLabel1.Name = "radLabel1";
            radLabel1.Size = new System.Drawing.Size(114, 29);
            radLabel1.TabIndex = 15;
            radLabel1.Text = "Overwrite";
            radLabel1.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnConnect
            // 
            btnConnect.BackColor = System.Drawing.Color.FromArgb(0, 102, 0);
            btnConnect.DialogResult = DialogResult.OK;
            btnConnect.DisplayStyle = Telerik.WinControls.DisplayStyle.Text;
            btnConnect.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular,
                System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            btnConnect.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            btnConnect.Location = new System.Drawing.Point(30, 99);
            btnConnect.Name = "btnConnect";
            btnConnect.Size = new System.Drawing.Size(114, 29);
            btnConnect.TabIndex = 22;
            btnConnect.Text = "PROCEED";
            btnConnect.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            btnConnect.ThemeName = "VisualStudio2012Dark";
            btnConnect.Click += new System.EventHandler(btnConnect_Click);
            // 
            // UpdateOverwrireDialog
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(210, 143);
            Controls.Add(btnConnect);
            Controls.Add(chkbxOverWrite);
            Controls.Add(chkbxUpdate);
            Controls.Add(radLabel1);
            Controls.Add(lblUpdate);
            Name = "UpdateOverwrireDialog";
            RootElement.ApplyShapeToControl = true;
            Text = "UpdateOverwrireDialog";
            ThemeName = "VisualStudio2012Dark";

            ((System.ComponentModel.ISupportInitialize)(lblUpdate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(chkbxUpdate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(chkbxOverWrite)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(radLabel1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(btnConnect)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion
    }
}
