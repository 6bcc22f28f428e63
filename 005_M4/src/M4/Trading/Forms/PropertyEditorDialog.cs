/*
 * A settings dialog that edits one live TickerTemplate and the named templates kept by a
 * TickerTemplatesManager, through a property grid plus four confirmation controls. A snapshot of
 * the live template is taken when the dialog opens. Unless preview is on, the grid works on a
 * detached copy, and Apply copies the grid's object into the live template when OK is pressed.
 * With preview on, edits are applied to the live template as they are made. Saving stores a
 * template by name, and any close other than OK restores the snapshot.
 */
using M4.Trading.Base;
using M4.Trading.Base.Helpers;
using M4.Trading.Controls;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Telerik.WinControls;
using Telerik.WinControls.Primitives;
using Telerik.WinControls.UI;

namespace M4.Trading.Forms
{
    public partial class PropertyEditorDialog : RadForm
    {
        /// <summary>
        /// The live template the caller passed in; changes show up for the caller only through
        /// CopyTo into this object.
        /// </summary>
        readonly TickerTemplate _target;
        /// <summary>
        /// Snapshot taken before any edit; UndoChanges copies it back onto _target.
        /// </summary>
        readonly TickerTemplate _original;
        private TickerTemplatesManager _templatesManager;

        public PropertyEditorDialog(TickerTemplate target, TickerTemplatesManager manager)
        {
            InitializeComponent();
            this.Icon = IconHelper.ProgramIcon;
            this.Text = "Trade Panel Template Setup Dialog";
            this._templatesManager = manager;
            // The snapshot must be taken before Change or any preview can write into target.
            _original = target.Clone() as TickerTemplate;
            _target = target;

            RefreshTemplates();

            OrderPlacingConfirmationControl.ChangeBaseFolder(AlertManager.SoundsFolder);
            OrderCancellationConfirmationControl.ChangeBaseFolder(AlertManager.SoundsFolder);
            OrderRejectionConfirmationControl.ChangeBaseFolder(AlertManager.SoundsFolder);
            TradeConfirmationControl.ChangeBaseFolder(AlertManager.SoundsFolder);

            // The grid starts on a clone, so nothing touches target until Apply or preview runs.
            Change(target.Clone() as TickerTemplate);
            this.Size = new System.Drawing.Size(533, 828);
        }

        private void SetConfirmation(ConfirmationControl confirmationControl, ConfirmationInfo confirmationInfo)
        {
            // A missing setting is shown with the defaults of a new ConfirmationInfo.
            if (confirmationInfo == null)
                confirmationInfo = new ConfirmationInfo();
            confirmationControl.IsPopupEnabled = confirmationInfo.IsPopupEnabled;
            confirmationControl.IsSoundEnabled = confirmationInfo.IsSoundEnabled;
            confirmationControl.FileName = confirmationInfo.SoundFileName;
        }

        private void chkPreviewChanges_ToggleStateChanged(object sender, StateChangedEventArgs args)
        {
            UpdatePreview();
        }

        private void cmbTemplates_SelectedIndexChanged(object sender, Telerik.WinControls.UI.Data.PositionChangedEventArgs e)
        {
            // The grid gets the item's Value object as stored by RefreshTemplates, not a copy made
            // here.
            var format = cmbTemplates.SelectedItem?.Value as TickerTemplate;
            Change(format);
        }

        private void btnSaveTemplate_Click(object sender, EventArgs e)
        {
            var format = prpEditor.SelectedObject as TickerTemplate;

            string nameText = txtTemplateName.Text;
            if (!string.IsNullOrWhiteSpace(nameText) && format != null)
            {
                // Names are matched through the manager's Get, so this checks every stored
                // template, not just the one selected in the list.
                bool nameExists = _templatesManager.Get(nameText) != null;

                var selectedFormat = cmbTemplates.SelectedItem?.Value as TickerTemplate;

                // When the typed name equals the selected template's name, that template is
                // overwritten in place; any other name must be new.
                if (selectedFormat != null && selectedFormat.Name == nameText)
                {
                    format.CopyTo(selectedFormat);
                    UpdateConfirmations(selectedFormat);
                }
                else
                {
                    if (nameExists)
                    {
                        RadMessageBox.Show(this, $"Template with name {nameText} already exist.", "Error", MessageBoxButtons.OK, RadMessageIcon.Error);
                    }
                    else
                    {
                        // The new entry is a clone, so later grid edits do not change the stored
                        // template.
                        var newFormat = (TickerTemplate)format.Clone();
                        newFormat.Name = nameText;

                        UpdateConfirmations(newFormat);

                        _templatesManager.Add(nameText, newFormat);

                        RefreshTemplates();
                        // Selecting the new item raises SelectedIndexChanged, which loads it
                        // through Change.
                        cmbTemplates.SelectedItem = cmbTemplates.FindItemExact(nameText, false);
                    }
                }

            }
        }

        private void btnDeleteTemplate_Click(object sender, EventArgs e)
        {
            var selectedFormat = cmbTemplates.SelectedItem?.Value as TickerTemplate;
            if (selectedFormat != null)
            {
                // Removal is by name; the grid still holds the removed object until another
                // template is chosen.
                _templatesManager.Remove(selectedFormat.Name);
                RefreshTemplates();
            }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // With preview on, the grid already holds _target and its edits are in place, so Apply
            // is only needed when preview is off.
            if (chkPreviewChanges.ToggleState == Telerik.WinControls.Enumerations.ToggleState.Off && prpEditor.SelectedObject != null)
                Apply();
            var template = prpEditor.SelectedObject as TickerTemplate;
            if (template != null)
            {
                UpdateConfirmations(template);
                _templatesManager.Update(template.Name, template);
            }
            // A deleted template leaves the editor empty; the templates are still saved, and
            // ChangeLastTemplate ignores null.
            _templatesManager.Save();
            _templatesManager.ChangeLastTemplate(template);

            this.DialogResult = DialogResult.OK;
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            Close();
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            // Covers Cancel and the window's close button alike: any result other than OK reverts
            // the previewed edits on _target.
            if (DialogResult != DialogResult.OK)
            {
                UndoChanges();
            }

            base.OnClosing(e);
        }

        private ConfirmationInfo GetConfirmation(ConfirmationControl confirmationControl)
        {
            return new ConfirmationInfo(confirmationControl.IsPopupEnabled, confirmationControl.IsSoundEnabled, confirmationControl.FileName);
        }
        private void Apply()
        {
            var format = prpEditor.SelectedObject as TickerTemplate;
            if (format != null)
            {
                // CopyTo copies into the existing _target object, so callers holding that
                // reference see the new values.
                format.CopyTo(_target);
                UpdateConfirmations(_target);
            }

        }

        private void UndoChanges()
        {
            _original.CopyTo(_target);
        }

        private void Change(TickerTemplate format)
        {
            // The object is assigned even when null, which leaves the grid empty.
            prpEditor.SelectedObject = format;
            if (format != null)
            {
                txtTemplateName.Text = format.Name;

                if (chkPreviewChanges.ToggleState == Telerik.WinControls.Enumerations.ToggleState.On)
                {
                    UpdatePreview();
                }

                if (!string.IsNullOrWhiteSpace(format.Name))
                {
                    // Keeps the list selection in step with the template being edited, matched by
                    // its exact name.
                    cmbTemplates.SelectedItem = cmbTemplates.FindItemExact(format.Name, false);
                }

                // Expands each top-level grid item so all of its properties are visible.
                for (int i = 0; i < prpEditor.Items.Count; i++)
                {
                    prpEditor.Items[i].Expand();
                }

                SetConfirmation(OrderPlacingConfirmationControl, format.OrderPlacingConfirmation);
                SetConfirmation(OrderCancellationConfirmationControl, format.OrderCancellationConfirmation);
                SetConfirmation(OrderRejectionConfirmationControl, format.OrderRejectionConfirmation);
                SetConfirmation(TradeConfirmationControl, format.TradeConfirmation);
            }
        }

        private void UpdatePreview()
        {
            if (chkPreviewChanges.ToggleState == Telerik.WinControls.Enumerations.ToggleState.On && prpEditor.SelectedObject != null)
                Apply();

            // Preview on shows _target itself, so later edits change it live; preview off shows a
            // clone of _target, so further edits stay detached until OK. For example, if preview
            // is turned off after a change was previewed, the clone still holds that change.
            prpEditor.SelectedObject = chkPreviewChanges.ToggleState == Telerik.WinControls.Enumerations.ToggleState.On ? _target : _target.Clone();
        }

        private void UpdateConfirmations(TickerTemplate template)
        {
            // Each call builds a new ConfirmationInfo from the control's current state, so the
            // template does not share objects with the controls.
            template.OrderPlacingConfirmation = GetConfirmation(OrderPlacingConfirmationControl);
            template.OrderCancellationConfirmation = GetConfirmation(OrderCancellationConfirmationControl);
            template.OrderRejectionConfirmation = GetConfirmation(OrderRejectionConfirmationControl);
            template.TradeConfirmation = GetConfirmation(TradeConfirmationControl);
        }

        private void RefreshTemplates()
        {
            // The list items are rebuilt as new objects, so the earlier selection is found again
            // by name.
            var selectedFormat = cmbTemplates.SelectedItem?.Value as TickerTemplate;

            cmbTemplates.Items.Clear();
            cmbTemplates.Items.AddRange(_templatesManager.Templates.Select(x => new RadListDataItem(x.Name, x)));

            if (selectedFormat != null)
            {
                cmbTemplates.SelectedItem = cmbTemplates.FindItemExact(selectedFormat.Name, false);
            }
        }

        protected override void Dispose(bool disposing)
        {
            // components is the designer's container and may be null when the designer added
            // nothing to it.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
