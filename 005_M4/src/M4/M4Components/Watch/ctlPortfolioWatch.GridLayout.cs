/*
 * Supplies the grid side of the portfolio watch control: painting helpers for loop-system cells,
 * group header rows and column headers, style dialogs for groups and cells, drag-and-drop of rows
 * and groups, group creation, record upkeep when columns change, and column sizing. Drag-and-drop
 * and group edits share the _records and _groups collections with other code and change them under
 * locks. Dropping a group gives it a new id, and every record naming the old id-name is rewritten
 * before the bindings are reset. InitializeGroups runs its setup once and must run before groups
 * can be dragged or compared.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;

using CsvHelper;
using CsvHelper.Configuration;

using CommonObjects;
using M4.Forms;

using CustomUi.Components;

using M4.M4Components.IxreTia;


using Telerik.WinControls;
using Telerik.WinControls.Data;
using Telerik.WinControls.Primitives;
using Telerik.WinControls.RadDragHelpers;
using Telerik.WinControls.UI;

using M4.Watch;
using M4.M4Components.IxreTia.Basics.Helpers;

namespace M4.M4Components.Watch
{
	public partial class ctlPortfolioWatch : M4Component
	{
		#region Custom formating
		/// <summary>
		/// Each call first restores the border to 3 on the left, right and bottom and 0 on top,
		/// then picks the fill. The fill comes from the step result only while the loop system runs
		/// and data exists for the cell's step and leg; otherwise the cell is dark blue.
		/// </summary>
		private void FormatLoopSystemColumn(DataGridRecord record, GridCellElement cellElement, LoopSystemColumnInfo info)
		{
			cellElement.DrawBorder = true;
			cellElement.GradientStyle = GradientStyles.Solid;
			cellElement.BorderBoxStyle = BorderBoxStyle.FourBorders;
			cellElement.BorderColor = cellElement.BorderColor2 = cellElement.BorderColor3 = cellElement.BorderColor4 =
			cellElement.BorderBottomColor = cellElement.BorderTopColor = cellElement.BorderRightColor = cellElement.BorderLeftColor =
			cellElement.BorderInnerColor = cellElement.BorderInnerColor2 = cellElement.BorderInnerColor3 = cellElement.BorderInnerColor4 = WatchStyleHelper.DefaultBorderColor;
			cellElement.BorderWidth = cellElement.BorderLeftWidth = cellElement.BorderBottomWidth = cellElement.BorderRightWidth = 3;
			cellElement.BorderTopWidth = 0;

			// The first condition column of each leg gets a wider 5 left border, so legs read as
			// separate blocks.
			if (info.ConditionIndex == 0) {
				cellElement.BorderLeftWidth = 5f;
			}
			
			if (record.LoopSystemData.IsRunning && record.LoopSystemData.Values.ContainsKey(info.StepIndex) && info.LegIndex < record.LoopSystemData.Values[info.StepIndex].Count) {
				var result = record.LoopSystemData.Values[info.StepIndex][info.LegIndex][info.ConditionIndex];
				// Only the step currently running passes true to ToColor, so the same result can
				// color differently on running and finished steps.
				bool isRunning = info.StepIndex == record.LoopSystemData.RunnigStepIndex;
				var color = result.ToColor(isRunning);
				// The color is assigned only when it changed, so repeated paint calls do not
				// re-set the element's property.
				if(cellElement.BackColor != color)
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
		/// Group rows take their look from the style stored under the header text; with no style
		/// the cell's own settings are reset. The text and border parts apply independently, so a
		/// null part leaves those cell values as they were.
		/// </summary>
		private void FormatGroupRow(string headerText, GridCellElement cellElement)
		{
			var gridElementStyle = _styleHelper.GetGroupStyle(headerText);
			if (gridElementStyle == null)
			{
				cellElement.ResetStyleSettings(false);
				return;
			}
			var textProp = gridElementStyle.TextProperties;
			if (textProp != null)
			{
				cellElement.DrawFill = true;
				cellElement.BackColor = textProp.BackColor;
				cellElement.ForeColor = textProp.FontColor;
				cellElement.Font = textProp.Font;
			}
			var borderStyle = gridElementStyle.BorderStyle;
			if (borderStyle != null)
			{
				cellElement.DrawBorder = borderStyle.DrawBorder;
				cellElement.BorderBoxStyle = BorderBoxStyle.FourBorders;
				cellElement.GradientStyle = GradientStyles.Solid;
				cellElement.BorderBottomColor = borderStyle.BotColor;
				cellElement.BorderTopColor = borderStyle.TopColor;
				cellElement.BorderRightColor = borderStyle.RightColor;
				cellElement.BorderLeftColor = borderStyle.LeftColor;
				
				cellElement.BorderBottomWidth = borderStyle.BotWidth;
				cellElement.BorderTopWidth = borderStyle.TopWidth;
				cellElement.BorderRightWidth = borderStyle.RightWidth;
				cellElement.BorderLeftWidth = borderStyle.LeftWidth;
			}
		}

		/// <summary>
		/// The border argument sets all four side widths, so the BorderWidth of 2 only remains
		/// where the element falls back to it.
		/// </summary>
		private void FormatTableHeaders(GridCellElement cellElement, int border)
		{
			var headerDefaultStyle = WatchStyleHelper.DefaultCellStyle.BorderStyle;

			cellElement.Font = HeaderFont;
			cellElement.ForeColor = WatchStyleHelper.DefaultHeaderForeColor;

			cellElement.DrawBorder = headerDefaultStyle.DrawBorder;
			cellElement.GradientStyle = GradientStyles.Solid;
			cellElement.BorderBoxStyle = BorderBoxStyle.FourBorders;
			cellElement.BorderDrawMode = BorderDrawModes.HorizontalOverVertical;
			cellElement.BorderRightColor = cellElement.BorderLeftColor = cellElement.BorderTopColor = cellElement.BorderBottomColor = WatchStyleHelper.DefaultBorderColor;
			cellElement.BorderWidth = 2;
			cellElement.BorderRightWidth = cellElement.BorderTopWidth = cellElement.BorderBottomWidth = cellElement.BorderLeftWidth = border;
		}
		#endregion

		#region Styles
		/// <summary>
		/// The dialog opens with the group's current style and offers only the group-level apply
		/// option. A null result means the dialog was cancelled and nothing changes.
		/// </summary>
		private void EditGroupStyle(GridViewGroupRowInfo groupInfo)
		{
			var frmProp = new frmTextProperties(_styleHelper.GetGroupStyle(groupInfo.HeaderText));
			frmProp.Text = "Group Properties";
			frmProp.ShowApplyGroups = true;
			frmProp.ShowApplyColumn = false;
			frmProp.ShowApplyRow = false;
			frmProp.ShowValuesFormatting = false;
			frmProp.ShowTemplates = false;
			var newStyle = frmProp.GetGridElementStyleDialog();
			if (newStyle == null)
			{
				return;
			}

			if (frmProp.IsSaveDefault)
			{
				WatchStyleHelper.SaveDefaultStyle(newStyle, true);
			}
			// Applying to the whole list clears every record's row style and all column styles
			// before the new list style is set.
			if (frmProp.IsApplyList)
			{
				for (int i = 0; i < _records.Count; i++)
				{
					_records[i].RowStyle.ClearStyles();
				}
				_styleHelper.ClearColumnStyles();
				_styleHelper.SetStyle(newStyle);
			}

			// The group style is set even after a list-wide apply, so the edited group keeps the
			// new style as its own.
			_styleHelper.SetGroupStyle(groupInfo.HeaderText, newStyle, frmProp.IsApplyGroups);
			groupInfo.InvalidateRow();
		}

		/// <summary>
		/// Styles are resolved per record, so rows without a record cannot be edited here.
		/// </summary>
		private void EditCellStyle(GridViewCellInfo info)
		{
			var record = GetRecord(info.RowInfo);
			if (record == null)
			{
				return;
			}

			string name = info.ColumnInfo.Name;

			var frmProp = new frmTextProperties(_styleHelper.GetCellStyle(name, record));
			frmProp.Text = "Cell Properties";
			frmProp.LoadTemplates(_styleHelper.TemplatesManager);

			var newStyle = frmProp.GetGridElementStyleDialog();
			if (newStyle == null)
			{
				return;
			}

			if (frmProp.IsSaveDefault)
			{
				WatchStyleHelper.SaveDefaultStyle(newStyle, false);
			}

			// Precedence: list-wide beats row and column. Row and column may both apply in one
			// edit, and only when neither is chosen does the style become a single cell override.
			if (frmProp.IsApplyList)
			{
				for (int i = 0; i < _records.Count; i++)
				{
					_records[i].RowStyle.ClearStyles();
				}
				_styleHelper.ClearColumnStyles();
				_styleHelper.SetStyle(newStyle);
				this.dgvPrices.TableElement.UpdateView();
			}
			else
			{
				bool applyToRow = frmProp.IsApplyRow;
				bool applyToColumn = frmProp.IsApplyColumn;
				if (applyToRow || applyToColumn)
				{
					if (applyToRow)
					{
						record.RowStyle.Style = newStyle;
						info.RowInfo.InvalidateRow();
					}
					if (applyToColumn)
					{
						// Per-cell overrides for this column are removed from every record first,
						// since they would otherwise still show over the new column style.
						for (int i = 0; i < _records.Count; i++)
						{
							_records[i].RowStyle.RemoveCellStyle(name);
						}
						_styleHelper.UpdateColumnStyle(name, newStyle);
						this.dgvPrices.TableElement.UpdateView();
					}
				}
				else
				{
					record.RowStyle.UpdateCellStyle(name, newStyle);					
					this.dgvPrices.TableElement.InvalidateCell(info.RowInfo, info.ColumnInfo);
				}
			}
		}
		#endregion

		#region Drag & Drop
		/// <summary>
		/// Every drag may start; which drops are allowed is decided in Service_PreviewDragOver.
		/// </summary>
		private void Service_PreviewDragStart(object sender, PreviewDragStartEventArgs e)
		{
			e.CanStart = true;
		}

		private void Service_PreviewDragOver(object sender, RadDragOverEventArgs e)
		{
			// A group header may only land on a group header. A data row may only land on a data
			// row, and only when both rows have a non-empty symbol cell.
			if (e.DragInstance is GridGroupHeaderRowElement)
			{
				e.CanDrop = e.HitTarget is GridGroupHeaderRowElement;
			}
			else if (e.DragInstance is GridDataRowElement dragRow)
			{
				e.CanDrop = !string.IsNullOrEmpty(dragRow.RowInfo.Cells[_clmnSymbol.Index].Value?.ToString()) &&
							e.HitTarget is GridDataRowElement row &&
							!string.IsNullOrEmpty(row.RowInfo.Cells[_clmnSymbol.Index].Value?.ToString());
			}
		}

		private void Service_PreviewDragDrop(object sender, RadDropEventArgs e)
		{
			// The group key is an object array whose first element, as a string, is the id-name
			// text that MoveGroup parses.
			if (e.DragInstance is GridGroupHeaderRowElement sourceGroupRow && sourceGroupRow.RowInfo is GridViewGroupRowInfo sourceInfo && 
				e.HitTarget is GridGroupHeaderRowElement targetGroupRow && targetGroupRow.RowInfo is GridViewGroupRowInfo targetInfo)
			{
				var targetKey = ((object[])targetInfo.Group.Key)[0].ToString();
				var sourceKey = ((object[])sourceInfo.Group.Key)[0].ToString();
				MoveGroup(targetKey, sourceKey);
			}
			else if (e.DragInstance is GridDataRowElement dragRow && e.HitTarget is GridDataRowElement targetRow)
			{
				// Both positions are indexes into _records; a row without a record gives a
				// negative index and the drop does nothing.
				var dragRowIndex = GetRecordIndex(dragRow.RowInfo);
				var targetRowIndex = GetRecordIndex(targetRow.RowInfo);
				if (dragRowIndex >=0 && targetRowIndex>=0)
				{
					string sourceGroupName = dragRow.RowInfo.Cells[_clmnGroup.Index].Value?.ToString();
					string targetGroupName = targetRow.RowInfo.Cells[_clmnGroup.Index].Value?.ToString();
					MoveRow(sourceGroupName, targetGroupName, dragRowIndex, targetRowIndex);
				}
			}
		}

		/// <summary>
		/// Dropping onto a row of another group first moves the record into the target's group,
		/// then places it at the target index.
		/// </summary>
		private void MoveRow(string sourceGroupName, string targetGroupName, int dragRowIndex, int targetRowIndex)
		{
			if(sourceGroupName!= targetGroupName)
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
		/// Both keys must parse as id-name pairs or the drop is ignored. _groups.Move returns the
		/// id the source group now carries, and records are matched on the full source key string,
		/// so only that group's records are renamed.
		/// </summary>
		private void MoveGroup(string targetKey, string sourceKey)
		{
			if (!WatchGroupInfo.TryParse(targetKey, out var targetInfo) ||
				!WatchGroupInfo.TryParse(sourceKey, out var sourceInfo))
			{
				return;
			}

			decimal newGroupId;
			lock (_groups)
			{
				newGroupId = _groups.Move(sourceInfo.Id, targetInfo.Id);
			}
			string newGroupIdName = WatchGroupInfo.Format(newGroupId, sourceInfo.Name);
			// The default group's id-name is kept in _defaultGroupIdName, so it must follow the
			// new id.
			if (sourceInfo.Name == "Default")
			{
				_defaultGroupIdName = newGroupIdName;
			}

			lock (_records)
			{
				for (int i = 0; i < _records.Count; i++)
				{
					var record = _records[i];
					if(record.Group == sourceKey)
					{
						record.Group = newGroupIdName;
					}
				}
			}

			// Bindings are reset once after all renames so the grid regroups in one pass.
			_records.ResetBindings();
		}
		#endregion

		#region Groups of instruments
		/// <summary>
		/// Guarded by _groupsInitialized so handlers and behaviors are not registered twice;
		/// BeginUpdate and EndUpdate batch the layout changes into one refresh.
		/// </summary>
		private void InitializeGroups()
		{
			if(!_groupsInitialized)
			{
				this.dgvPrices.TableElement.BeginUpdate();
				this.dgvPrices.MasterTemplate.AutoExpandGroups = true;
				this.dgvPrices.MasterTemplate.AutoSizeColumnsMode = GridViewAutoSizeColumnsMode.Fill;

				_clmnGroup = new GridViewTextBoxColumn("Group");
				this.dgvPrices.MasterTemplate.Columns.Add(_clmnGroup);

				GroupDescriptor descriptor = new GroupDescriptor();
				// Rows are grouped first by the Group column and then by Currency, so each group
				// shows currency subgroups.
				descriptor.GroupNames.Add("Group", ListSortDirection.Descending);

				this.dgvPrices.GroupDescriptors.Add(descriptor);
				this.dgvPrices.GroupDescriptors.Add(new GridGroupByExpression("Currency as Currency format \"{0}: {1}\" Group By Currency"));

				var dragDropSerivce = this.dgvPrices.GridViewElement.GetService<RadDragDropService>();
				dragDropSerivce.PreviewDragDrop += Service_PreviewDragDrop;
				dragDropSerivce.PreviewDragOver += Service_PreviewDragOver;
				dragDropSerivce.PreviewDragStart += Service_PreviewDragStart;

				BaseGridBehavior currentBehavior = this.dgvPrices.GridBehavior as BaseGridBehavior;
				currentBehavior.UnregisterBehavior(typeof(GridViewDataRowInfo));
				currentBehavior.RegisterBehavior(typeof(GridViewDataRowInfo), new WatchRowSelectionGridBehavior());

				currentBehavior.UnregisterBehavior(typeof(GridViewGroupRowInfo));
				currentBehavior.RegisterBehavior(typeof(GridViewGroupRowInfo), new WatchGridGroupRowBehavior());

				this.dgvPrices.MasterTemplate.GroupComparer = new WatchGroupComparer();

				// A Default group with id 1000000 and a blank record is created only when none was
				// loaded; otherwise its id-name is rebuilt from the existing group.
				if (!_groups.ContainsName("Default"))
				{
					var group = new WatchGroupInfo(1000000, "Default");
					_defaultGroupIdName = group.ToString();
					_groups.Add(group);
					var record = GetNewRecord(new WatchSymbolInfo(ManagerSymbol.Blank, null, _defaultGroupIdName));
					_records.Add(record);
				}
				else
				{
					_defaultGroupIdName = _groups["Default"].ToString();
				}
				// Bottom summary rows sum Cost, PL and Market Value with two decimals, shown after
				// a sigma.
				_summaryItems = new GridViewSummaryRowItem();
				GridViewSummaryItem summaryItem1 = new GridViewSummaryItem("Cost", "Σ: {0:N2} ", GridAggregateFunction.Sum);
				GridViewSummaryItem summaryItem2 = new GridViewSummaryItem("PL", "Σ: {0:N2} ", GridAggregateFunction.Sum);
				GridViewSummaryItem summaryItem3 = new GridViewSummaryItem("Market Value", "Σ: {0:N2} ", GridAggregateFunction.Sum);

				_summaryItems.Add(summaryItem1);
				_summaryItems.Add(summaryItem2);
				_summaryItems.Add(summaryItem3);

				//Add the SummaryItems at the desired position (Top or Bottom)
				this.dgvPrices.MasterTemplate.SummaryRowsBottom.Add(_summaryItems);

				this.dgvPrices.TableElement.EndUpdate();
				_groupsInitialized = true;
			}
		}

		/// <summary>
		/// Returns true when a group of that name already exists, in which case nothing is added. A
		/// name containing the split character must parse as an id-name pair, and its id then seeds
		/// the new id.
		/// </summary>
		private bool AddNewGroup(string name, decimal? newId = null)
		{
			decimal id;
			bool isExist;
			if (name.Contains(WatchGroupComparer.GroupIdSplitChar))
			{
				if (WatchGroupInfo.TryParse(name, out var groupInfo))
				{
					name = groupInfo.Name;
					newId = groupInfo.Id;
				}
				else
				{
					throw new ArgumentException("Name of group cant contain separator value", "name");
				}
			}
			lock (_groups)
			{
				// Without a given id the seed is the largest non-Default id, or 0 with at most one
				// group. For example, with Default, A at 1 and B at 2 the seed is 2.
				id = newId ?? (_groups.Count > 1 ? _groups.Where(x => x.Name != "Default").Max(i => i.Id) : 0m);

				isExist = _groups.ContainsName(name);
				if (!isExist)
				{
					// The do-while always adds at least one step, even to a parsed id, and keeps
					// stepping past ids already in use.
					do
					{
						id += _minimalGroupIdChange;
					}
					while (_groups.ContainsId(id));
					_groups.Add(new WatchGroupInfo(id, name));
				}
			}

			// The new group gets a blank record carrying its id-name, giving the grid a row to
			// group under that name.
			if (!isExist)
			{
				string idName = WatchGroupInfo.Format(id, name);
				var record = GetNewRecord(new WatchSymbolInfo(ManagerSymbol.Blank, null, idName));
				lock (_records)
				{
					_records.Add(record);
				}
			}
			return isExist;
		}
		#endregion

		#region Load & save

		public void LoadColumns(List<DataGridViewColumnContext> columns, Dictionary<string, DataColumnSelection> dataColumnSelections)
		{
			_columnsManager.LoadColumns(columns, dataColumnSelections);
		}

		/// <summary>
		/// Records are copied under the lock and then updated outside it, so the lock is not held
		/// while the loop runs. Adding a column gives records missing it a formatted 0.0 value;
		/// removing one drops the field and, when a selection exists under that name, its formula
		/// data.
		/// </summary>
		private void OnColumnAddedDeleted(string columnName, bool added)
		{
			if(_records == null)
			{
				return;
			}
			DataGridRecord[] recordsArray;
			lock (_records)
			{
				recordsArray = _records.ToArray();
			}

			// When no selection exists under the name, selection stays null and formula data is
			// left alone.
			_columnsManager.DataColumnSelections.TryGetValue(columnName, out var selection);

			for (int i = 0; i < recordsArray.Length; i++)
			{
				DataGridRecord record = recordsArray[i];
				if (added)
				{
					if (!record.ExtraFields.ContainsKey(columnName))
					{
						record.UpdateExtraField(columnName, record.FormatValue(0.0), true);
					}
					continue;
				}		
				
				record.ExtraFields.Remove(columnName);
				if(selection != null)
				{
					record.FormulasData.Remove(selection);
				}
			}
		}
		#endregion

		#region Columns
		/// <summary>
		/// Columns whose min and max widths are equal and non-zero count as fixed and are skipped,
		/// as is the group column. The others get a min width of the widest header or cell text
		/// plus 3; for example, a 40 px header and a 62 px cell give 65.
		/// </summary>
		private void UpdateColumnsMinWidth()
		{
			this.dgvPrices.AutoSizeColumnsMode = GridViewAutoSizeColumnsMode.None;
			GridElementStyle gridElementStyle = WatchStyleHelper.GetDefaultCellStyle();
			gridElementStyle.BorderStyle.LeftWidth = gridElementStyle.BorderStyle.RightWidth = 0f;
			int margin = 3;
			for (int num = 0; num < this.dgvPrices.ColumnCount; num++)
			{
				GridViewDataColumn gridViewDataColumn = this.dgvPrices.Columns[num];
				if (gridViewDataColumn.MaxWidth != gridViewDataColumn.MinWidth || gridViewDataColumn.MinWidth == 0)
				{
					if(gridViewDataColumn == _clmnGroup)
					{
						continue;
					}
					float textWidth = MeasureTextWidth(gridViewDataColumn.HeaderText, gridElementStyle);

					if (_records != null && _records.Count > 0)
					{
						for (int i = 0; i < _records.Count; i++)
						{
							string cellValue = dgvPrices.Rows[i].Cells[num].Value?.ToString();
							if (!string.IsNullOrEmpty(cellValue))
							{
								// Each cell is measured in its record's own cell style, so a
								// larger font there widens the column.
								GridElementStyle cellStyle = _styleHelper.GetCellStyle(gridViewDataColumn.Name, _records[i]);

								float newWidth = MeasureTextWidth(cellValue, cellStyle);

								if (newWidth > textWidth)
								{
									textWidth = newWidth;
								}
							}
						}
					}

					gridViewDataColumn.MinWidth = (int)Math.Ceiling(textWidth) + margin;
				}
			}

			BestFitColumns();
		}

		/// <summary>
		/// Only visible non-group columns count. When their widths add up to more than their min
		/// widths, each shrinks to its min width; for example, widths 100 and 80 with mins 60 and
		/// 50 become 60 and 50. Otherwise the widths are left as they are.
		/// </summary>
		private void BestFitColumns()
		{
			var visibleColumns = new List<GridViewDataColumn>();
			foreach (var column in dgvPrices.Columns)
			{
				if (column.IsVisible && column != _clmnGroup)
				{
					visibleColumns.Add(column);
				}
			}

			int sumMinWitdh = 0;
			foreach (var column in dgvPrices.Columns)
			{
				if (column.IsVisible && column != _clmnGroup)
				{
					sumMinWitdh+= column.MinWidth;
				}
			}

			int sumSetWidth = 0;
			foreach (var column in visibleColumns)
			{
				sumSetWidth += column.Width;
			}

			if (sumSetWidth > sumMinWitdh)
			{
				foreach (var column in visibleColumns)
				{
					column.Width = column.MinWidth;
				}
			}
		}

		/// <summary>
		/// Only the style's font is used; borders and padding do not enter the width.
		/// </summary>
		private static float MeasureTextWidth(string text, GridElementStyle style)
		{
			Size size = System.Windows.Forms.TextRenderer.MeasureText(text, style.TextProperties.Font);
			return size.Width;
		}

		/// <summary>
		/// Columns come from the selected feed's extra fields, and nothing happens when there are
		/// none. A field that already has a text box column reuses it; otherwise a hidden column
		/// named after the field is added. Every column is then listed in
		/// _dataFeedAdditionalFields, and the ones the columns manager lacks are added to it.
		/// </summary>
		private void AddAdditionalDataFeedFieldsColumns()
		{
			var fields = _dataManager.GetFeedAdditionalFields(SelectedFeedKey);
			if (fields == null || fields.Count == 0)
			{
				return;
			}

			foreach (var field in fields)
			{
				// The pattern splits an acronym from a following word, a lower-case letter or
				// digit from a following capital, and a letter from a following non-letter, so
				// "Volume52Week" becomes "Volume 52 Week".
				var regex = new System.Text.RegularExpressions.Regex(@"
                    (?<=[A-Z])(?=[A-Z][a-z]) |
                    (?<=[^A-Z])(?=[A-Z]) |
                    (?<=[A-Za-z])(?=[^A-Za-z])", System.Text.RegularExpressions.RegexOptions.IgnorePatternWhitespace);

				if (field == null)
				{
					continue;
				}
				string formattedStr = regex.Replace(field, " ");

				// The existing column is reused only when it is a text box column; otherwise a new
				// one is created.
				if (!(dgvPrices.Columns[field] is GridViewTextBoxColumn column))
				{
					column = new GridViewTextBoxColumn()
					{
						Name = field,
						HeaderText = formattedStr,
						MinWidth = 50,
						AllowResize = true,
						TextAlignment = ContentAlignment.MiddleRight,
						Tag = field,
						IsVisible = false
					};
					dgvPrices.Columns.Add(column);
				}
				_dataFeedAdditionalFields.Add(column);
			}

			_columnsManager.Columns.AddRange(_dataFeedAdditionalFields.Except(_columnsManager.Columns));
		}
		#endregion
	}
}
