/*
 * Edits sensor curves kept as files in the sensors library folder, and also paints and tracks
 * selection in the menu table of the same form. A sensor is loaded into `Sensor`
 * (`LoadSensorFromLibrary` → `ReadAndShowSensorFile` → `extractSensor`), and its points are copied
 * into `PointsTable` as text: X is the integer input and Y is the value shown in tenths. Every
 * point edit goes through `SortAndRemoveDuplicated` and then `storeGraphChanges`, which only
 * raises the unsaved flag. Table rows are written back into `Sensor` and to disk only when the
 * save button is left-clicked. `DrawSensor` renders the rows in their current order into a new
 * bitmap for the picture box.
 */
using libR5;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace base5
{
	public partial class FormBoard : eForm
	{
		/// <summary>
		/// The edited row's cells are rewritten in the same text form that
		/// GetStringsFromSensorPoint produces. Points are then re-sorted by X and duplicate X
		/// values dropped, after the grid has moved its current cell on (Return, a click): it
		/// moves by the rows as they stood before the sort.
		/// </summary>
		void pointsList_CellEndEdit ( object sender, DataGridViewCellEventArgs e )
		{
			SensorPoint s = GetSensorPointFromDGVrow(e.RowIndex);
			GetStringsFromSensorPoint(s, out string X, out string Y);
			PointsTable.Rows[e.RowIndex].Cells["X"].Value = X;
			PointsTable.Rows[e.RowIndex].Cells["Y"].Value = Y;
			BeginInvoke(new MethodInvoker(SortAndRemoveDuplicated));
			storeGraphChanges();
		}
		/// <summary>
		/// The pending-save state is kept only in the save button's image: index 1 means unsaved
		/// changes, and index 0 means saved.
		/// </summary>
		bool requestSensorSave
		{
			get
			{
				return button_sensorSave.ImageIndex == 1;
			}
			set
			{
				if ( value )
					button_sensorSave.ImageIndex = 1;
				else button_sensorSave.ImageIndex = 0;
			}
		}
		void LoadSensorFromLibrary (string name)
		{
			List<string> s = OP.getFileslist(Work.FolderSensorsLibrary, SENSOR.extention);
			// An empty or unknown name falls back to the first file in the library. If the library
			// is empty, a default sensor is created and flagged unsaved, because no file backs it
			// yet.
			if ( name == "" || s.Contains(name) == false )
			{
				if ( s.Count == 0 )
				{
					Sensor = new SENSOR();
					editBox_sensorName.Text = TEXT("sensor");
					extractSensor();
					requestSensorSave = true;
				}
				else
				{
					editBox_sensorName.Text = s[0];
					ReadAndShowSensorFile();
				}
			}
			else 
			{
				editBox_sensorName.Text = name;
				ReadAndShowSensorFile();
			}
		}

		void ReadAndShowSensorFile ()
		{
			Sensor = SENSOR.ReadFileCreateSensor(editBox_sensorName.Text);
			extractSensor();
		}

		void extractSensor ()
		{
			button_units.Image = Sensor.Icon;
			PointsTable.Columns["X"].HeaderText = Sensor.UnitText;
			// The rows are rebuilt from scratch, each appended at the current end, and then sorted
			// and de-duplicated in case the file holds points out of order or with repeated X.
			PointsTable.Rows.Clear();
			for ( int i = 0; i < Sensor.Points.Count; i++ )
			{
				PlacePointToTable(Sensor.Points[i], PointsTable.Rows.Count);
			}
			SortAndRemoveDuplicated();
		}

		private void DrawSensor ()
		{
			// The node ring is 12 px across, centred on the point (half = 6). The filled dot is 10
			// px, offset 5, so it sits inside the ring. The whole curve is inset by 12 px from
			// each picture box edge.
			float param = 12;
			float pw = param;
			float nodeWidth = param - 2;
			float half = param / 2;
			float nodeOffset = half - 1;

			Color linesColor = Color.White;
			using Pen graphLinesPen = new Pen(linesColor);
			using SolidBrush ovalBrush = new SolidBrush(linesColor);
			using SolidBrush selectedOvalBrush = new SolidBrush(PointsTable.RowsDefaultCellStyle.SelectionBackColor);
			using SolidBrush backBrush = new SolidBrush(pictureBox_sensor.BackColor);

			Bitmap B = new Bitmap(pictureBox_sensor.Width, pictureBox_sensor.Height);

			using Graphics grf = Graphics.FromImage(B);

			Rectangle sensorBounds = new Rectangle((int)pw, (int)pw, pictureBox_sensor.Width - 2 * (int)pw, pictureBox_sensor.Height - 2 * (int)pw);

			grf.SmoothingMode = SmoothingMode.AntiAlias;

			grf.FillRectangle(backBrush, pictureBox_sensor.Bounds);
			if ( PointsTable.Rows.Count > 0 )
			{
				if ( PointsTable.Rows.Count == 1 )
				{
					// A single point is drawn as one ring, with no axes scaling because no range
					// exists.
					grf.DrawEllipse(graphLinesPen, (sensorBounds.Width - param) / 2, (sensorBounds.Height - param) / 2, param, param);
				}
				else
				{
					SensorPoint fspoint = GetSensorPointFromDGVrow(0);
					int minVal = fspoint.Value;
					int maxVal = fspoint.Value;
					foreach ( DataGridViewRow r in PointsTable.Rows )
					{
						SensorPoint ptt = GetSensorPointFromDGVrow(r.Index);
						if ( ptt.Value < minVal ) minVal = ptt.Value;
						if ( ptt.Value > maxVal ) maxVal = ptt.Value;
					}
					SensorPoint lspoint = GetSensorPointFromDGVrow(PointsTable.Rows.Count - 1);


					// This gives pixels per input unit, from the first and last rows, which are
					// the smallest and largest X after sorting. For example, a 200 px wide area
					// with inputs 0..100 gives 2 px per unit.
					float h_ratio = sensorBounds.Width / (float)(lspoint.Input - fspoint.Input);
					// The Y axis is inverted below (maxVal - Value), so the largest value sits at
					// the top edge; a flat curve (all values equal) lies along it.
					float v_ratio = sensorBounds.Height / (float)Math.Max(1, maxVal - minVal);

					for ( int i = 0; i < PointsTable.Rows.Count; i++ )
					{
						SensorPoint p1 = GetSensorPointFromDGVrow(i);

						// For example, with fspoint.Input 0, h_ratio 2, maxVal 50, v_ratio 3 and a
						// point (30, 40), the point lands at X = 30·2+12 = 72 and Y = (50−40)·3+12
						// = 42.
						Point point = new Point(
							(int)((p1.Input - fspoint.Input) * h_ratio + pw),
							(int)((maxVal - p1.Value) * v_ratio + pw));

						grf.DrawEllipse(graphLinesPen, point.X - half, point.Y - half, param, param);
						// Each point except the last is joined by a line to the next row, so the
						// curve follows table order.
						if ( i < PointsTable.Rows.Count - 1 )
						{
							SensorPoint p2 = GetSensorPointFromDGVrow(i + 1);
							Point point_next = new Point((int)((p2.Input - fspoint.Input) * h_ratio + pw), (int)((maxVal - p2.Value) * v_ratio + pw));
							grf.DrawLine(graphLinesPen, point, point_next);
						}
						// Rows selected in the grid are highlighted on the curve with the grid's
						// selection colour.
						if ( PointsTable.Rows[i].Selected )
							grf.FillEllipse(selectedOvalBrush, point.X - nodeOffset, point.Y - nodeOffset, nodeWidth, nodeWidth);
						else
							grf.FillEllipse(ovalBrush, point.X - nodeOffset, point.Y - nodeOffset, nodeWidth, nodeWidth);
					}
				}
			}
			// The old image is disposed only after the new one is assigned, so the picture box
			// never holds a disposed bitmap.
			Image previous = pictureBox_sensor.Image;
			pictureBox_sensor.Image = B;
			previous?.Dispose();
		}

		void PlacePointToTable ( SensorPoint s, int place )
		{
			GetStringsFromSensorPoint(s, out string X, out string Y);
			PointsTable.Rows.Insert(place, new string[] { X, Y });
		}

		static void GetStringsFromSensorPoint ( SensorPoint s, out string X, out string Y )
		{
			X = s.Input.ToString();
			// Value is stored in tenths, so a stored 125 becomes the decimal 12.5 before it is
			// formatted.
			Y = Common.StringFromDecimal((decimal)s.Value / 10);
		}

		private void button_exell_MouseDown ( object sender, MouseEventArgs e )
		{
			if ( e.Button == MouseButtons.Left )
			{
				// Each entry of exell is added as a row at the end. The sort and de-duplication
				// below then put them in X order and drop any repeated X.
				for ( int i = 0; i < exell.Count; i++)
					PointsTable.Rows.Add(exell[i]);
				SortAndRemoveDuplicated();
				requestSensorSave = true;
				Sound.Ok();
			}
		}

		private void SortAndRemoveDuplicated ()
		{
			// Any exception from the sort is swallowed, so the duplicate pass below still runs on
			// whatever order the rows are in.
			try
			{
				PointsTable.Sort(PointsTable.Columns["X"], ListSortDirection.Ascending);
			}
			catch
			{
			}
			// Adjacent rows with the same X are collapsed: the later row is removed and i is
			// stepped back so that the same pair position is checked again. For example, X values
			// 5, 5, 5, 7 end as 5, 7.
			for ( int i = 1; i < PointsTable.Rows.Count; i++ )
			{
				int cur = Convert.ToInt32(PointsTable.Rows[i - 1].Cells["X"].Value);
				int next = Convert.ToInt32(PointsTable.Rows[i].Cells["X"].Value);
				if ( cur == next )
				{
					PointsTable.Rows.RemoveAt(i);
					i--;
				}
			}
		}

		private void button_units_Click ( object sender, EventArgs e )
		{
			Sensor.Type = SENSOR.CircleSensorType(Sensor.Type);
			PointsTable.Columns["X"].HeaderText = Sensor.UnitText;
			button_units.Image = Sensor.Icon;
			storeGraphChanges();
		}
		/// <summary>
		/// This only flags unsaved changes and plays a sound. The table's points reach Sensor when
		/// the save button is left-clicked.
		/// </summary>
		public void storeGraphChanges ()
		{
			SENSOR a = new SENSOR();
			GetSensorPointsFromDGV(a);
			requestSensorSave = true;
			Sound.Pik1();
		}

		void GetSensorPointsFromDGV ( SENSOR S )
		{
			// The target's point list is replaced, not merged, and gets one point per row in the
			// table's current order.
			S.Points.Clear();
			for ( int i = 0; i < PointsTable.Rows.Count; i++ )
			{
				S.Points.Add(GetSensorPointFromDGVrow(i));
			}
		}

		SensorPoint GetSensorPointFromDGVrow ( int row )
		{
			// The cells are read as text and parsed by the SensorPoint constructor, so an empty
			// cell would fail at Value.ToString().
			string inp = PointsTable.Rows[row].Cells["X"].Value.ToString();
			string val = PointsTable.Rows[row].Cells["Y"].Value.ToString();
			return new SensorPoint(inp, val);
		}

		private void editBox_sensorName_MouseDown ( object sender, MouseEventArgs e )
		{
			EditBox S = (EditBox)sender;
			// The name box opens menus only while it is read-only. Left-click lists the library
			// sensors, and right-click offers create, clone and delete.
			if ( S.ReadOnly )
			{
				if ( e.Button == MouseButtons.Left )
				{
					ShowSensorsListMenu();
				}
				else
					if ( e.Button == MouseButtons.Right )
				{
					ShowMenuSensorActions();
				}
			}
		}

		void ShowSensorsListMenu ()
		{
			ContextMenuStrip m = new ContextMenuStrip()
			{
				ShowCheckMargin = false
			};
			m.Items.AddRange(CreateSensorsItemsMenuListFromLibrary(false).ToArray());
			m.ItemClicked += selectSensorToEdit_ItemClicked;
			m.Show(editBox_sensorName, 0, editBox_sensorName.Height);
		}

		private void selectSensorToEdit_ItemClicked ( object sender, ToolStripItemClickedEventArgs e )
		{
			editBox_sensorName.Text = e.ClickedItem.Text;
			ReadAndShowSensorFile();
		}
		void ShowMenuSensorActions ()
		{
			ContextMenuStrip m = new ContextMenuStrip()
			{
				ShowImageMargin = false,
				ShowCheckMargin = false
			};
			ToolStripMenuItem TSmi_create = (ToolStripMenuItem)m.Items.Add(TEXT("create new sensor"));
			TSmi_create.Click += newSensor_Click;
			ToolStripMenuItem TSmi_clone = (ToolStripMenuItem)m.Items.Add(TEXT("clone the sensor"));
			TSmi_clone.Click += cloneSensor_Click;
			// Delete is offered only when a file with the current name exists in the library, so a
			// new or cloned sensor that was never saved cannot be deleted.
			List<string> stNames = OP.getFileslist(Work.FolderSensorsLibrary, SENSOR.extention);
			if ( stNames.Contains(editBox_sensorName.Text) )
			{
				ToolStripMenuItem TSmi_delete = (ToolStripMenuItem)m.Items.Add(TEXT("delete the sensor"));
				TSmi_delete.Click += deleteSensor_Click;
				TSmi_delete.ForeColor = Color.Red;
			}
			m.Show(editBox_sensorName, 0, editBox_sensorName.Height);
		}

		private void newSensor_Click ( object sender, EventArgs e )
		{
			List<string> stNames = OP.getFileslist(Work.FolderSensorsLibrary, SENSOR.extention);
			// OP.newNameSelectDigit is given the existing names, so the new sensor gets a name not
			// already in the library before it is flagged unsaved.
			editBox_sensorName.Text = OP.newNameSelectDigit(stNames, TEXT("sensor"));
			Sensor = new SENSOR();
			extractSensor();
			storeGraphChanges();
		}

		private void cloneSensor_Click ( object sender, EventArgs e )
		{
			List<string> stNames = OP.getFileslist(Work.FolderSensorsLibrary, SENSOR.extention);
			// Only the name changes: the points in the table stay as they are, and the clone
			// becomes a file only when it is saved.
			editBox_sensorName.Text = OP.newNameSelectDigit(stNames, editBox_sensorName.Text);
			storeGraphChanges();
		}
		private void deleteSensor_Click ( object sender, EventArgs e )
		{
			// The path is built as folder + name + extension, which is the same form the save
			// button writes.
			File.Delete(Work.FolderSensorsLibrary + editBox_sensorName.Text + SENSOR.extention);
			// After the delete, an empty name makes the loader fall back to the first remaining
			// sensor, or to a fresh default one.
			LoadSensorFromLibrary("");
			Sound.Ok();
		}
		

		private void button_sensorSave_MouseDown ( object sender, MouseEventArgs e )
		{
			if ( e.Button == MouseButtons.Left )
			{
				// The rows are sorted and de-duplicated before they are copied into Sensor, so the
				// saved file has strictly increasing X.
				SortAndRemoveDuplicated();
				GetSensorPointsFromDGV(Sensor);
				File.WriteAllText(Work.FolderSensorsLibrary + editBox_sensorName.Text + SENSOR.extention, Sensor.Text, Encoding.Default);
			}
			else if ( e.Button == MouseButtons.Right )
			{
				// Right-click reloads the named sensor from the library, which drops unsaved
				// edits. The flag is then cleared as for a save.
				LoadSensorFromLibrary(editBox_sensorName.Text);
			}
			requestSensorSave = false;
			Sound.Ok();
		}

		private void PointsTable_Sorted ( object sender, EventArgs e )
		{

		}

		private void PointsTable_SortCompare ( object sender, DataGridViewSortCompareEventArgs e )
		{
			// Both values start at 0, so a cell that fails to parse sorts as 0.
			int val1 = 0;
			int val2 = 0;
			if ( e.Column.Name == "X" )
			{
				// X cells are compared as integers and not as text, so "10" sorts after "9".
				int.TryParse((string)e.CellValue1, out val1);
				int.TryParse((string)e.CellValue2, out val2);
			}
			else if ( e.Column.Name == "Y" )
			{
				val1 = Syntax.IntValueFromDecimalString(((string)e.CellValue1));
				val2 = Syntax.IntValueFromDecimalString(((string)e.CellValue2));
			}
			// The sign of the difference gives the order, and e.Handled stops the grid's own text
			// comparison.
			e.SortResult = val1 - val2;
			e.Handled = true;
		}

		private void addPoints_MouseDown ( object sender, MouseEventArgs e )
		{
			List<int> selectedPlaces = new List<int>();
			// With an empty table, the first point is placed at (0, 0).
			if ( PointsTable.Rows.Count == 0 )
			{
				SensorPoint news = new SensorPoint(0, 0);
				PlacePointToTable(news, 0);
				selectedPlaces.Add(0);
			}
			else
				if ( PointsTable.Rows.Count == 1 )
			{
				SensorPoint cur = GetSensorPointFromDGVrow(0);
				// With one row, a second point is placed 1.5 times further out. For example, (10,
				// 40) gives (15, 60). When integer division leaves it unchanged, as with input 0
				// or 1, it is bumped by 1 so that it does not duplicate X.
				SensorPoint news = new SensorPoint(cur.Input + cur.Input / 2, cur.Value + cur.Value / 2);
				if ( cur.Input == news.Input ) news.Input = cur.Input + 1;
				if ( cur.Value == news.Value ) news.Value = cur.Value + 1;
				PlacePointToTable(news, 1);
				selectedPlaces.Add(1);
			}
			else
			{
				for ( int i = 0; i < PointsTable.Rows.Count; i++ )
					if ( PointsTable.Rows[i].Selected )
					{
						SensorPoint cur = null;
						SensorPoint next = null;
						SensorPoint news = null;
						if ( i < PointsTable.Rows.Count - 1 )
						{
							cur = GetSensorPointFromDGVrow(i);
							next = GetSensorPointFromDGVrow(i + 1);
							// A selected row that is not last gets a midpoint inserted after it.
							// For example, 10 and 20 give 15, but 10 and 11 give 10, which the
							// de-duplication then removes.
							news = new SensorPoint(cur.Input + (next.Input - cur.Input) / 2, cur.Value + (next.Value - cur.Value) / 2);
						}
						else
						{
							// The last selected row is extended past the end by half the previous
							// step. For example, 10 then 20 gives 25, with a bump of 1 when the
							// step is too small to move.
							cur = GetSensorPointFromDGVrow(i - 1);
							next = GetSensorPointFromDGVrow(i);
							news = new SensorPoint(next.Input + (next.Input - cur.Input) / 2, next.Value + (next.Value - cur.Value) / 2);
							if ( news.Input == next.Input ) news.Input = next.Input + 1;
							if ( news.Value == next.Value ) news.Value = next.Value + 1;
						}
						PlacePointToTable(news, i + 1);
						selectedPlaces.Add(i + 1);
					}
			}
			// Only the newly inserted points are left selected. Their indices are recorded before
			// the sort, which may move rows.
			PointsTable.ClearSelection();
			foreach ( int place in selectedPlaces )
				PointsTable.Rows[place].Selected = true;
			SortAndRemoveDuplicated();
			storeGraphChanges();
		}

		private void button_delPoints_Click ( object sender, EventArgs e )
		{
			// Selected rows are copied first, because removing a row changes the SelectedRows
			// collection during the loop.
			List<DataGridViewRow> rows = new List<DataGridViewRow>();
			for ( int i = 0; i < PointsTable.SelectedRows.Count; i++ )
				rows.Add(PointsTable.SelectedRows[i]);
			for ( int i = 0; i < rows.Count; i++ )
				PointsTable.Rows.Remove(rows[i]);
			storeGraphChanges();
		}

		private void timer_autoSave_Tick ( object sender, EventArgs e )
		{
			// The whole project text is written into the deleted-items archive folder under the
			// autosave prefix, replacing any earlier autosave of the same project name.
			File.WriteAllText(Work.FolderArchiveDeleted + PROJECT.autoSaveSign + Project.Name + PROJECT.fileExtention_project, Project.Text, Encoding.Default);
		}

		private void label_tabletPassword_Click ( object sender, EventArgs e )
		{

		}

		private void MenuTable_CellPainting ( object sender, DataGridViewCellPaintingEventArgs e )
		{
			DGV t = (DGV)sender;
			DataGridViewRow c = t.Rows[e.RowIndex];
			MENUitem item = (MENUitem)c.Tag;
			Graphics grf = e.Graphics;
			// The text area is inset 1 px from the cell's top-left corner and trimmed on the right
			// and bottom.
			Rectangle rect = new Rectangle(e.CellBounds.X + 1, e.CellBounds.Y + 1,
					e.CellBounds.Width - 4, e.CellBounds.Height - 4);
			int H = rect.Height;

			Font elmntFont = t.DefaultCellStyle.Font;
			Color backColor;

			backColor = t.RowTemplate.DefaultCellStyle.BackColor;
			if ( c.Selected )
				backColor = t.RowTemplate.DefaultCellStyle.SelectionBackColor;

			using Pen linePen = new Pen(t.GridColor);

			GetItemTextAndColor(item, out Color foreColor, out string itemText);
			// When the element has a brief or comment that differs from its name, it is appended
			// after a colon.
			string val = PROJECT.GetElementNameText_briefORcomment(itemText, false);
			if ( itemText != val )
				itemText = itemText + ":" + val;

			int indentPixels = 15;
			SizeF textSize = grf.MeasureString(itemText, elmntFont);
			// Each nesting level indents the text by 15 px more. For example, level 2 starts 5 +
			// 30 = 35 px in.
			float indent = 5 + indentPixels * item.level;

			PointF location = new PointF(rect.X + indent, rect.Y + (H - textSize.Height) / 2f);

			using SolidBrush backBrush = new SolidBrush(backColor);
			grf.FillRectangle(backBrush, e.CellBounds);
			e.Graphics.DrawLine(linePen, e.CellBounds.Left, e.CellBounds.Bottom - 1,
				e.CellBounds.Right - 1, e.CellBounds.Bottom - 1);
			if ( e.RowIndex < t.Rows.Count - 1 )
			{
				MENUitem nextitem = (MENUitem)t.Rows[e.RowIndex + 1].Tag;
				// A hidden next row with a deeper level means the item's children are collapsed,
				// which is marked by "...".
				if ( !t.Rows[e.RowIndex + 1].Visible )
				{
					if ( item.level < nextitem.level )
						itemText = itemText + "...";
				}
			}
			using SolidBrush foreBrush = new SolidBrush(foreColor);
			grf.DrawString(itemText, elmntFont, foreBrush, location.X, location.Y);
			// Row 0 is treated as the screen line and row 1 as the sound line. The alarm name is
			// drawn on the screen line, and neither line gets a stopwatch icon while the alarm is
			// enabled.
			bool screenLine = e.RowIndex == 0;
			bool soundLine = e.RowIndex == 1;

			if ( screenLine )
			{
				if ( CurrentScreenAdj.AlarmEnabled )
				{
					string aname = button_alarm.Text;
					Font font = elmntFont;

					SizeF textSizeAlarm = grf.MeasureString(aname, font);
					using SolidBrush alarmBrush = new SolidBrush(Farbs.screen_alarmFore);
					grf.DrawString(aname, font, alarmBrush, rect.Width - textSizeAlarm.Width - 5, rect.Top + (rect.Height - textSizeAlarm.Height) / 2f);
				}
			}

			if ( !CurrentScreenAdj.timeoutOFF )
			{

				if ( !screenLine && !(soundLine && CurrentScreenAdj.AlarmEnabled) )
				{
					int sww = 0;
					// Image 1 of the stopwatch list marks an item with its timeout enabled, and
					// image 0 marks one without.
					if ( item.TimeoutEnabled )
						sww = 1;
					Size imsize = imageList_stopwatch19.ImageSize;
					grf.DrawImage(imageList_stopwatch19.Images[sww], rect.Width - 2 * imsize.Width, rect.Y + (rect.Height - imsize.Height) / 2);
				}
			}
			// Handled stops the grid from painting the cell over this custom drawing.
			e.Handled = true;
		}

		private void MenuTable_SelectionChanged ( object sender, EventArgs e )
		{
			// This flag on the table lets code that changes the selection itself skip the button
			// update and the lamp recalculation.
			if ( menuTable.dontHandleSelectionChange ) return;
			DefineSelectionBounds(menuTable, out int srel, out int erel, out bool same);
			bool result = menuTable.SelectedRows.Count == 1;
			// Moving up and down is allowed only for a single selected row, and not past the first
			// or last row.
			button_screenItemUp.Enabled = result && srel > 0;
			button_screenItemDown.Enabled = result && erel < menuTable.Rows.Count - 1;
			DefineItemsIdentityForSelectedRows();
		}

		void DefineItemsIdentityForSelectedRows ()
		{
			// Every lamp is reset first, so with no selection the lamps keep their reset state.
			for ( int i = 0; i < Lamps.Count; i++ )
				Lamps[i].Reset();
			if ( menuTable.SelectedRows.Count > 0 )
			{
				MENUitem fitem = (MENUitem)menuTable.SelectedRows[0].Tag;
				// The first selected row is the reference. Its brief is kept only if every
				// selected row has the same one, otherwise the brief becomes empty.
				sameBrief4selectedRows = fitem.brief;

				foreach ( DataGridViewRow r in menuTable.SelectedRows )
				{
					MENUitem iterationItem = (MENUitem)r.Tag;
					if ( iterationItem.brief != fitem.brief )
						sameBrief4selectedRows = "";
				}
				for ( int i = 0; i < Lamps.Count; i++ )
				{
					LAMP lam = Lamps[i];
					lam.sameBehave0 = true;
					lam.sameBehave1 = true;
					// For each lamp index, the reference row's values are compared with every
					// selected row. A mismatch sets the matching field to false, "" or −1, which
					// marks mixed values. This requires each item's lamps list to have at least
					// Lamps.Count entries.
					lam.sameTrack = fitem.lamps[i].TrackElement;
					lam.sameSound1 = fitem.lamps[i].Sound;

					foreach ( DataGridViewRow r in menuTable.SelectedRows )
					{
						MENUitem iterationItem = (MENUitem)r.Tag;
						MenuLampUnit lm = iterationItem.lamps[i];

						if ( lm.B0.BYTE != fitem.lamps[i].B0.BYTE )
							lam.sameBehave0 = false;
						if ( lm.B1.ColorIndex != fitem.lamps[i].B1.ColorIndex || lm.B1.Blink != fitem.lamps[i].B1.Blink )
							lam.sameBehave1 = false;
						if ( lm.Sound != fitem.lamps[i].Sound )
							lam.sameSound1 = -1;
						if ( lm.TrackElement != fitem.lamps[i].TrackElement )
							lam.sameTrack = "";
					}
				}
			}
			// Item editing buttons are shown only while the menu table has at least one row.
			bool visi = menuTable.Rows.Count > 0;
			button_collapse.Visible = visi;
			button_screenItemUp.Visible = visi;
			button_screenItemDown.Visible = visi;
			button_deleteScreenItem.Visible = visi;
			button_encoder.Visible = visi;
			pictureBox_brightness.Visible = visi;
			button_itemElement.Visible = visi;
			button_screenItemLeft.Visible = visi;
			button_screenItemRight.Visible = visi;

			button_itemElement.Text = sameBrief4selectedRows;
			if ( CurrentScreenAdj.timeoutOFF )
				button_timeout.Text = "OFF";
			else
				button_timeout.Text = CurrentScreenAdj.Timeout.ToString() + " sec";
		}

		private void menuTable_CellMouseDown ( object sender, DataGridViewCellMouseEventArgs e )
		{

		}

		/// <summary> 
		/// Освободить все используемые ресурсы.
		/// </summary>
		/// <param name="disposing">истинно, если управляемый ресурс должен быть удален; иначе ложно.</param>
		protected override void Dispose ( bool disposing )
		{
			if ( disposing && (components != null) )
			{
				components.Dispose();
				// Under Mono a menu item does not dispose its drop-down: the text boxes hosted in drop-downs are
				// disposed with the form, as their finalizers would lay their menus out when GDI+ is already gone.
				toolStripTextBox_rename.Dispose();
				templateTextBox.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
