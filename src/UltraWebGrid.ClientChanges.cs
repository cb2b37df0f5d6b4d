/*
 * Handles the grid's client callbacks and pushes row edits to a data source. A callback string is
 * split into a command name and delimited fields. The handler then rebuilds or locates the rows
 * involved and raises OnXmlHTTPRequest, so a handler can take over the request. If it does not,
 * the handler runs the grid's cell, row, add, delete or page events and writes through
 * UpdateDBRow, InsertDBRow or DeleteDBRow. ProcessChanges applies batched state changes in the
 * same way. ResolveRowLevel turns an underscore-separated row path into a row object, and several
 * commands depend on it.
 */
#region Using directives

using System;
using System.Collections;
using System.Xml;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.SessionState;
using System.ComponentModel.Design;
using System.Web.UI.Design;
using Infragistics.WebUI.Shared;
using Infragistics.WebUI.UltraWebGrid;

#endregion // Using directives

namespace Infragistics.WebUI.UltraWebGrid
{
	public partial class UltraWebGrid
	{
		private void RaiseCallbackEventHandler(string eventArgument)
		{
			this.Browser = BrowserLevel.Xml;
			this.DisplayLayout.LoadOnDemand = LoadOnDemand.Xml;
			this.IsXmlHttpRequest = true;
			// These settings are made before any branch binds, so every DataBind during the
			// callback renders for an XML response without view state.
			this.EnableViewState = false;
		
			#region (CommandName)Param1|Param2|Param3|Param4

			string[] arguments = eventArgument.Split('\u0001');

            UltraGridBand band = null;
            UltraGridColumn column = null;
			int rowIndex = -1;
			object[] dataKey = null;
			object param = null;

			// OnInitializeDataSource returning false means the grid still has to bind. The
			// branches call DataBind only when this flag is true.
			bool dataBindNeeded = this.OnInitializeDataSource() == false;
			
			// Set by the update and delete paths so that OnUpdateGrid fires once, after the
			// switch.
			bool bOnUpdateCalled = false;

			switch (arguments[0])
            {
				case "LODXml":
				case "NeedMoreRows":
				case "Sort":
					// LODXml and Sort share one payload: args[0] is the row path, args[1] the
					// where clause, args[2] the sort order, args[3] the column order and args[4] a
					// band sort spec.
					if (arguments[0] == "LODXml" || arguments[0] == "Sort")
					{
						if (arguments[0] == "LODXml")
							xmlRequestType = XmlHTTPRequestType.LoadChildRows;
						if (arguments[0] == "Sort")
							xmlRequestType = XmlHTTPRequestType.Sort;
						string[] args = arguments[1].Split('\u0002');
						if (args[0].Length > 0)
						{
							// For example, "3_0_2" gives rowToExpand {3,0,2} and rowIndex 2, which
							// is the last level.
							string[] rowLevels = args[0].Split('_');
							rowToExpand = new int[rowLevels.Length];
							for (int i = 0; i < rowToExpand.Length; i++)
							{
								rowToExpand[i] = int.Parse(rowLevels[i]);
								if (i == rowToExpand.Length - 1)
									rowIndex = rowToExpand[i];
							}
							if (args.Length > 4)
							{
								// The band spec reads "band|col:groupBy:indicator|...". For
								// example, "1|4:false:2" adds column 4 of band 1 to SortedColumns
								// with a descending indicator. Band is assigned only here, when a
								// row path is present and args has five or more parts.
								string[] bandargs = args[4].Split('|');
								band = this.Bands[int.Parse(bandargs[0])];
								for (int i = 1; i < bandargs.Length; i++)
								{
									string[] bandarg = bandargs[i].Split(':');
									UltraGridColumn bndCol = band.Columns[int.Parse(bandarg[0])];
									if (bandarg[1] == "true")
									{
										bndCol.IsGroupByColumn = true;
									}
									else
									{
										band.SortedColumns.Add(bndCol);
									}
									switch (bandarg[2])
									{
										case "1":
											bndCol.SortIndicator = SortIndicator.Ascending;
											break;
										case "2":
											bndCol.SortIndicator = SortIndicator.Descending;
											break;
										case "3":
											bndCol.SortIndicator = SortIndicator.Disabled;
											break;
										default:
											bndCol.SortIndicator = SortIndicator.None;
											break;
									}
								}
							}
						}
						if (args.Length > 1)
							this.sqlWhere = args[1];
						if (args.Length > 2)
							this.SortOrder = args[2];
						if (  args.Length > 3
							&&args[3] != null
							&& band != null )
						{
							band.columnsOrder = args[3];
						}
					}

					// NeedMoreRows always targets band 0. Here args[0] is rowToStart, args[1]
					// indexToStart, args[2] the column order and args[3] the sort order.
					if (arguments[0] == "NeedMoreRows")
					{
						xmlRequestType = XmlHTTPRequestType.LoadMoreRows;
						band = this.Bands[0];
						string[] args = arguments[1].Split('\u0002');
						if (args.Length > 3)
							this.SortOrder = args[3];
						rowToStart = int.Parse(args[0]);
						indexToStart = int.Parse(args[1]);
						rowIndex = rowToStart;
						if (args.Length > 2 && band != null)
							band.columnsOrder = args[2];
					}

					if (xmlRequestType == XmlHTTPRequestType.Sort)
					{
						if (this.Bands.Count == 0 || Columns.Count == 0)
						{
							this.BindingOption = BindingOption.ColumnsOnly;
							if (dataBindNeeded == true)
								this.DataBind();
							this.BindingOption = BindingOption.RowsOnly;
						}
						if (band == null)
							band = this.Bands[0];
						if (band.sortOrder != null && band.sortOrder.Length > 0)
						{
							// The last sorted entry names the column, with a trailing " DESC"
							// stripped. For example, "Name,Price DESC" gives "Price".
							string[] sortedCols = band.sortOrder.Split(',');
							string sortedCol = sortedCols[sortedCols.Length - 1];
							if (sortedCol.Length > 5 && sortedCol.Substring(sortedCol.Length - 5).ToUpper() == " DESC")
								sortedCol = sortedCol.Substring(0, sortedCol.Length - 5);
							column = band.Columns.FromKey( sortedCol );
						}
					}
					if (this.OnXmlHTTPRequest(xmlRequestType, band, column, rowIndex, dataKey, param))
					{
						this.Page.Controls.Clear();
						return; 
					}
					else
					{
						if (dataBindNeeded == true)
							this.DataBind();
					}
					this.BindingOption = BindingOption.Default;
					break;

				case "UpdateCell":
					xmlRequestType = XmlHTTPRequestType.UpdateCell;
					if (dataBindNeeded == true)
						this.DataBind();
					
					string[] recordData = arguments[1].Split('\u0002');
					band = this.Bands[int.Parse(recordData[0])];
					if (band != null)
						column = band.Columns[int.Parse(recordData[1])];
					rowIndex = int.Parse(recordData[2]);
					if (recordData[3].Length > 0)
					{
						dataKey = this.CreateDataKeyArray(band, recordData[3].Split('\u0007'));
					}
					if (recordData[4].Length > 0)
						param = recordData[4];
				
					UltraGridCell cell = null;
					if (cell == null)
					{
						// A row from AddNewInternal serves as the working row. When none is
						// returned, a detached row is placed in a new collection tied to the band
						// and marked Modified.
						UltraGridRow row = band.AddNewInternal();
						if (row == null) 
						{ 
							RowsCollection rows = new RowsCollection();
							rows.Band = band;
							row = new UltraGridRow();
							rows.Add(row, false, false);
							row.setParentCollection(rows);
							row.DataChanged = DataChanged.Modified;
						}

						if (recordData.Length > 7)
						{
							string[] fields = recordData[7].Split('\u0006');
							switch (fields[0])
							{
								case "CellValues":
									foreach (string item in fields[1].Split('\u0003'))
									{
										string[] values = item.Split('\u0005');
										
										UltraGridCell setCell = row.Cells.FromKey(values[0]);
                                        if (setCell == null)
                                        {
                                            int ix = int.Parse(values[1]);
                                            if (ix >= row.Cells.Count && ix >= band.Columns.Count)
                                                continue;
                                            while (ix >= row.Cells.Count)
                                            {
                                                row.Cells.Add(new UltraGridCell());
                                             }
                                              setCell = row.Cells[ix];
                                        }

                                        
                                        // Compares the cell's Value as a string, or its Text when
                                        // Value is null, so a cell is only set when the client
                                        // value differs.
                                        string val = setCell.Text;
                                        if (setCell.Value != null)
                                        {
                                            val = setCell.Value.ToString();
                                        }
										if (setCell != null && val != values[2])
											SetCellValue(setCell, values[2], USCulture);
									}
									break;
							}
						}

						cell = row.Cells[column.Index];
						SetCellValue(cell, recordData[6], USCulture);
						// The parsed key is attached so that UpdateDBRow, called later, can build
						// its key table.
						row.DataKey = dataKey;
						
					}
					if (cell != null)
						this.ClientResponse.Row = cell.Row;
					if (this.OnXmlHTTPRequest(xmlRequestType, band, column, rowIndex, dataKey, param))
					{
						this.Page.Controls.Clear();
						return; 
					}
					else
					{
						if (cell != null)
						{
							// The value from field [4] replaces the one set earlier. The previous
							// value is captured first so that OnUpdateCell receives it.
							object prevDataValue = cell.Value;
							SetCellValue(cell, recordData[4], USCulture);
							OnUpdateCell(cell, prevDataValue);
							
							UpdateDBRow(cell.Row);
							bOnUpdateCalled = true;
						}
					}
					break;

				case "UpdateRow":
					xmlRequestType = XmlHTTPRequestType.UpdateRow;
					string[] updateRowData = arguments[1].Split('\u0004');
					UltraGridRow currentRow = null;
					UltraGridRow oldRow = null;
					UltraGridRow parentRow = null;
					UltraGridRow newRow = null;
					string[] updateRowFields = updateRowData[0].Split('\u0002');
					if (dataBindNeeded == true)
					{
						// Binding uses the client's page index and rows range with rowToStart 0,
						// so row paths resolve against the page the client showed. rowToStart and
						// RowsRange are restored afterwards, but CurrentPageIndex keeps the
						// client's value.
						int savedRowToStart = this.rowToStart;
						this.rowToStart = 0;
						this.DisplayLayout.Pager.CurrentPageIndex = int.Parse(updateRowFields[5]);
						int savedRowsRange = this.DisplayLayout.RowsRange;
						this.DisplayLayout.RowsRange = int.Parse(updateRowFields[4]);
						this.DataBind();
						this.rowToStart = savedRowToStart;
						this.DisplayLayout.RowsRange = savedRowsRange;
					}
					int rowFlags = int.Parse(updateRowFields[0]);
					band = this.Bands[int.Parse(updateRowFields[1])];
					dataKey = CreateDataKeyArray(band, updateRowFields[3].Split('\u0007'));
					// Bit 0 of rowFlags marks a new row. When it is clear, the existing row is
					// resolved by path. If the path finds nothing, a detached Modified placeholder
					// carries the key instead.
					if ((rowFlags & 1) == 0)
					{
						parentRow = this.ResolveRowLevel(updateRowFields[2]);
						if (parentRow == null)
						{ 
							RowsCollection rows = new RowsCollection();
							rows.Band = band;
							parentRow = new UltraGridRow();
							rows.Add(parentRow, false, false);
							parentRow.setParentCollection(rows);
							parentRow.DataKey = updateRowFields[3];
							dataKey = CreateDataKeyArray(band, updateRowFields[3].Split('\u0007'));
						}
						parentRow.DataChanged = DataChanged.Modified;
					}
					
					// Segments are applied in order. After an AddNewRow segment, the new row
					// becomes parentRow, so later UpdateCell segments write into it.
					for (int j = 1; j < updateRowData.Length; j++)
					{
						string[] segment = updateRowData[j].Split('\u0006');
						// For AddNewRow, values[0] is the parent path and values[1] the data key.
						// For UpdateCell, values[0] is the column key and values[1] the new value.
						string[] values = segment[1].Split('\u0002');
						switch (segment[0])
						{
							case "CellValues":
								foreach (string item in segment[1].Split( '\u0003' ))
								{
									string[] cellFields = item.Split('\u0005');
										
									UltraGridCell setCell = parentRow.Cells.FromKey(cellFields[0]);
                                    if (setCell == null)
                                    {
                                        int ix = int.Parse(cellFields[1]);
                                        if (ix >= parentRow.Cells.Count && ix >= band.Columns.Count)
                                            continue;
                                        while (ix >= parentRow.Cells.Count)
                                        {
                                            parentRow.Cells.Add(new UltraGridCell());
                                        }
                                        setCell = parentRow.Cells[ix];
                                    }

                                    string val = setCell.Text;
                                    if (setCell.Value != null)
                                    {
                                        val = setCell.Value.ToString();
                                    }
									if (setCell != null && val != cellFields[2])
										SetCellValue(setCell, cellFields[2], USCulture);
								}
								break;

							case "AddNewRow":
								if (values[0].Length > 0)
									parentRow = this.ResolveRowLevel(values[0]);
								if (values[1].Length > 0)
								{
									dataKey = this.CreateDataKeyArray(band, values[1].Split('\u0007'));
								}
								
								// Band 0 rows come from band.AddNew. Child rows are appended to
								// the parent's Rows, or to a collection owned by a fresh
								// placeholder row when there is no parent.
								if (band.Index == 0)
									currentRow = band.AddNew();
								else
								{
									RowsCollection rows;
									if (parentRow != null)
										rows = parentRow.Rows;
									else
									{
										newRow = new UltraGridRow();
										rows = newRow.Rows;
										rows.setOwner(newRow);
										rows.Band = band;
									}
									currentRow = new UltraGridRow();
									rows.Add(currentRow, false, true);
									currentRow.setParentCollection(rows);
									param = dataKey;
								}
								currentRow.DataChanged = DataChanged.Added;
								parentRow = currentRow;
								break;

							case "UpdateCell":
								if (band != null)
									column = band.Columns.FromKey(values[0]);
								if (currentRow != null)
									parentRow = currentRow;
								else if (oldRow == null)
								{
									// The first UpdateCell on an existing row snapshots its cell
									// values into oldRow, indexed like parentRow.Cells. Later
									// edits reuse that snapshot, which is what the revert and
									// UpdateDBRow compare against.
									oldRow = new UltraGridRow();
									oldRow.setParentCollection(parentRow.ParentCollection);
									for (int k = 0; k < parentRow.Cells.Count; k++)
									{
										oldRow.Cells.Add();
										oldRow.Cells[k].Value = parentRow.Cells[k].Value;
									}
									param = oldRow;
								}
								SetCellValue(parentRow.Cells[column.Index], values[1], USCulture);
								// This flag selects cells for the OnUpdateCell calls and for the
								// revert loop below.
								parentRow.Cells[column.Index].DataChanged = true;
								break;
						}
					}
					this.ClientResponse.Row = parentRow;
					if (this.OnXmlHTTPRequest(XmlHTTPRequestType.UpdateRow, band, null, -1, dataKey, parentRow))
					{
						this.Page.Controls.Clear();
						return; 
					}
					else
					{
						if ((rowFlags & 1) != 0)
						{ 
							// For a new row, OnAddRow returning true stops processing. No cell
							// events run, no insert happens and bOnUpdateCalled stays false.
							if (this.OnAddRow(parentRow))
								break;
						}
						for (int k = 0; k < parentRow.Cells.Count; k++)
						{
							if (parentRow.Cells[k].DataChanged)
								OnUpdateCell(parentRow.Cells[k], (oldRow == null ? null : oldRow.Cells[k].Value));
						}
						// When OnUpdateRow returns true, each changed cell whose value differs
						// from the snapshot is restored, but only if a snapshot exists. Otherwise
						// the row is inserted or updated through the data source.
						if (OnUpdateRow(parentRow, param))
							for (int k = 0; k < parentRow.Cells.Count; k++)
							{
								if (parentRow.Cells[k].DataChanged && oldRow != null)
								{
                                    if ((parentRow.Cells[k].Value == null && oldRow.Cells[k].Value != null)
                                     || (parentRow.Cells[k].Value != null && oldRow.Cells[k].Value == null)
                                     || ((parentRow.Cells[k].Value != null && oldRow.Cells[k].Value != null) && (!parentRow.Cells[k].Value.Equals(oldRow.Cells[k].Value))) )
                                    {
									    parentRow.Cells[k].Value = oldRow.Cells[k].Value;
								    }
                                }
							}
						else
						{
							if ((rowFlags & 1) != 0)
								this.InsertDBRow(parentRow);
							else
								UpdateDBRow(parentRow, oldRow);
						}
						bOnUpdateCalled = true;
					}

					
					break;

				case "AddNewRow":
					xmlRequestType = XmlHTTPRequestType.AddNewRow;
					// Fields are [0] band index and [1] an optional row index. This branch only
					// raises the event; it neither binds nor inserts.
					string[] addRowData = arguments[1].Split('\u0002');
					band = this.Bands[int.Parse(addRowData[0])];
					if (addRowData[1].Length > 0)
						rowIndex = int.Parse(addRowData[1]);
					if (this.OnXmlHTTPRequest(xmlRequestType, band, column, rowIndex, dataKey, param))
					{
						this.Page.Controls.Clear();
						return; 
					}
					break;

				case "DeleteRow":
					xmlRequestType = XmlHTTPRequestType.DeleteRow;
					string[] deleteRowData = arguments[1].Split('\u0004');
					string[] deleteRowFields = deleteRowData[0].Split('\u0002');
					if (deleteRowFields[1].Length > 0)
						rowIndex = int.Parse(deleteRowFields[1]);
					string[] pagerFields;
					if (deleteRowData.Length >= 3)
						pagerFields = deleteRowData[2].Split('\u0003');
					else
						pagerFields = null;
					int pageIndex = -1;
					// A malformed page index leaves -1, so the pager is untouched. With page 3 and
					// page size 20, rowToStart becomes 40.
					if (pagerFields != null && pagerFields.Length == 2)
					{
						try
						{
							pageIndex = int.Parse(pagerFields[1]);
						}
						catch (System.FormatException)
						{
						}
					}
					if (pageIndex >= 0)
					{
						this.DisplayLayout.Pager.CurrentPageIndex = pageIndex;
						this.rowToStart = (pageIndex - 1) * this.DisplayLayout.Pager.PageSize;
					}
					if (deleteRowData.Length >= 4)
						this.SortOrder = deleteRowData[3];
					if (dataBindNeeded == true)
						this.DataBind();
					band = this.Bands[int.Parse(deleteRowFields[0])];
					if (deleteRowFields[2].Length > 0)
						dataKey = CreateDataKeyArray(band, deleteRowFields[2].Split('\u0007'));
					currentRow = ResolveRowLevel(deleteRowFields[3]);
					if (currentRow == null)
					{
						for (int i = 1; i < deleteRowData.Length; i++)
						{
							if (deleteRowData[i] == null || deleteRowData[i] == "")
								break;
							string[] values = deleteRowData[i].Split('\u0006');
							if (values.Length <= 1)
								break;

							currentRow = new UltraGridRow();

							RowsCollection rows = new RowsCollection();
							rows.Band = band;
							rows.Add(currentRow, false, false);
							currentRow.setParentCollection(rows);

							switch (values[0])
							{
								case "CellValues":
									foreach (string item in values[1].Split('\u0003'))
									{
										string[] decVal = RenderDHTMLGrid.UrlDecode(item.Replace("%2b", "%2b" + "-")).Split('\u0005');

										UltraGridCell setCell = currentRow.Cells.FromKey(decVal[0]);
										if (setCell == null)
										{
											int ix = int.Parse(decVal[1]);
											if (ix >= currentRow.Cells.Count && ix >= band.Columns.Count)
												continue;
                                            while (ix >= currentRow.Cells.Count)
                                            {
                                                currentRow.Cells.Add(new UltraGridCell());
                                            }
                                            setCell = currentRow.Cells[ix];
										}

										string val = setCell.Text;
										if (setCell.Value != null)
										{
											val = setCell.Value.ToString();
										}
										if (setCell != null && val != decVal[2])
											SetCellValue(setCell, decVal[2], USCulture);
									}
									break;
							}
						}
						if (currentRow != null)
							currentRow.DataKey = dataKey != null && dataKey.Length == 1 ? dataKey[0] : dataKey;
					}
					this.ClientResponse.Row = currentRow;
					param = currentRow;
					if (this.OnXmlHTTPRequest(xmlRequestType, band, column, rowIndex, dataKey, param))
					{
						// For deletes, a true return clears the grid's rows and the response row
						// rather than the page controls.
						Rows.Clear();
						this.ClientResponse.Row = null;
						return; 
					}
					else
					{
						if (currentRow != null)
						{
							// DeleteDBRow runs only when OnDeleteRow returns true.
							if (this.OnDeleteRow(currentRow, rowIndex))
								this.DeleteDBRow(currentRow);
							bOnUpdateCalled = true;
						}
					}
					
					break;

				case "Custom":
					xmlRequestType = XmlHTTPRequestType.Custom;
					// The raw argument goes to the handler, and the event's return value is not
					// used.
					param = arguments[1];
					this.OnXmlHTTPRequest(xmlRequestType, band, column, rowIndex, dataKey, param);
					break;

				case "Page":
					xmlRequestType = XmlHTTPRequestType.Page;
					param = arguments[1];
					// arguments[1] is the new page and arguments[2] the old page. The XML event
					// fires before CurrentPageIndex changes, and a true return from
					// OnPageIndexChanged also stops processing.
					int pgIndex = int.Parse((string) param);
					int oldPgIndex = int.Parse(arguments[2]);
					if (arguments.Length > 3)
						this.SortOrder = arguments[3];

					// Fire XmlHTTPRequest event
					if (this.OnXmlHTTPRequest(XmlHTTPRequestType.Page, null, null, -1, (string)null, pgIndex))
					{
						this.Page.Controls.Clear();
						return; 
					}

					// Set the CurrentPageIndex
					this.DisplayLayout.Pager.CurrentPageIndex = pgIndex;
					// Fire IndexChanged event
					if (this.OnPageIndexChanged(pgIndex, oldPgIndex))
					{
						this.Page.Controls.Clear();
						return; 
					}
					if (dataBindNeeded == true)
						this.DataBind();
					break;
			}
			#endregion (CommandName)Param1|Param2|Param3|Param4

			if (bOnUpdateCalled )
			{
				this.OnUpdateGrid( this );
			}

			// Reached on every path that does not return early.
			this.DataSourceID = string.Empty;
		}

		#region ProcessChanges

		/// <summary>
		/// Applies a batch of state changes through StateChangeProcessor. An empty batch returns
		/// before EnsureChildControls. ChangedRows and OldChangedRows are parallel lists. An Added
		/// row is inserted and then still goes through the update step. When OnUpdateRow or
		/// OnUpdateRowBatch returns true, changed cells are restored from the old row; otherwise
		/// UpdateDBRow runs.
		/// </summary>
		internal void ProcessChanges( StateChanges stateChanges, bool fireEvents )
		{ 
			if ( stateChanges.Count == 0 )
				return;

			StateChangeProcessor processor = new StateChangeProcessor( this, stateChanges, fireEvents );
			this.EnsureChildControls( );

			if ( fireEvents == false && this.DisplayLayout.EnableInternalRowsManagement && this.DisplayLayout.Pager.AllowPaging )
				processor.FirstRowOnNextPage = DisplayLayout.Rows[ DisplayLayout.Pager.CurrentPageIndex * DisplayLayout.Pager.PageSize ];

			processor.ProcessChanges( );

			if ( processor.ChangedRows != null && processor.ChangedRows.Count > 0 )
			{
				for ( int i = 0; i < processor.ChangedRows.Count; i++ )
				{
					UltraGridRow row = (UltraGridRow)processor.ChangedRows[i];
					if ( row.DataChanged == DataChanged.Added )
						InsertDBRow( row );
					
					UltraGridRow oldRow = (UltraGridRow)processor.OldChangedRows[i];
					if ( OnUpdateRow( row, oldRow ) || OnUpdateRowBatch( row, oldRow ) )
					{
						for (int j = 0; j < row.Cells.Count; j++)
							if (row.Cells[j].DataChanged)
								if ((row.Cells[j].Value == null && oldRow.Cells[j].Value != null)
											|| (row.Cells[j].Value != null && oldRow.Cells[j].Value == null)
											|| ((row.Cells[j].Value != null && oldRow.Cells[j].Value != null) && (!row.Cells[j].Value.Equals(oldRow.Cells[j].Value))))
									{
										row.Cells[j].Value = oldRow.Cells[j].Value;
									}
					}
					else
						UpdateDBRow( row, oldRow );
				}
			}
		}

		#endregion // ProcessChanges

		#region UpdateDBRow

		/// <summary>
		/// Passes no old row, so no old values reach the data source.
		/// </summary>
		public virtual bool UpdateDBRow( UltraGridRow row )
		{
			return UpdateDBRow( row, null );
		}

		/// <summary>
		/// With no parameters defined, every bound cell is written. With parameters, only columns
		/// that have a matching parameter and are not key fields are written, so key values travel
		/// only in the keys table.
		/// </summary>
		private void UpdateValuesForDataSource( ParameterCollection parameters, UltraGridCell cell, Hashtable keys, Hashtable values )
		{
            if (parameters == null || parameters.Count == 0)
			{
				values[ cell.Column.BaseColumnName ] = cell.Value;
				return;
			}
			
			if ( parameters[ cell.Column.BaseColumnName ] != null && keys[ cell.Column.BaseColumnName ] == null )
				values[ cell.Column.BaseColumnName ] = cell.Value;
		}

		/// <summary>
		/// Needs an updatable view and a row DataKey. The DataKey may be a scalar or an object[],
		/// and its length must match the comma-separated DataKeyField. For example,
		/// "OrderID,LineNo" with {10248,1} maps each name to its value. The method returns true
		/// once Update is called and false when a precondition fails. Exceptions from Update
		/// propagate.
		/// </summary>
		public virtual bool UpdateDBRow( UltraGridRow row, UltraGridRow oldRow )
		{
			DataSourceView source = this.GetDataSourceView( );
			if ( source != null && source.CanUpdate && row != null && row.DataKey != null )
			{
				
				int keysCount = 1;
				object[] keyValues = null;
				if ( row.DataKey is object[] )
				{
					keyValues = (object[])row.DataKey;
					keysCount = keyValues.Length;
				}
				else
					keyValues = new object[] { row.DataKey };

				string[] keys = row.Band.DataKeyField.Split( ',' );
				if ( keys.Length == keysCount )
				{
					ParameterCollection parameters = null;
					// Only these view types supply UpdateParameters. Any other view leaves
					// parameters null, so every bound cell is sent.
					if ( source is System.Web.UI.WebControls.ObjectDataSourceView ) 
						parameters = ( (System.Web.UI.WebControls.ObjectDataSourceView)source ).UpdateParameters;
					else if(source is System.Web.UI.WebControls.SqlDataSourceView) 
						parameters = ( (System.Web.UI.WebControls.SqlDataSourceView)source ).UpdateParameters;
					else if(source is System.Web.UI.WebControls.AccessDataSourceView) 
						parameters = ( (System.Web.UI.WebControls.AccessDataSourceView)source ).UpdateParameters;

					Hashtable keysTable = new Hashtable( keysCount );
					for ( int i = 0; i < keysCount; ++ i )
						keysTable[ keys[ i ] ] = keyValues[ i ];

					Hashtable values = new Hashtable( row.Cells.Count );
					for ( int i = 0; i < row.Cells.Count; i++ )
					{
						UltraGridCell cell = row.Cells[ i ];
						if ( cell.Column != null && cell.Column.IsBound && ! String.IsNullOrEmpty( cell.Column.BaseColumnName ) )
							UpdateValuesForDataSource( parameters, cell, keysTable, values );
					}

					Hashtable oldValues = new Hashtable( );
					if ( oldRow != null )
					{
						for ( int i = 0; i < oldRow.Cells.Count; i++ )
						{
							UltraGridCell cell = oldRow.Cells[ i ];
							if ( cell.Column != null && cell.Column.IsBound && ! String.IsNullOrEmpty( cell.Column.BaseColumnName ) )
								UpdateValuesForDataSource( parameters, cell, keysTable, oldValues );
						}
					}

					try
					{
						source.Update( keysTable, values, oldValues, new DataSourceViewOperationCallback( this.DataSourceViewOperationCallback ) );
					}
					catch ( Exception )
					{
						throw;
					} 
					return true;
				}
			}
			return false;
		}

		#endregion // UpdateDBRow

		#region InsertDBRow

		/// <summary>
		/// Needs no data key. Cells are included whether or not their column is bound, filtered
		/// only by InsertParameters when the view defines some.
		/// </summary>
		public virtual bool InsertDBRow( UltraGridRow row )
		{
			DataSourceView source = this.GetDataSourceView( );
			if ( source != null && source.CanInsert && row != null )
			{
				ParameterCollection parameters = null;
				if ( source is System.Web.UI.WebControls.ObjectDataSourceView ) 
					parameters = ( (System.Web.UI.WebControls.ObjectDataSourceView)source ).InsertParameters;
				else if(source is System.Web.UI.WebControls.SqlDataSourceView) 
					parameters = ( (System.Web.UI.WebControls.SqlDataSourceView)source ).InsertParameters;
				else if(source is System.Web.UI.WebControls.AccessDataSourceView) 
					parameters = ( (System.Web.UI.WebControls.AccessDataSourceView)source ).InsertParameters;

				Hashtable values = new Hashtable(row.Cells.Count);
				for ( int i = 0; i < row.Cells.Count; i++ )
				{
					UltraGridCell cell = row.Cells[ i ];
					if ( parameters == null || parameters.Count == 0 || parameters[ cell.Column.BaseColumnName ] != null )
						values[ cell.Column.BaseColumnName ] = cell.Value;
				}

				source.Insert( values, new DataSourceViewOperationCallback( this.DataSourceViewOperationCallback ) );

				return true;
			}
			return false;
		}

		#endregion // InsertDBRow

		#region DeleteDBRow

		/// <summary>
		/// Builds the key table in the same way as UpdateDBRow and passes an empty table for old
		/// values.
		/// </summary>
		public virtual bool DeleteDBRow( UltraGridRow row )
		{
			DataSourceView source = this.GetDataSourceView( );
			if ( source != null && source.CanDelete && row != null && row.DataKey != null )
			{
				int keysCount = 1;
				object[] keyValues = null;
				if ( row.DataKey is object[] )
				{
					keyValues = ( object[] )row.DataKey;
					keysCount = keyValues.Length;
				}
				else
					keyValues = new object[] { row.DataKey };

				string[] keys = row.Band.DataKeyField.Split( ',' );
				if ( keys.Length == keysCount )
				{
					Hashtable keysTable = new Hashtable( keysCount );
					for ( int i = 0; i < keysCount; ++ i )
						keysTable[ keys[ i ] ] = keyValues[ i ];

					source.Delete( keysTable, new Hashtable( row.Cells.Count ), new DataSourceViewOperationCallback( this.DataSourceViewOperationCallback ) );

					return true;
				}
			}
			return false;
		}

		#endregion // DeleteDBRow

		#region DataSourceViewOperationCallback

		/// <summary>
		/// Returning false tells the view the exception was not handled, so the view rethrows it.
		/// </summary>
		protected virtual bool DataSourceViewOperationCallback( int affectedRecords, Exception exception ) 
		{
			return false; // allow DataSourceView process exceptions
		}

		#endregion // DataSourceViewOperationCallback

		internal UltraGridRow ResolveRowLevel(string level)
		{
			return ResolveRowLevel( level, null );		
		}

		internal UltraGridRow ResolveRowLevel(string level, string dataKey)
		{        
			string[] levels = level.Split('_');
			string[] keys = null;
			if ( ! IsNullOrEmpty( dataKey ) )
			{ 
				keys = dataKey.Split( '\u0004' );
				if ( keys.Length != levels.Length )
					keys = null;
			}
			UltraGridRow ulgRow = null;

			if ( keys != null )
				ulgRow = this.Rows.FromDataKey( keys[ 0 ].Split( ',' ) );
				
			if ( ulgRow == null )
			{
				int index = int.Parse(levels[0]);

				if ( this.DisplayLayout.Pager.AllowPaging 
					&& this.DisplayLayout.EnableInternalRowsManagement 
					&& ! this.DisplayLayout.Pager.AllowCustomPaging
					&& this.DisplayLayout.Pager.CurrentPageIndex > 1 )
				{
					// here we think that the level is the level on the page, not actual.
					//
					index += ( DisplayLayout.Pager.CurrentPageIndex - 1 ) * DisplayLayout.Pager.PageSize;
				}
				
				ulgRow = this.DisplayLayout.Rows[index];
			}
			

			for (int i = 1; i < levels.Length && ulgRow != null; ++i)
			{ 
				if ( keys != null )
				{
					UltraGridRow tempRow = ulgRow.Rows.FromDataKey( keys[ i ].Split( ',' ) );
					if ( tempRow != null )
					{
						ulgRow = tempRow;
						continue;
					}
				}
				ulgRow = ulgRow.Rows[int.Parse(levels[i])];
			}

            if (ulgRow == null) return null;

			else return ulgRow;
		}

		internal UltraGridCell ResolveCellLevel( string level )
		{
			return ResolveCellLevel( level, null );
		}
	}
}
