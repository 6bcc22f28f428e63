/*
 * Part of the ctlWatch control that builds its docked side panels, paints grid cells from style
 * data, edits styles through a dialog, and reorders rows and groups by drag and drop.
 * AddPortfolioAWatchPanel and AddLoopsPanel either reuse a supplied dock window or create a
 * ToolWindow and dock it themselves. The formatting methods read styles from _styleHelper and each
 * record's RowStyle. Loop-system updates arrive through LoopSystemManager and repaint rows on the
 * UI thread. InitializeGroups sets up the Group column, the group descriptor and the drag-drop
 * handlers. The drop handlers then change _records and _groups under locks and read that Group
 * column.
 */
using CommonObjects;
using CustomUi.Components;
using M4.Forms;
using M4.M4Components.IxreTia;
using M4.M4Components.IxreTia.Basics;
using M4.M4Components.IxreTia.Basics.Helpers;
using M4.M4Components.Watch;
using M4.Watch;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Telerik.WinControls;
using Telerik.WinControls.Data;
using Telerik.WinControls.UI;
using Telerik.WinControls.UI.Docking;

namespace M4
{
	public partial class ctlWatch : M4Component
	{
		/// <summary>
		/// Hosts a new portfolio watch control in the supplied window, or in a new ToolWindow that
		/// is disposed on close. Only a newly created window is docked: below _watchWindow when one
		/// exists, otherwise to the right in _dataManagerRadDock.
		/// </summary>
		private void AddPortfolioAWatchPanel(CreateWatchParams createWatchParams, ctlPortfolioPanel portfolioPanel)
		{
			_ctlPortfolioWatchPanel = new M4.M4Components.Watch.ctlPortfolioWatch(createWatchParams, portfolioPanel);
            _ctlPortfolioWatchPanel.Dock = DockStyle.Fill;

			tlpPortfolioWatchPanelContainer = createWatchParams.PortfolioWatchWindow ?? new ToolWindow
			{
				AutoScaleMode = AutoScaleMode.None,
				CloseAction = DockWindowCloseAction.CloseAndDispose
			};

			tlpPortfolioWatchPanelContainer.Name = @"PortfolioWatchPanel";
			tlpPortfolioWatchPanelContainer.Text = @"Portfolio Watch";
			tlpPortfolioWatchPanelContainer.BackColor = Color.Gray;
			tlpPortfolioWatchPanelContainer.ToolCaptionButtons = Telerik.WinControls.UI.Docking.ToolStripCaptionButtons.AutoHide | Telerik.WinControls.UI.Docking.ToolStripCaptionButtons.SystemMenu; tlpPortfolioWatchPanelContainer.DocumentButtons = Telerik.WinControls.UI.Docking.DocumentStripButtons.SystemMenu;
			tlpPortfolioWatchPanelContainer.Controls.Add(_ctlPortfolioWatchPanel);

			if (createWatchParams.PortfolioWatchWindow == null)
			{
				if (_watchWindow != null)
				{
					tlpPortfolioWatchPanelContainer.DockTo(_watchWindow, DockPosition.Bottom);
					// Moves the first child of the dock manager's second control to index 1,
					// reordering the panes that DockTo just built; the indexer requires at least
					// two controls at both levels.
					tlpPortfolioWatchPanelContainer.DockManager.Controls[1].Controls.SetChildIndex(tlpPortfolioWatchPanelContainer.DockManager.Controls[1].Controls[0], 1);
				}

				else
				{
					_dataManagerRadDock.DockWindow(tlpPortfolioWatchPanelContainer, DockPosition.Right);
				}
			}

			// TabStrip is null-checked before the auto-hide side is set, so a supplied window
			// without a strip is left as is.
			if (tlpPortfolioWatchPanelContainer.TabStrip != null)
			{
				tlpPortfolioWatchPanelContainer.TabStrip.AutoHidePosition = AutoHidePosition.Left;
			}
		}

		/// <summary>
		/// Creates the setup panel and fills it from the shared ctlIxreTiaSetupPanel.IxreTia list.
		/// It places the panel in the supplied window, or in a new ToolWindow docked left of
		/// tlpSymbolsPanelContainer, which must already be docked. Last, it subscribes to
		/// loop-system updates so grid rows repaint.
		/// </summary>
		private void AddLoopsPanel(DockWindow loopsWindow)
		{
			_tlpLoopsPanelContainer = loopsWindow ?? new ToolWindow
			{
				AutoScaleMode = AutoScaleMode.None,
				CloseAction = DockWindowCloseAction.CloseAndDispose
			};

			_loopsSystemSetup = new ctlIxreTiaSetupPanel();
			LoadSystems(ctlIxreTiaSetupPanel.IxreTia);
			ctlIxreTiaSetupPanel.SystemsChanged += OnSystemsChanged;

            _ctlPanel.Dock = DockStyle.Fill;

            _tlpLoopsPanelContainer.Name = @"LoopSystem";
			_tlpLoopsPanelContainer.Text = @"Setup Panel";
			_tlpLoopsPanelContainer.BackColor = Color.Gray;
			_tlpLoopsPanelContainer.ToolCaptionButtons = Telerik.WinControls.UI.Docking.ToolStripCaptionButtons.AutoHide;
			_tlpLoopsPanelContainer.DocumentButtons = Telerik.WinControls.UI.Docking.DocumentStripButtons.None;
			_tlpLoopsPanelContainer.AutoScroll = false;
			_tlpLoopsPanelContainer.Controls.Add(_loopsSystemSetup);

			_loopsSystemSetup.Dock = DockStyle.Fill;

            if (loopsWindow == null)
            {
                _tlpLoopsPanelContainer.DockTo(tlpSymbolsPanelContainer, DockPosition.Left);
            }

			if (_tlpLoopsPanelContainer.TabStrip != null)
			{
				_tlpLoopsPanelContainer.TabStrip.AutoHidePosition = AutoHidePosition.Left;
			}

			// LoopSystemUpdated is a static event, so this control stays referenced by it until
			// the handler is removed.
			LoopSystemManager.LoopSystemUpdated += OnLoopSystemValuesUpdated;
		}

		/// <summary>
		/// Repaints the grid row whose record holds the updated loop system; updateType is not
		/// used. Calls from other threads are re-sent through Invoke. Any exception from Invoke
		/// goes to the main form's output, and the call stops.
		/// </summary>
		private void OnLoopSystemValuesUpdated(LoopSystemManager loopSystem, LoopSystemUpdateKind updateType)
		{
			if (InvokeRequired)
			{
				try
				{
					Invoke(new Action<LoopSystemManager, LoopSystemUpdateKind>(OnLoopSystemValuesUpdated), loopSystem, updateType);
				}
				catch (Exception e)
				{
					_frmMain.WriteOutput(e);
				}

				return;
			}

			// The index is taken under the _records lock but used after it is released, which is
			// why the repaint below checks it again against the grid.
			int? recordIndex = null;
			lock (_records)
			{
				var record = _records.FirstOrDefault(row => row.LoopSystemData.Equals(loopSystem));

				if (record != null)
				{
					recordIndex = _records.IndexOf(record);
				}
			}

			if (!recordIndex.HasValue)
			{
				return;
			}

			// The repaint goes through UpdateSkipper under a key made from the record index, so
			// the record at position 3 uses the key "3".
			UpdateSkipper($"{recordIndex.Value}", () =>
			{
				// Record positions and grid rows can differ in count; the bounds check and
				// ElementAtOrDefault with ?. make an out-of-range index do nothing.
				if (recordIndex.Value >= 0 && recordIndex.Value < dgvPrices.RowCount && dgvPrices.Rows.Count > 0)
				{
					dgvPrices.Rows.ElementAtOrDefault(recordIndex.Value)?.InvalidateRow();
				}
			});
		}

		#region Event Handlers

		public GridStyle GetGridStyle()
		{
			return _styleHelper.GetGridStyle(_records);
		}

		/// <summary>
		/// Applies the style to the helper and records, then calls UpdateView so visible cells are
		/// formatted again.
		/// </summary>
		public void SetGridStyle(GridStyle gridStyle)
		{
			_styleHelper.SetGridStyle(gridStyle, _records);
			dgvPrices.TableElement.UpdateView();
		}

		/// <summary>
		/// Looks up the style for this column and record, then picks the variant that matches the
		/// cell's current value. Each text property is written only when it differs from the
		/// element's value, and the font only when the style gives one. When a border style exists,
		/// all four sides are set from it and the overall width is fixed at 2.
		/// </summary>
		private void FormatDefaultColumn(DataGridRecord record, GridCellElement cellElement)
		{
			GridElementValueStyle rowElementValueStyle = _styleHelper.GetCellStyle(cellElement.ColumnInfo.Name, record).GetStyleByValue(cellElement.Value);

			var cellElementStyle = rowElementValueStyle.TextProperties;
			if (cellElementStyle != null)
			{
				if (!Equals(cellElement.Font, cellElementStyle.Font) && cellElementStyle.Font != null)
				{
					cellElement.Font = cellElementStyle.Font;
				}

				if (cellElement.ForeColor != cellElementStyle.FontColor)
				{
					cellElement.ForeColor = cellElementStyle.FontColor;
				}

				if (cellElement.BackColor != cellElementStyle.BackColor)
				{
					cellElement.BackColor = cellElementStyle.BackColor;
				}

				if (cellElement.GradientStyle != GradientStyles.Solid)
				{
					cellElement.GradientStyle = GradientStyles.Solid;
				}
			}

			var borderStyleSelection = rowElementValueStyle.BorderStyle;
			if (borderStyleSelection != null)
			{
				cellElement.DrawBorder = borderStyleSelection.DrawBorder;
				cellElement.BorderBoxStyle = BorderBoxStyle.FourBorders;
				cellElement.BorderBottomColor = borderStyleSelection.BotColor;
				cellElement.BorderTopColor = borderStyleSelection.TopColor;
				cellElement.BorderRightColor = borderStyleSelection.RightColor;
				cellElement.BorderLeftColor = borderStyleSelection.LeftColor;
				cellElement.BorderBottomWidth = borderStyleSelection.BotWidth;
				cellElement.BorderTopWidth = borderStyleSelection.TopWidth;
				cellElement.BorderRightWidth = borderStyleSelection.RightWidth;
				cellElement.BorderLeftWidth = borderStyleSelection.LeftWidth;
				cellElement.BorderWidth = 2;
			}

		}

		/// <summary>
		/// Draws a loop-system condition cell. All border colors are the default, sides are 3 wide
		/// with no top, and the left side is 5 for ConditionIndex 0. The fill comes from
		/// Values[StepIndex][LegIndex][ConditionIndex], for example step 2, leg 1, condition 0
		/// needs key 2 holding at least two legs. The condition index itself is not range-checked.
		/// A stopped system or a missing step or leg paints DarkBlue.
		/// </summary>
		private void FormatLoopSystemColumn(DataGridRecord record, GridCellElement cellElement, LoopSystemColumnInfo info)
		{
			cellElement.DrawBorder = true;
			cellElement.GradientStyle = GradientStyles.Solid;
			cellElement.BorderBoxStyle = BorderBoxStyle.FourBorders;
			cellElement.BorderColor = cellElement.BorderColor2 = cellElement.BorderColor3 = cellElement.BorderColor4 = cellElement.BorderBottomColor = cellElement.BorderTopColor = cellElement.BorderRightColor = cellElement.BorderLeftColor = cellElement.BorderInnerColor = cellElement.BorderInnerColor2 = cellElement.BorderInnerColor3 = cellElement.BorderInnerColor4 = WatchStyleHelper.DefaultBorderColor;
			var width = 3;
			cellElement.BorderWidth = cellElement.BorderLeftWidth = cellElement.BorderBottomWidth = cellElement.BorderRightWidth = width;
			cellElement.BorderTopWidth = 0;
			if (info.ConditionIndex == 0)
			{
				cellElement.BorderLeftWidth = 5;
			}

			if (record.LoopSystemData.IsRunning
				&& record.LoopSystemData.Values.ContainsKey(info.StepIndex)
				&& info.LegIndex < record.LoopSystemData.Values[info.StepIndex].Count)
			{
				var loopSystemResult = record.LoopSystemData.Values[info.StepIndex][info.LegIndex][info.ConditionIndex];
				// The result is shown in its running color only when this column's step is the one
				// currently running.
				var isRunning = info.StepIndex == record.LoopSystemData.RunnigStepIndex;
				var color = loopSystemResult.ToColor(isRunning);
				if (cellElement.BackColor != color)
				{
					cellElement.BackColor = color;
				}
			}
			else
			{
				cellElement.BackColor = Color.DarkBlue;
			}
		}

		/// <summary>
		/// A group with no stored style gets ResetStyleSettings, so an element reused from another
		/// group drops the colors it had.
		/// </summary>
		private void FormatGroupRow(string headerText, GridCellElement cellElement)
		{
			GridElementStyle rowElementStyle = _styleHelper.GetGroupStyle(headerText);
			if (rowElementStyle == null)
			{
				cellElement.ResetStyleSettings(false);
				return;
			}

			var cellElementStyle = rowElementStyle.TextProperties;
			if (cellElementStyle != null)
			{
				cellElement.DrawFill = true;
				cellElement.BackColor = cellElementStyle.BackColor;
				cellElement.ForeColor = cellElementStyle.FontColor;
				cellElement.Font = cellElementStyle.Font;
			}

			var borderStyleSelection = rowElementStyle.BorderStyle;
			if (borderStyleSelection != null)
			{
				cellElement.DrawBorder = borderStyleSelection.DrawBorder;
				cellElement.BorderBoxStyle = BorderBoxStyle.FourBorders;
				cellElement.GradientStyle = GradientStyles.Solid;
				cellElement.BorderBottomColor = borderStyleSelection.BotColor;
				cellElement.BorderTopColor = borderStyleSelection.TopColor;
				cellElement.BorderRightColor = borderStyleSelection.RightColor;
				cellElement.BorderLeftColor = borderStyleSelection.LeftColor;
				cellElement.BorderBottomWidth = borderStyleSelection.BotWidth;
				cellElement.BorderTopWidth = borderStyleSelection.TopWidth;
				cellElement.BorderRightWidth = borderStyleSelection.RightWidth;
				cellElement.BorderLeftWidth = borderStyleSelection.LeftWidth;
			}
		}

		/// <summary>
		/// Gives header cells the header font and default colors. BorderWidth is set to 2 first,
		/// then every side is set to border, 1 by default.
		/// </summary>
		private void FormatTableHeaders(GridCellElement cellElement, int border = 1)
		{
			var defaultBorderStyle = WatchStyleHelper.DefaultCellStyle.BorderStyle;
			cellElement.Font = HeaderFont;
			cellElement.ForeColor = WatchStyleHelper.DefaultHeaderForeColor;
			cellElement.DrawBorder = defaultBorderStyle.DrawBorder;
			cellElement.GradientStyle = GradientStyles.Solid;
			cellElement.BorderBoxStyle = BorderBoxStyle.FourBorders;
			cellElement.BorderDrawMode = BorderDrawModes.HorizontalOverVertical;
			cellElement.BorderTopColor = cellElement.BorderBottomColor = cellElement.BorderLeftColor = cellElement.BorderRightColor = WatchStyleHelper.DefaultBorderColor;
			cellElement.BorderWidth = 2; cellElement.BorderTopWidth = cellElement.BorderBottomWidth = cellElement.BorderLeftWidth = cellElement.BorderRightWidth = border;
		}



		/// <summary>
		/// Opens the text-properties dialog with only group options shown; a null result leaves
		/// everything unchanged. Apply-list clears every row style and column style and sets one
		/// list-wide style, but the group style is still stored afterwards. Only the edited group
		/// row is invalidated.
		/// </summary>
		private void EditGroupStyle(GridViewGroupRowInfo groupInfo)
		{
			var groupTextProperties = _styleHelper.GetGroupStyle(groupInfo.HeaderText);
			var dialog = new frmTextProperties(groupTextProperties);
			dialog.Text = @"Group Properties";
			dialog.ShowApplyGroups = true;
			dialog.ShowApplyColumn = false;
			dialog.ShowApplyRow = false;
			dialog.ShowValuesFormatting = false;
			dialog.ShowTemplates = false;

			var newGroupStyle = dialog.GetGridElementStyleDialog();
			if (newGroupStyle == null) return;

			if (dialog.IsSaveDefault)
			{
				// The true argument saves the style as the group default, while EditCellStyle
				// passes false.
				WatchStyleHelper.SaveDefaultStyle(newGroupStyle, true);
			}

			if (dialog.IsApplyList)
			{
				for (var i = 0; i < _records.Count; i++)
				{
					_records[i].RowStyle.ClearStyles();
				}

				_styleHelper.ClearColumnStyles();
				_styleHelper.SetStyle(newGroupStyle);
			}

			_styleHelper.SetGroupStyle(groupInfo.HeaderText, newGroupStyle, dialog.IsApplyGroups);
			groupInfo.InvalidateRow();
		}

		/// <summary>
		/// Edits one cell's style at one of three scopes: the whole list, its row and/or column, or
		/// the single cell. Rows without a record are ignored, and a cancelled dialog changes
		/// nothing.
		/// </summary>
		private void EditCellStyle(GridViewCellInfo info)
		{

			var record = GetRecord(info.RowInfo);
			if (record == null) return;

			var columnName = info.ColumnInfo.Name;
			var currentStyle = _styleHelper.GetCellStyle(columnName, record);
			var dialog = new frmTextProperties(currentStyle);
			dialog.Text = @"Cell Properties";
			dialog.LoadTemplates(_styleHelper.TemplatesManager);
			var newStyle = dialog.GetGridElementStyleDialog();
			if (newStyle == null) return;

			if (dialog.IsSaveDefault)
			{
				WatchStyleHelper.SaveDefaultStyle(newStyle, false);
			}

			// The list-wide scope wins over the other choices and returns at once, after a full
			// view refresh.
			if (dialog.IsApplyList)
			{
				for (var i = 0; i < _records.Count; i++)
				{
					_records[i].RowStyle.ClearStyles();
				}

				_styleHelper.ClearColumnStyles();
				_styleHelper.SetStyle(newStyle);
				dgvPrices.TableElement.UpdateView();
				return;
			}

			var applyToRow = dialog.IsApplyRow;
			var applyToColumn = dialog.IsApplyColumn;
			if (applyToRow || applyToColumn)
			{

				if (applyToRow)
				{
					record.RowStyle.Style = newStyle;
					info.RowInfo.InvalidateRow();
				}

				if (applyToColumn)
				{
					// Per-row overrides for this column are removed first, so the new column style
					// is not hidden by older cell styles.
					for (var i = 0; i < _records.Count; i++)
					{
						_records[i].RowStyle.RemoveCellStyle(columnName);
					}
					_styleHelper.UpdateColumnStyle(columnName, newStyle);
					dgvPrices.TableElement.UpdateView();
				}
			}

			else
			{
				// Neither row nor column chosen: only this record's cell style changes, and only
				// that cell is repainted.
				record.RowStyle.UpdateCellStyle(columnName, newStyle);
                dgvPrices.TableElement.InvalidateCell(info.RowInfo, info.ColumnInfo);
			}
		}

		private void Service_PreviewDragStart(object sender, PreviewDragStartEventArgs e)
		{
			e.CanStart = true;
		}

		/// <summary>
		/// A group header may only drop on a group header. A data row may only drop on a data row,
		/// and only when both rows have a non-empty symbol cell.
		/// </summary>
		private void Service_PreviewDragOver(object sender, RadDragOverEventArgs e)
		{
			if (e.DragInstance is GridGroupHeaderRowElement)
			{
				e.CanDrop = e.HitTarget is GridGroupHeaderRowElement;
			}
			else if (e.DragInstance is GridDataRowElement dragRow)
			{
				e.CanDrop = !string.IsNullOrEmpty(dragRow.RowInfo.Cells[_clmnSymbol.Index].Value?.ToString())
					&& e.HitTarget is GridDataRowElement dropRow
					&& !string.IsNullOrEmpty(dropRow.RowInfo.Cells[_clmnSymbol.Index].Value?.ToString());
			}
		}

		/// <summary>
		/// Group keys are object arrays whose first element is the group's formatted id and name.
		/// Row drops use record indexes, so a row with no record (-1) is ignored. The two group
		/// names are read from the Group column.
		/// </summary>
		private void Service_PreviewDragDrop(object sender, RadDropEventArgs e)
		{
			if (e.DragInstance is GridGroupHeaderRowElement dragGroupRow && dragGroupRow.RowInfo is GridViewGroupRowInfo dragGroupInfo)
			{
                if (e.HitTarget is GridGroupHeaderRowElement dropGroupRow && dropGroupRow.RowInfo is GridViewGroupRowInfo dropGroupInfo)
				{
					var targetGroupKey = ((object[])dropGroupInfo.Group.Key)[0].ToString();
					var sourceGroupKey = ((object[])dragGroupInfo.Group.Key)[0].ToString();
					MoveGroup(targetGroupKey, sourceGroupKey);
                }
			}

            else if (e.DragInstance is GridDataRowElement dragRow)
            {
                if (e.HitTarget is GridDataRowElement dropRow)
                {
                    var dragIndex = GetRecordIndex(dragRow.RowInfo);
                    var targetIndex = GetRecordIndex(dropRow.RowInfo);
                    if (dragIndex >= 0 && targetIndex >= 0)
                    {
                        var sourceGroupName = dragRow.RowInfo.Cells[_clmnGroup.Index].Value?.ToString();
                        var targetGroupName = dropRow.RowInfo.Cells[_clmnGroup.Index].Value?.ToString();

                        MoveRow(sourceGroupName, targetGroupName, dragIndex, targetIndex);

                    }
                }
            }

        }

        /// <summary>
        /// The record takes the target group before it moves, so it lands inside the target group
        /// even across groups. The two changes run under separate locks.
        /// </summary>
        private void MoveRow(string sourceGroupName, string targetGroupName, int dragRowIndex, int targetRowIndex)
		{
            if (sourceGroupName != targetGroupName)
			{
                lock (_records)
                {
                    _records[dragRowIndex].Group = targetGroupName;
                }
			}

            lock (_records)
            {
                _records.Move(dragRowIndex, targetRowIndex);
            }
        }

        /// <summary>
        /// Moves a group to the target's position in _groups and renames every record from the old
        /// key to the new one. If either key fails to parse, nothing changes. The stored default
        /// key follows the Default group, and ResetBindings refreshes the grid once all records are
        /// updated.
        /// </summary>
        private void MoveGroup(string targetKey, string sourceKey)
		{
			if (!WatchGroupInfo.TryParse(targetKey, out var targetGroupInfo) ||
				!WatchGroupInfo.TryParse(sourceKey, out var sourceInfo)) return;


			decimal newId;
			lock (_groups)
			{
				newId = _groups.Move(sourceInfo.Id, targetGroupInfo.Id);
			}

			var newIdName = WatchGroupInfo.Format(newId, sourceInfo.Name);

			if (sourceInfo.Name == "Default")
			{
				_defaultGroupIdName = newIdName;
			}

			lock (_records)
			{
				for (var i = 0; i < _records.Count; i++)
				{
					var record = _records[i];
					if (record.Group == sourceKey)
					{
						record.Group = newIdName;
					}
				}
			}

			_records.ResetBindings();
		}

		#endregion
		#region Initialize

		/// <summary>
		/// Runs once, guarded by _groupsInitialized. It adds the Group column and groups by it in
		/// descending order, with WatchGroupComparer deciding group order. It hooks the drag-drop
		/// service and replaces the data-row and group-row behaviors.
		/// </summary>
		private void InitializeGroups()
		{
			if (!_groupsInitialized)
			{
				_clmnGroup = new GridViewTextBoxColumn("Group");
				dgvPrices.MasterTemplate.Columns.Add(_clmnGroup);

				GroupDescriptor groupDescriptor = new GroupDescriptor();
				groupDescriptor.GroupNames.Add("Group", ListSortDirection.Descending);
				dgvPrices.GroupDescriptors.Add(groupDescriptor);

				var dragDropService = dgvPrices.GridViewElement.GetService<RadDragDropService>();
				dragDropService.PreviewDragDrop += Service_PreviewDragDrop;
				dragDropService.PreviewDragOver += Service_PreviewDragOver;
				dragDropService.PreviewDragStart += Service_PreviewDragStart;

				// GridBehavior is cast with as and used without a check, so it must be a
				// BaseGridBehavior. Each type's old behavior is removed before the new one is
				// registered.
				var gridBehavior = dgvPrices.GridBehavior as BaseGridBehavior;
				gridBehavior.UnregisterBehavior(typeof(GridViewDataRowInfo));
				gridBehavior.RegisterBehavior(typeof(GridViewDataRowInfo), new WatchRowSelectionGridBehavior());
				
				gridBehavior.UnregisterBehavior(typeof(GridViewGroupRowInfo));
				gridBehavior.RegisterBehavior(typeof(GridViewGroupRowInfo), new WatchGridGroupRowBehavior());
				
				dgvPrices.MasterTemplate.GroupComparer = new WatchGroupComparer();

				// When no Default group exists, one is created with id 1000000 and a blank record
				// is added under it. The grid builds groups from row values, so this makes the
				// group show. Otherwise the existing group's key is reused.
				if (!_groups.ContainsName("Default"))
				{
					WatchGroupInfo newGroup = new WatchGroupInfo(1000000m, "Default");
					_defaultGroupIdName = newGroup.ToString();

					_groups.Add(newGroup);

					DataGridRecord record = GetNewRecord(new WatchSymbolInfo(ManagerSymbol.Blank, null, _defaultGroupIdName));
					_records.Add(record);
				}

				else
				{
					_defaultGroupIdName = _groups["Default"].ToString();
				}

				_groupsInitialized = true;
			}
		}

		#endregion
	}


}
