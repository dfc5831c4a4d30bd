/*
 * Drives the board form's port grid and the parameter buttons of the element bound to the selected
 * port. It also builds the scenario's IF/ELSE marker menu, scans and observes devices, imports
 * projects dropped as files and manages console designs (tablets). Selecting a port cell puts its
 * bound element's name in adjustedPortElementName and sets the one button for that element's kind.
 * Each button then edits adjustedPortElement.portParameter and records the change with
 * StoreCurrentEvent. Drag state in dragPortsBegin and dragPortsOver decides how port cells are
 * painted. The scan timer visits devices in turn through deviceMarker, reading profiles normally
 * and RAM values while observing.
 */
namespace base5
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.IO;
    using System.Linq;
    using System.Text;
    using System.Windows.Forms;
    using libR5;
    using System.ComponentModel.Design;
    using System.Windows.Forms.Design;
    using System.Management;
    using System.Resources;
    using System.Media;
    using System.Runtime.CompilerServices;
    using USBconsole;

    public partial class FormBoard : eForm
    {
        /// <summary>
        /// Unlike elementFromRow, there is no ContainsKey check here, so the name
        /// ElementOfPort_name returns must already exist in PROJECT.Elements.
        /// </summary>
        ELEMENT ElementOfPort(string portmark)
        {
            return PROJECT.Elements[ElementOfPort_name(portmark)];
        }

        /// <summary>
        /// Every drag over the port grid gets the copy effect with no format check; whether a cell
        /// can take the dragged element is shown only through PortsWindow_CellPainting.
        /// </summary>
        private void portsWindow_DragEnter(object sender, DragEventArgs e)
        {
            e.Effect = DragDropEffects.Copy;
        }

        /// <summary>
        /// DragEventArgs carries screen coordinates, so they are converted to grid client
        /// coordinates before hit testing. A header or empty area gives "", and an empty cell (null
        /// value) also becomes "" through the ?? operator. PortsWindow_CellPainting compares each
        /// port mark with dragPortsOver to paint the cell under the pointer yellow.
        /// </summary>
        private void portsWindow_DragOver(object sender, DragEventArgs e)
        {
            Point p = portsWindow.PointToClient(new Point(e.X, e.Y));
            DataGridView.HitTestInfo ht = portsWindow.HitTest(p.X, p.Y);
            if (ht.ColumnIndex != -1 && ht.RowIndex != -1)
            {
                DataGridViewCell cell = portsWindow[ht.ColumnIndex, ht.RowIndex];
                dragPortsOver = (string)cell.Value ?? "";
            }
            else dragPortsOver = "";
        }

        /// <summary>
        /// Turning default cursors off keeps whatever cursor is currently set during the drag
        /// instead of the system drag cursors.
        /// </summary>
        private void portsWindow_GiveFeedback(object sender, GiveFeedbackEventArgs e)
        {
            e.UseDefaultCursors = false;
        }

        /// <summary>
        /// Jumps from a port to its bound element in windowElements.
        /// dontHandleElementSelectionChange stays raised while rows are reselected so that handling
        /// which reads the flag can ignore these programmatic changes. An empty cell (null value)
        /// or a free port (element "") leaves the element grid untouched.
        /// </summary>
        private void portsWindow_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            dontHandleElementSelectionChange = true;
            string portmark = (string)portsWindow.CurrentCell.Value;
            if (portmark != null && currentProfile.PortTemplates[portmark].element != "")
            {
                string elname = currentProfile.PortTemplates[portmark].element;
                // Selected is assigned on every row, so all rows whose Tag differs from the
                // element name are deselected at the same time.
                foreach (DataGridViewRow row in windowElements.Rows)
                    row.Selected = elname == (string)row.Tag;
                OP.CenterSelectedPositionInDGV(windowElements);
            }
            dontHandleElementSelectionChange = false;
        }

        /// <summary>
        /// Has four outcomes. With nothing selected, the adjusted element name is cleared. An empty
        /// cell is deselected. A port with an element sets the adjusted name and initialises only
        /// the button for that element's kind. A free port clears the name and the element grid
        /// selection. Every path ends in SetPortControlsVisibility, so the visible buttons always
        /// follow the latest state.
        /// </summary>
        private void portsWindow_SelectionChanged(object sender, EventArgs e)
        {
            if (portsWindow.SelectedCells.Count == 0)
            {
                adjustedPortElementName = "";
                SetPortControlsVisibility();
                return;
            }
            // An empty cell has no port mark to look up, so the selection is dropped rather than
            // kept on it.
            if(portsWindow.SelectedCells[0].Value == null)
            {
                portsWindow.ClearSelection();
                SetPortControlsVisibility();
                return;
            }
            string portmark = (string)portsWindow.SelectedCells[0].Value;
            string name_elem = currentProfile.PortTemplates[portmark].element;
            if (name_elem != "")
            {
                ELEMENT elem = PROJECT.Elements[name_elem];
                adjustedPortElementName = name_elem;
                // Kinds with no case here still get the adjusted name set; only the button texts
                // or images are left as they were.
                switch (elem.Type)
                {
                    case KIND.IN_analog:
                        PaintSensorButton(elem.sensorName);
                        break;
                    case KIND.OUT_digit:
                        {
                            SetActiveLevelButtonText();
                        }
                        break;
                    case KIND.OUT_PWM:
                        // P64 holds an index into pwmFrequences, the same index
                        // RotateButtonTextByList stores, so the text matches the stored value; P64
                        // = 2 shows pwmFrequences[2].
                        button_PWMfreq.Text = pwmFrequences[(int)adjustedPortElement.portParameter.P64];
                        break;
                    case KIND.IN_photoI:
                        SetACbuttonText();
                        break;
                    case KIND.Counter:
                        // OptionBit0 is used directly as the image index (0 or 1), matching the
                        // XOR toggle in button_counterEdge_Click.
                        button_counterEdge.ImageIndex = adjustedPortElement.portParameter.OptionBit0;
                        break;
                    case KIND.FreqMeter:
                        ShowFreqMeterPeriod();
                        break;
                    case KIND.Thermometer:
                        button_DallasResolution.Text = dallasResolutions[(int)adjustedPortElement.portParameter.P64];
                        break;
                }
            }
            else
            {
                adjustedPortElementName = "";
                windowElements.ClearSelection();
            }

            SetPortControlsVisibility();
        }

        private void button_DallasResolution_Click(object sender, EventArgs e)
        {
            RotateButtonTextByList((Button)sender, dallasResolutions);
        }

        /// <summary>
        /// Moves the button to the entry after its current text and wraps at the end. With 4
        /// entries and text at index 3, ind becomes 4, which is above 3, so it wraps to 0. Text not
        /// found gives IndexOf -1 and so index 0. The new index is stored in P64 and recorded as a
        /// port parameter event. The PWM frequency and Dallas resolution buttons share this, each
        /// keeping its own list's index in P64.
        /// </summary>
        void RotateButtonTextByList(Button B, List<string> L)
        {
            int ind = L.IndexOf(B.Text) + 1;
            if (ind > L.Count - 1) ind = 0;
            B.Text = L[ind];
            adjustedPortElement.portParameter.P64 = (UInt64)ind;
            StoreCurrentEvent(MessageType.portparameter, adjustedPortElementName);
            Sound.Pik1();
        }

        private void button_period_Click(object sender, EventArgs e)
        {
            // The bit is toggled first, so the text refreshed next shows the new setting before
            // the event is recorded.
            adjustedPortElement.portParameter.ToggleOptionBit0();
            ShowFreqMeterPeriod();
            StoreCurrentEvent(MessageType.portparameter, adjustedPortElementName);
        }

        /// <summary>
        /// Maps the option bit to one of two frqmeterPeriods entries; used both when a port is
        /// selected and after each toggle.
        /// </summary>
        void ShowFreqMeterPeriod()
        {
            // A cleared bit shows entry 0, as the icon menu stores the index.
            if (!adjustedPortElement.portParameter.OptionBitSet)
                button_period.Text = frqmeterPeriods[0];
            else
                button_period.Text = frqmeterPeriods[1];
        }

        private void button_counterEdge_Click(object sender, EventArgs e)
        {
            // XOR flips the image index between 0 and 1. The option bit is then derived from the
            // new image (1 sets it, 0 clears it) rather than toggled on its own.
            button_counterEdge.ImageIndex = button_counterEdge.ImageIndex ^ 1;
            adjustedPortElement.portParameter.OptionBitSet = button_counterEdge.ImageIndex == 1;
            StoreCurrentEvent(MessageType.portparameter, adjustedPortElementName);
        }

        private void button_AC_Click(object sender, EventArgs e)
        {
            // Same toggle, refresh, record sequence as the period and active level buttons, so the
            // text always shows the stored bit.
            adjustedPortElement.portParameter.ToggleOptionBit0();
            SetACbuttonText();
            StoreCurrentEvent(MessageType.portparameter, adjustedPortElementName);
        }

        /// <summary>
        /// A set option bit shows opticACmodes[1], a cleared one opticACmodes[0].
        /// </summary>
        void SetACbuttonText()
        {
            if (adjustedPortElement.portParameter.OptionBitSet)
                button_AC.Text = opticACmodes[1];
            else
                button_AC.Text = opticACmodes[0];
        }

        private void button_PWMfreq_Click(object sender, EventArgs e)
        {
            // Shares the rotate-and-store logic with the Dallas resolution button; the chosen
            // pwmFrequences index ends up in P64.
            RotateButtonTextByList((Button)sender, pwmFrequences);
        }

        private void button_activeLevel_Click(object sender, EventArgs e)
        {
            // Toggles the relay active level bit, then refreshes the text from the stored bit and
            // records the change.
            adjustedPortElement.portParameter.ToggleOptionBit0();
            SetActiveLevelButtonText();
            StoreCurrentEvent(MessageType.portparameter, adjustedPortElementName);
        }

        /// <summary>
        /// A cleared option bit shows relayActiveLevels[0] and a set one relayActiveLevels[1].
        /// </summary>
        private void SetActiveLevelButtonText()
        {
            if (!adjustedPortElement.portParameter.OptionBitSet)
                button_activeLevel.Text = relayActiveLevels[0];
            else
                button_activeLevel.Text = relayActiveLevels[1];
        }

        /// <summary>
        /// Builds a menu label from Averages. A key that is absent yields "0 sec", and a key mapped
        /// to 5 yields "5 sec".
        /// </summary>
        string AverageItemText(int a)
        {
            string lab = "0";
            if (Averages.ContainsKey(a))
                lab = Averages[a].ToString();
            return lab + " sec";
        }

        void SelectAverage(object sender, ToolStripItemClickedEventArgs e)
        {
            // The clicked item's Tag must hold a boxed int. This change is recorded as
            // ADJUST_PARAMETER, unlike the port buttons, which record portparameter.
            adjustedPortElement.portParameter.Average = (int)e.ClickedItem.Tag;
            StoreCurrentEvent(MessageType.ADJUST_PARAMETER, adjustedPortElementName);
        }

        /// <summary>
        /// A left press opens a fresh menu of library sensors under the button. A right press
        /// switches to sensor design mode and loads the currently assigned sensor. Each menu is
        /// created per press, and its Closed handler disposes it through BeginInvoke, so disposal
        /// runs after the close event has finished rather than inside it.
        /// </summary>
        private void button_sensor_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                ContextMenuStrip CM = new ContextMenuStrip();
                CM.Items.AddRange(CreateSensorsItemsMenuListFromLibrary(true).ToArray());
                CM.ItemClicked += selectSensorFromLibrary_ItemClicked;
                CM.Closed += (s, a) => BeginInvoke((Action)CM.Dispose);
                CM.Show(button_sensor, 0, button_sensor.Height);
            }
            else if (e.Button == MouseButtons.Right)
            {
                Dmode = Design.sensor;
                LoadSensorFromLibrary(adjustedPortElement.sensorName);
            }
        }

        /// <summary>
        /// Builds one item per sensor file. The first ';' part of the file's square-bracket text
        /// must be one of SENSOR.unitsText; files with unknown units are skipped. The units index
        /// also picks the icon from imageList_sensIcon, so that image list follows unitsText order.
        /// A missing library folder gives an empty list. With highlight true, the sensor of the
        /// adjusted element is shown red.
        /// </summary>
        private List<ToolStripItem> CreateSensorsItemsMenuListFromLibrary(bool highlight)
        {
            List<ToolStripItem> L = new List<ToolStripItem>();
            if (!Directory.Exists(Work.FolderSensorsLibrary))
                return L;
            List<string> sensorsFileList = OP.getFileslist(Work.FolderSensorsLibrary, SENSOR.extention);
            for (int i = 0; i < sensorsFileList.Count; i++)
            {
                string fna = sensorsFileList[i];
                // The file is read from folder + name + extension, and the same name becomes the
                // menu text later passed to SENSOR.ReadFileCreateSensor.
                string txt_descriptor = File.ReadAllText(Work.FolderSensorsLibrary + fna + SENSOR.extention, Encoding.Default);
                string units_string = Syntax.GetValueFromSquareBrackets(txt_descriptor);
                string[] parts = units_string.Split(new char[] { ';' });
                if (parts.Length == 0) continue;
                units_string = parts[0];
                int i_unit = SENSOR.unitsText.IndexOf(units_string);
                if (i_unit == -1) continue;
                Image im = imageList_sensIcon.Images[i_unit];
                ToolStripMenuItem sensorItem = new ToolStripMenuItem(fna, im);
                sensorItem.BackColor = Farbs.sensorItemBack;
                if (highlight && fna == adjustedPortElement.sensorName)
                    sensorItem.ForeColor = Color.Red;
                L.Add(sensorItem);
            }
            return L;
        }

        private void selectSensorFromLibrary_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            // The menu text is the sensor file name, so it is stored directly as the element's
            // sensor name.
            string sensorName = e.ClickedItem.Text;
            adjustedPortElement.sensorName = sensorName;
            PaintSensorButton(sensorName);
            StoreCurrentEvent(MessageType.portparameter, adjustedPortElementName);
        }

        /// <summary>
        /// Reads the sensor file again each time to get its icon; used both when an analog input
        /// port is selected and after a sensor is chosen.
        /// </summary>
        void PaintSensorButton(string name)
        {
            button_sensor.Text = name;
            SENSOR sensor = SENSOR.ReadFileCreateSensor(name);
            button_sensor.Image = sensor.Icon;
        }

        /// <summary>
        /// Element grid rows carry the element name in Tag. A name not in PROJECT.Elements yields
        /// null, which callers must handle.
        /// </summary>
        ELEMENT elementFromRow(DataGridViewRow R)
        {
            if (PROJECT.Elements.ContainsKey((string)R.Tag))
                return PROJECT.Elements[(string)R.Tag];
            else
                return null;
        }

        private void windowElements_MouseDown(object sender, MouseEventArgs e)
        {
            DataGridView.HitTestInfo ht = windowElements.HitTest(e.X, e.Y);
            // Both hit-test indices are -1 only on the grid's top-left header corner or empty
            // area; a right press there resets all element filters.
            if (e.Button == MouseButtons.Right && ht.RowIndex == -1 && ht.ColumnIndex == -1)
            {
                ResetAllFiltersElements();
            }
        }

        /// <summary>
        /// Setting the value repaints windowElements so every row is redrawn with the chosen name
        /// presentation.
        /// </summary>
        bool namePresentationDual
        {
            get { return _namePresentationDual;}
            set
            {
                _namePresentationDual = value;
                windowElements.Refresh();
            }
        }
        /// <summary>
        /// Only a contiguous selection gets the menu, anchored under the 'pass' cell of the first
        /// selected row (minSelectedF). IF and clear are always offered; ELSEIF, ELSE and end IF
        /// appear only with exactly one row selected. In that single-row case IF's back colour is
        /// overwritten with menuBackcolor; otherwise it keeps the column's selection colour.
        /// </summary>
        private void ShowPassSelectionMenu()
        {
            if (!selectionIsSequential) return;
            Rectangle rect = dgv_scenario.GetCellDisplayRectangle(dgv_scenario.Columns["pass"].Index, minSelectedF, false);
            ContextMenuStrip cms = new ContextMenuStrip();
            cms.ShowCheckMargin = false;
            cms.ShowImageMargin = false;
            var itemIF = cms.Items.Add("IF", null, pass_if_MouseClick);
            itemIF.BackColor = dgv_scenario.Columns["pass"].DefaultCellStyle.SelectionBackColor;
            itemIF.ToolTipText = TEXT("define group for condition 'IF'");
            if (dgv_scenario.SelectedRows.Count == 1)
            {
                var itemELSEIF = cms.Items.Add("ELSEIF", null, pass_elseif_MouseClick);
                var itemELSE = cms.Items.Add("ELSE", null, pass_else_MouseClick);
                var itemENDIF = cms.Items.Add("end IF", null, pass_endIf_MouseClick);
                itemIF.BackColor = itemELSEIF.BackColor = itemELSE.BackColor = itemENDIF.BackColor = Farbs.menuBackcolor;
            }
            var itemCLEAR = cms.Items.Add(TEXT("clear"), null, pass_clear_MouseClick);
            itemCLEAR.ForeColor = Color.Red;
            itemCLEAR.ToolTipText = TEXT("clear selected assigns");
            var p = dgv_scenario.PointToScreen(rect.Location);
            cms.Show(p.X, p.Y + rect.Height);
        }
        /// <summary>
        /// Marks the first selected episode IF_binded and, for more than one row, the last IF_end;
        /// rows in between keep their markers. Rows 3 to 6 record a count of 6 - 3 + 1 = 4, while a
        /// single row gets only IF_binded.
        /// </summary>
        private void pass_if_MouseClick(object sender, EventArgs e)
        {
            if (!selectionIsSequential) return;

            CurrentScenario.Episodes[minSelectedF].Pass = PassType.IF_binded;
            if(minSelectedF != maxSelectedF)
                CurrentScenario.Episodes[maxSelectedF].Pass = PassType.IF_end;

            StoreCurrentEvent(MessageType.PASS_SET_MARKERS, maxSelectedF - minSelectedF + 1);
        }
        private void pass_elseif_MouseClick(object sender, EventArgs e)
        {
            // Every selected episode drops one level and becomes ELSE_IF.
            foreach (DataGridViewRow R in dgv_scenario.SelectedRows)
            {
                CurrentScenario.Episodes[R.Index].level -= 1;
                CurrentScenario.Episodes[R.Index].Pass = PassType.ELSE_IF;
            }
            StoreCurrentEvent(MessageType.PASS_SET_MARKERS, dgv_scenario.SelectedRows.Count);
        }
        private void pass_else_MouseClick(object sender, EventArgs e)
        {
            // Only the first entry of SelectedRows is changed, and an empty selection returns
            // before anything is touched.
            if (dgv_scenario.SelectedRows.Count == 0) return;
            CurrentScenario.Episodes[dgv_scenario.SelectedRows[0].Index].level -= 1;
            CurrentScenario.Episodes[dgv_scenario.SelectedRows[0].Index].Pass = PassType.ELSE;
            StoreCurrentEvent(MessageType.PASS_SET_MARKERS, dgv_scenario.SelectedRows.Count);
        }
        private void pass_endIf_MouseClick(object sender, EventArgs e)
        {
            // The menu offers this item only with exactly one row selected, so SelectedRows[0]
            // exists when it runs from there. Unlike ELSE, the level stays unchanged.
            CurrentScenario.Episodes[dgv_scenario.SelectedRows[0].Index].Pass = PassType.IF_end;
            StoreCurrentEvent(MessageType.PASS_SET_MARKERS, dgv_scenario.SelectedRows.Count);
        }
        private void pass_clear_MouseClick(object sender, EventArgs e)
        {
            // Resets only the markers of the selected rows; their levels are left as they are.
            foreach (DataGridViewRow R in dgv_scenario.SelectedRows)
            {
                CurrentScenario.Episodes[R.Index].Pass = PassType.NOT_SET;
            }
            StoreCurrentEvent(MessageType.PASS_SET_MARKERS, dgv_scenario.SelectedRows.Count);
        }
        private void toolTip1_Popup(object sender, PopupEventArgs e)
        {
            int length = toolTip1.GetToolTip(e.AssociatedControl).Length;
            // Longer tips stay up longer: 500 ms plus 50 ms per character, so a 40-character tip
            // shows for 2500 ms.
            toolTip1.AutoPopDelay = 500 + length * 50;
        }

        /// <summary>
        /// A free port is drawn in the free colour. A bound port uses the input or output colour
        /// and a bold font. While a drag is running, every cell whose template can take the dragged
        /// element's kind gets a background: yellow under the pointer, backPortsDragE if the cell
        /// is occupied, or backPortsDragP if free. Kinds are checked against CurrentDevice.Profile,
        /// while bound elements come from currentProfile.
        /// </summary>
        private void PortsWindow_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            DataGridViewCell cell = portsWindow[e.ColumnIndex, e.RowIndex];
            Color cf = Farbs.forePortsFree, cb = portsWindow.DefaultCellStyle.BackColor;
            if (cell.Selected) cb = portsWindow.DefaultCellStyle.SelectionBackColor;
            Font ft = portsWindow.DefaultCellStyle.Font;
            string portmark = (string)cell.Value;
            if (portmark != null && currentProfile.PortTemplates.ContainsKey(portmark))
            {
                string name_elem = currentProfile.PortTemplates[portmark].element;
                if (name_elem != "")
                {
                    ELEMENT elem = PROJECT.Elements[name_elem];
                    cf = Farbs.forePortsInput;
                    if (elem.IsPortOutput) cf = Farbs.forePortsOutput;
                    ft = new Font(ft, FontStyle.Bold);
                }
            }
            if (dragPortsBegin != "" && portmark != null)
            {
                // The port where the drag began is expected to carry an element, as its name is
                // looked up with no check.
                string elem_name_source = currentProfile.PortTemplates[dragPortsBegin].element;
                KIND kind = PROJECT.Elements[elem_name_source].Type;
                if (CurrentDevice.Profile.PortTemplates[portmark].CanBe.Contains(kind))
                {
                    string name_elem_over = currentProfile.PortTemplates[portmark].element;
                    if (portmark == dragPortsOver) cb = Color.Yellow;
                    else if (name_elem_over != "")
                        cb = Farbs.backPortsDragE;
                    else
                        cb = Farbs.backPortsDragP;
                }
            }
            MakeString(portsWindow, e, (string)cell.Value, cf, cb, ft, true, true);
            // Only the bold Font created above is disposed; the reference comparison keeps the
            // grid's shared default font alive.
            if (ft != portsWindow.DefaultCellStyle.Font) ft.Dispose();
        }
        /// <summary>
        /// Sets the cell's tooltip to one line per kind the port can take. The bound element's name
        /// and comment are appended to the line of its own kind. Empty cells and any cell during a
        /// drag get an empty tip. With no device selected, the tip is left unchanged. The trailing
        /// newline is trimmed before setting.
        /// </summary>
        private void PortsWindow_CellMouseEnter(object sender, DataGridViewCellEventArgs e)
        {
            DataGridViewCell cell = portsWindow[e.ColumnIndex, e.RowIndex];
            string portmark = (string)cell.Value;
            if (portmark == null)
            {
                SetTipForCell(cell, "");
                return;
            }
            if (dragPortsBegin != "") SetTipForCell(cell, "");
            else
            {
                if (SelectedDeviceIndex == -1) return;
                string s = "";
                Dictionary<string, PORTtemplate> Ps = PROJECT.Devices[SelectedDeviceIndex].Profile.PortTemplates;
                if (Ps.ContainsKey(portmark))
                {
                    PORTtemplate T = Ps[portmark];
                    foreach (KIND K in T.CanBe)
                    {
                        s += ELEMENT.IconAndText[K.ToString()].text;
                        string elem_name_source = currentProfile.PortTemplates[portmark].element;
                        if (elem_name_source != "" & PROJECT.Elements.ContainsKey(elem_name_source))
                        {
                            ELEMENT el = PROJECT.Elements[elem_name_source];
                            if (el.Type == K)
                            {
                                s = s + "  ( " + elem_name_source + ":" + el.comment + " )";
                            }
                        }
                        s += "\n";
                    }
                }
                SetTipForCell(cell, s.TrimEnd(new char[] { '\n' }));
            }
        }

        /// <summary>
        /// Setting true rebuilds the ports panel, but only when a project is loaded; setting false
        /// only stores the flag.
        /// </summary>
        bool ShowPortsPanel
        {
            get { return _showPortsPanel;}
            set
            {
                _showPortsPanel = value;
                if (value && Project != null) CreatePortsPanel();
            }
        }
        /// <summary>
        /// Image 1 shows observation on and image 0 off. Turning it off reloads the project that
        /// was open before observing, if one was saved, then clears that name so a later off does
        /// not reload it again.
        /// </summary>
        public bool ObservationMode
        {
            get
            {
                return _observation;
            }
            set
            {
                _observation = value;
                if(value )
                    button_observe.Image = imageList_buttonYellow.Images[1];
                else
                    button_observe.Image = imageList_buttonYellow.Images[0];

                if (!value)
                {
                    if (projectBeforeObserving != "") LoadProjectFromDirectory(projectBeforeObserving);
                    projectBeforeObserving = "";
                }
            }
        }

        /// <summary>
        /// The state lives in COM.activated. Switching on connects and makes the scan visible.
        /// Switching off disconnects and also leaves observation mode, which can reload the earlier
        /// project.
        /// </summary>
        public bool COMactivation
        {
            get
            {
                return COM.activated;
            }
            set
            {
                COM.activated = value;

                if (value)
                {
                    COM.Connect();
                    scaningIsVisible = true;
                }
                else
                {
                    COM.Disconnect();
                    ObservationMode = false;
                }
            }
        }

        /// <summary>
        /// For each device, reads its declaration and profile and, when the profile was built from
        /// code, the stored project text up to FlashProgramLength. The first non-empty text/name
        /// pair becomes the reference, and any later different pair stops the loop. Protection is
        /// checked first: the user is asked, and true is returned whatever the answer. Then no
        /// project found and different projects return false. Otherwise the project is rebuilt from
        /// the text and observation starts.
        /// </summary>
        public bool TryExtractProjectFromLAN()
        {
            string projectText, projectName;
            projectText = projectName = "";
            bool OKsame = true;
            bool protectionFound = false;

            Cursor.Current = Cursors.WaitCursor;
            // One slot per device, so each device's scan result can later be attached to
            // PROJECT.Devices at the same index.
            ScanedData[] S = new ScanedData[PROJECT.Devices.Length];
            for (int i = 0; i < PROJECT.Devices.Length; i++)
            {
                ScanedData scand = new ScanedData();
                bool OK = COM.ReadDeviceProfile(i, out scand.declaration, out scand.profile);
                S[i] = scand;
                if (OK && scand.profile.SuccessfullyCreatedFromCode)
                {
                    ProjectFull pfl = COM.ReadText(i, scand.declaration.FlashProgramLength);
                    string ptext = pfl.text;
                    string pname = pfl.name;

                    // Exactly "R" as text with an empty name counts as protection; it does not
                    // become the reference, since that needs a non-empty name.
                    if (ptext == "R" && pname == "")
                    {
                        protectionFound = true;
                    }

                    if (ptext != "" && pname != "")
                    {
                        if (projectText == "")
                        {
                            projectText = ptext;
                            projectName = pname;
                        }
                        else
                        if (ptext != projectText || pname != projectName)
                        {
                            OKsame = false;
                            break;
                        }
                    }
                }
            }
            // The default cursor is restored before any dialog below is shown.
            Cursor.Current = Cursors.Default;

            if(protectionFound)
            {
                Reply req = mWindow.Show(TEXT("protection detected,use current project?"), MBbuttons.YN, MBicons.Q, this);
                if (req == Reply.YES)
                {
                    for (int i = 0; i < S.Length; i++) PROJECT.Devices[i].scanedData = S[i];
                    ObservationMode = true;
                }
                return true;
            }
            else
            if (projectText == "")
            {
                mWindow.ShowError("find no devices");
                return false;
            }
            else
            if (!OKsame)
            {
                mWindow.ShowError("devices contain different projects");
                return false;
            }
            else
            {
                // The open project's name is captured before the tables are rebuilt, so leaving
                // observation mode later reloads it.
                string before = Project.Name;
                // The table is built from the first stored value, and the project name is then set
                // from the second. Building it switches to creation mode, which closes the port:
                // realisation mode is set again, and only then the name to return to.
                CreateProjectFromText_FillTables(projectText, 0);
                Dmode = Design.Programing;
                projectBeforeObserving = before;
                Project.Name = projectName;
                for (int i = 0; i < S.Length; i++) PROJECT.Devices[i].scanedData = S[i];
                ObservationMode = true;
                return true;
            }
        }
        /// <summary>
        /// Without observation, and unless a row drag is running, each tick reads one device
        /// profile, repaints its row and marks it scanned. When scanning is visible, it also clears
        /// the next device's mark. While observing, each tick reads the current device's RAM and
        /// copies values into the displayed elements of that device. Either way, each tick handles
        /// one device.
        /// </summary>
        private void Timer_scan_Tick(object sender, EventArgs e)
        {
            if (!ObservationMode)
            {
                if (dragRowSource == "")
                {
                    ReadProfileAndPaintRow(deviceMarker);
                    PROJECT.Devices[deviceMarker].scanedData.wasScannedColor = true;
                    // Masking with 7 cycles the marker through 0 to 7 (7 + 1 gives 0), so
                    // PROJECT.Devices needs at least eight entries for the next index.
                    deviceMarker = (deviceMarker + 1) & 7;
                    if (scaningIsVisible)
                        PROJECT.Devices[deviceMarker].scanedData.wasScannedColor = false;
                }
            }
            else
            {
                ScanedData SD = PROJECT.Devices[deviceMarker].scanedData;
                int bytesToGet = PROJECT.Devices[deviceMarker].RAM.Count;
                if (bytesToGet > 0)
                {
                    // SD is passed by ref so the read can replace it; dataOK is checked on the
                    // returned value.
                    COM.ReadRegular(deviceMarker, ref SD, bytesToGet);
                    if (SD.dataOK)
                    {
                        for (int r = 0; r < windowElements.Rows.Count; r++)
                        {
                            if (windowElements.Rows[r].Displayed)
                            {
                                string ename = (string)windowElements.Rows[r].Tag;
                                ELEMENT el = PROJECT.Elements[ename];
                                if (el.Device == deviceMarker)
                                {
                                    List<int> B = SD.data;
                                    if (B != null)
                                    {
                                        Dictionary<string, BufferPair> Bpf = PROJECT.Devices[el.Device].RAM;
                                        // A value is copied only when the element has a RAM slot
                                        // and the returned list reaches its index; index 5 needs
                                        // at least 6 values.
                                        if (Bpf.ContainsKey(ename) && B.Count > Bpf[ename].index)
                                            PROJECT.Devices[deviceMarker].RAM[ename].A = B[Bpf[ename].index];
                                    }
                                }
                                // Every displayed row is invalidated, including rows of other
                                // devices, so their painting picks up any new values.
                                windowElements.InvalidateRow(r);
                            }
                        }
                    }
                }
                deviceMarker = (deviceMarker + 1) & 7;
                PROJECT.Devices[deviceMarker].scanedData.wasScannedColor = true;
            }
        }        
        private void FormBoard_SizeChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Works only with exactly one row selected. From that row it scans down to the first asm
        /// row, selects it if it differs, and returns its asmnum. With row 4 selected and the first
        /// asm row at 6, row 6 is selected and its number returned. No asm row below, or a
        /// selection count other than one, gives -1.
        /// </summary>
        int GetASMnumberFromSelectedRow_correctSelection()
        {
            if (dgv_scenario.SelectedRows.Count == 1)
            {
                int i = dgv_scenario.SelectedRows[0].Index;
                for(; i < dgv_scenario.Rows.Count;i++)
                {
                    EpisodeDescriptor D = (EpisodeDescriptor)dgv_scenario.Rows[i].Tag;
                    if (D.rowtype == EpisodeRowType.asm)
                    {
                        break;
                    }
                }
                if (i == dgv_scenario.Rows.Count) return -1;
                else
                {
                    if (i != dgv_scenario.SelectedRows[0].Index)
                        dgv_scenario.Rows[i].Selected = true;
                    return ((EpisodeDescriptor)dgv_scenario.Rows[i].Tag).asmnum;
                }
            }
            else return -1;
        }

        void ExecuteToSelectedASM()
        {
            // -1 means no asm row could be found, which plays the fail sound instead of running.
            int asmNumber = GetASMnumberFromSelectedRow_correctSelection();
            if (asmNumber != -1)
            {
                CurrentDevice.ExecuteScenarioUntilPoint(asmNumber);
                ShowDebuggingState();
            }
            else Sound.Fail();
        }
        /// <summary>
        /// Copies dropped project files into the projects folder and ignores any other extension.
        /// Extensions are compared with == on strings, so case must match
        /// PROJECT.fileExtention_project. Declined overwrites are not counted, and the message
        /// appears only when at least one file was copied.
        /// </summary>
        private void FormBoard_DragDrop(object sender, DragEventArgs e)
        {
            string[] files = (string[])e.Data.GetData(DataFormats.FileDrop);
            List<string> projectList = OP.getProjectsNamesList();
            int cnt = 0;
            foreach (var V in files)
            {
                if (Path.GetExtension(V) == PROJECT.fileExtention_project)
                {
                    string prname = Path.GetFileNameWithoutExtension(V);
                    string destination = Work.FolderPROJECTS + prname + PROJECT.fileExtention_project;
                    // An existing project with the same name is moved to the deleted archive
                    // before the copy, in place of an archived one of that name, as deleting does.
                    if (projectList.Contains(prname))
                    {
                        Reply  rep = mWindow.Show("\"" + prname + "\" " + TEXT("exists,overwrite?"), MBbuttons.YN, MBicons.Q, this);
                        if (rep == Reply.YES)
                        {
                            string dest_arh = Work.FolderArchiveDeleted + prname + PROJECT.fileExtention_project;
                            // File.Delete does nothing when no archived copy exists. It must run
                            // first because File.Move fails when the target file already exists.
                            File.Delete(dest_arh);
                            File.Move(destination, dest_arh);
                            File.Copy(V, destination);
                            cnt++;
                        }
                    }
                    else
                    {
                        File.Copy(V, destination);
                        cnt++;
                    }

                }
            }
            if(cnt > 0)
                mWindow.ShowOK(TEXT("copied files") + " : " + cnt.ToString());
        }

        private void FormBoard_DragEnter(object sender, DragEventArgs e)
        {
            // Only file drops are accepted, which FormBoard_DragDrop relies on when it casts the
            // data to string[].
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
                e.Effect = DragDropEffects.Copy;
            else
                e.Effect = DragDropEffects.None;
        }

        private void FormBoard_KeyPress(object sender, KeyPressEventArgs e)
        {
        }

        /// <summary>
        /// Marks the project for saving and, when the demo console is open, passes it the selected
        /// tablet page.
        /// </summary>
        void RequestSaveTablet()
        {
            RequestSave = true;
            if(DemoTabletOpened)
                demoConsole.selectedTabletPage = selectedTabletPage;            
        }

        /// <summary>
        /// Holds the latest tablet list opened by a left press so the double-click handler can send
        /// Escape to it.
        /// </summary>
        ContextMenuStrip tabletsList = new ContextMenuStrip();
        private void EditBox_tabletName_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // As for the screen name: Escape closes the list the first click opened, so the keys reach the box.
            Message esc = Message.Create(tabletsList.Handle, 0x100, (IntPtr)Keys.Escape, IntPtr.Zero);
            tabletsList.PreProcessMessage(ref esc);
        }

        /// <summary>
        /// Acts only while the name box is read-only. A single left press lists the project's
        /// tablets. A right press offers add, delete (only when the current tablet has a name) and
        /// a clone submenu. The clone submenu lists every project's tablet records, with each
        /// record's text kept in the item's Tag. The current project and tablet are shown maroon.
        /// </summary>
        private void EditBox_tabletName_MouseDown(object sender, MouseEventArgs e)
        {
            if (EditBox_tabletName.ReadOnly)
            {
                // the second press of a double click opens no second list
                if (e.Button == MouseButtons.Left && e.Clicks == 1)
                {
                    // Assigned to both the local and the field, so tabletsList always refers to
                    // the newest list.
                    ContextMenuStrip cms = tabletsList = new ContextMenuStrip();
                    cms.ShowImageMargin = false;
                    cms.ShowCheckMargin = false;
                    cms.ItemClicked += selectTablet_ItemClicked;
                    for (int i = 0; i < Project.tablets.Count; i++)
                    {
                        var item = cms.Items.Add(Project.tablets[i].Name);
                        item.BackColor = Farbs.menuBackcolor;
                    }
                    cms.Show(EditBox_tabletName, 0, EditBox_tabletName.Height);
                }
                else
                if (e.Button == MouseButtons.Right)
                {
                    ContextMenuStrip cms2 = new ContextMenuStrip();
                    cms2.ShowImageMargin = false;
                    cms2.ShowCheckMargin = false;
                    var newItem = cms2.Items.Add(TEXT("add new console design"));
                    newItem.Click += addTabletConsole_Click;
                    if (currentTablet.Name != "")
                    {
                        var deleteItem = cms2.Items.Add(TEXT("delete console design"));
                        deleteItem.ForeColor = Color.Red;
                        deleteItem.Click += deleteTabletConsole_Click;
                    }
                    cms2.Items.Add(new ToolStripSeparator());
                    ToolStripMenuItem level0 = (ToolStripMenuItem)cms2.Items.Add(TEXT("clone console design"));
                    level0.BackColor = Farbs.menuBackcolor;
                    List<string> LPN = OP.getProjectsNamesList();
                    for (int i = 0; i < LPN.Count; i++)
                    {
                        ToolStripMenuItem level1 = (ToolStripMenuItem)level0.DropDownItems.Add(LPN[i]);
                        level1.BackColor = Farbs.menuBackcolor;
                        if (LPN[i] == Project.Name) level1.ForeColor = Color.Maroon;
                        level1.DropDownItemClicked += selectCloneTablet_DropDownItemClicked;
                        // Every project file is read and split each time the menu opens, so the
                        // submenu follows the files on disk at that moment.
                        string projectText = File.ReadAllText(Work.FolderPROJECTS + LPN[i] + PROJECT.fileExtention_project, Encoding.Default);
                        List<string[]> records = PROJECT.SplitProjectText(projectText);
                        foreach (var P in records)
                        {
                            if (P[0] == PROJECT.textDelimiter_tablet)
                            {
                                TabletSchema T = new TabletSchema(P[1]);
                                var LI = level1.DropDownItems.Add(T.Name);
                                LI.BackColor = Farbs.menuBackcolor;
                                LI.Tag = T.Text;
                                if (LPN[i] == Project.Name && currentTablet.Name == T.Name) LI.ForeColor = Color.Maroon;
                            }
                        }
                    }
                    cms2.Show(EditBox_tabletName, 0, EditBox_tabletName.Height);
                }
            }
        }
        /// <summary>
        /// Collects each item that follows begin delimiter + key. After each marker, it skips the
        /// marker plus the length of the end delimiter, trims leading whitespace and takes text up
        /// to the next end delimiter. With begin B, end E and key k, "BkEaaE BkEbbE" gives ["aa",
        /// "bb"]. txt is passed by ref and cut down as it goes, so afterwards it holds what follows
        /// the last marker. A marker with no later end delimiter adds nothing.
        /// </summary>
        static List<string> GetItemsList(ref string txt, string key)
        {
            List<string> L2 = new List<string>();
            string marker = PROJECT.textDelimiter_begin + key;
            while (true)
            {
                int i = txt.IndexOf(marker);
                if (i != -1)
                {
                    txt = txt.Substring(i + marker.Length + PROJECT.textDelimiter_end.Length);
                    txt = txt.TrimStart(new char[] { '\n', ' ', '\t' });

                    int j = txt.IndexOf(PROJECT.textDelimiter_end);
                    if (j != -1)
                    {
                        string so = txt.Substring(0, j);
                        L2.Add(so);
                    }
                }
                else
                {
                    break;
                }
            }
            return L2;
        }


        private void selectCloneTablet_DropDownItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            // The clone keeps the source's text but gets a name made unique against the current
            // tablet names. It sets RequestSave directly instead of calling RequestSaveTablet.
            TabletSchema T = new TabletSchema((string)e.ClickedItem.Tag);
            string newname = OP.newNameSelectDigit(GetTabletsNamesList(), T.Name);
            T.Name = newname;
            Project.tablets.Add(T);
            selectedTabletName = newname;
            RequestSave = true;
            Sound.Ok();
        }
        private void addTabletConsole_Click(object sender, EventArgs e)
        {
            // A new empty schema whose name is built from TEXT("console") and made unique against
            // existing tablet names.
            CreateNewTablet_addToProject(OP.newNameSelectDigit(GetTabletsNamesList(), TEXT("console")));
        }
        private void CreateNewTablet_addToProject(string newname)
        {
            TabletSchema T = new TabletSchema("");
            T.Name = newname;
            Project.tablets.Add(T);
            selectedTabletName = newname;
            RequestSaveTablet();
        }
        private void deleteTabletConsole_Click(object sender, EventArgs e)
        {
            // Walks backwards so RemoveAt does not shift entries not yet visited; every tablet
            // with the box's name is removed.
            for (int i = Project.tablets.Count - 1; i >= 0; i--) {
                if (Project.tablets[i].Name == EditBox_tabletName.Text)
                    Project.tablets.RemoveAt(i);
             }
            List<string> TN = GetTabletsNamesList();
            // The first remaining tablet becomes selected, or "" when none are left.
            if (Project.tablets.Count > 0)
                selectedTabletName = TN[0];
            else
                selectedTabletName = "";
            RequestSaveTablet();
        }
        /// <summary>
        /// Names come out in the same order as Project.tablets.
        /// </summary>
        private List<string> GetTabletsNamesList()
        {
            List<string> S = new List<string>();
            foreach (TabletSchema K in Project.tablets)
                S.Add(K.Name);
            return S;
        }
        private void selectTablet_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            // The demo console, if open, is switched to the chosen schema and given the current
            // tablet group.
            selectedTabletName = e.ClickedItem.Text;
            if (DemoTabletOpened)
            {
                demoConsole.currentSchema = Project.GetTabletSchemaByName(selectedTabletName);
                demoConsole.selectedTabletGroup = selectedTabletGroup;
            }
        }
    }
}
