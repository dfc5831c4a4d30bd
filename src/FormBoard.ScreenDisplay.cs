/*
 * Handles the board form's toolbar, its chronology grid and an editor for display screens, which
 * are menu items shown on simulated LED digits and lamps. Undo, redo and double-clicks move
 * ChronPointer and reload the stored state through ExtractChronology. timer_blinker_Tick redraws
 * the digit panels and lamp buttons on every tick from the selected menu row. It shares
 * blinkCounter, shiftBigNumber, printBytes and segOFFcolor with DefineDarktime_RGBoff,
 * PreparePrintBytes and DrawLEDsegments. Item edits run over the selected rows and end in
 * ConfirmScreenChanges, which re-identifies rows, refreshes the table and sets requestScreenSave.
 */
using libR5;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace base5
{
    public partial class FormBoard : eForm
    {
        /// <summary>
        /// Left button shows or hides the second pane of splitter_V2 with a click sound. Right
        /// button swaps the splitter between horizontal and vertical.
        /// </summary>
        private void toolStripButton_splitScenario_MouseDown(object sender, MouseEventArgs e)
        {
            // Returns straight after the toggle, so a left press never reaches the orientation
            // branch.
            if (e.Button == MouseButtons.Left)
            {
                splitter_V2.Panel2Collapsed = !splitter_V2.Panel2Collapsed;
                Sound.Pik1();
                return;
            }
            if (e.Button == MouseButtons.Right)
            {
                //ROTATE splitter in 2 ways
                if (splitter_V2.Orientation == Orientation.Horizontal)
                    splitter_V2.Orientation = Orientation.Vertical;
                else
                    splitter_V2.Orientation = Orientation.Horizontal;
            }
        }
        /// <summary>
        /// Hands the whole mouse event to WriteFlash, so WriteFlash decides what each button does.
        /// </summary>
        private void toolStripButton_writeFlash_MouseDown(object sender, MouseEventArgs e)
        {
            WriteFlash(e);
        }
        //_______________________________________________________________________________________________
        private void toolStripButton_observe_Click(object sender, EventArgs e)
        {
            // When observation is off, the click calls TryExtractProjectFromLAN and leaves that
            // call to change ObservationMode. When observation is on, the click only switches it
            // off.
            if (!ObservationMode)
                TryExtractProjectFromLAN();
            else
                ObservationMode = false;
        }
        //_______________________________________________________________________________________________
        private void undo_MouseDown(object sender, MouseEventArgs e)
        {
            // Left steps the chronology pointer back by one and right jumps to the first entry.
            // Both then reload the state at the pointer and repaint the grid so the highlighted
            // row follows.
            if (e.Button == MouseButtons.Left)
            {
                ChronPointer--;
            }
            if (e.Button == MouseButtons.Right)
            {
                ChronPointer = 0;
            }
            // Any limiting of ChronPointer is left to the property itself, because the handler
            // changes it without a range check.
            ExtractChronology(CurrentChrone);
            outputW.Refresh();
        }
        private void redo_MouseDown(object sender, MouseEventArgs e)
        {
            // Mirror of undo: left steps forward by one and right jumps to the last entry, index
            // chronology.Count - 1.
            if (e.Button == MouseButtons.Left)
            {
                ChronPointer++;
            }
            if (e.Button == MouseButtons.Right)
            {
                ChronPointer = chronology.Count - 1;
            }
            ExtractChronology(CurrentChrone);
            outputW.Refresh();
        }
        /// <summary>
        /// Left button marks every selected scenario row as a comment and right button unmarks it.
        /// The editor windows are refreshed only if the editor is open, and one changeStatus event
        /// is stored carrying the number of rows touched.
        /// </summary>
        private void toolStripButton_comment_MouseDown(object sender, MouseEventArgs e)
        {
            foreach (DataGridViewRow item in dgv_scenario.SelectedRows)
            {
                EpisodeFromDgvRow(item.Index).IsComment = (e.Button == MouseButtons.Left);
            }
            if (editorActive) ExtractCurrentEpisodeToEditorWindows();
            StoreCurrentEvent(MessageType.changeStatus, dgv_scenario.SelectedRows.Count);
            Sound.Pik1();
        }
        //____________________________________________________
        private void outputW_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            DataGridViewRow row = outputW.Rows[e.RowIndex];
            if (row.Tag != null)
            {
                // The Tag is the row's index into chronology, so the grid and the list must stay
                // in step. A value is set only when it differs: under Mono setting a cell's value,
                // even an equal one, repaints the cell, so the grid would repaint itself for ever
                // (and the Application.DoEvents that ends Mono's DoDragDrop would never return).
                void SetValue(object value) { if (!Equals(row.Cells[e.ColumnIndex].Value, value)) row.Cells[e.ColumnIndex].Value = value; }
                Chron CH = chronology[(int)row.Tag];
                if (e.ColumnIndex == outputW.Columns["time"].Index)
                {
                    SetValue(RTCC.GetSimpleTimeString(CH.time));
                }
                if (e.ColumnIndex == outputW.Columns["message"].Index)
                {
                    SetValue(CH.Message);
                }
                if (e.ColumnIndex == outputW.Columns["device"].Index)
                {
                    // A device number of zero or below shows as an empty cell rather than a
                    // number.
                    if (CH.device > 0)
                        SetValue(CH.device);
                    else
                        SetValue("");
                }
            }
        }
        /// <summary>
        /// Double-clicking a chronology row makes that row's stored index the current pointer and
        /// restores that state. Rows without a Tag are ignored.
        /// </summary>
        private void outputW_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (outputW.Rows[e.RowIndex].Tag != null)
            {
                ChronPointer = (int)outputW.Rows[e.RowIndex].Tag;
                ExtractChronology(CurrentChrone);
            }
        }

        //____________________________________________________
            private void ToolStripMenuItem_exit_Click(object sender, EventArgs e)
        {
            Close();
        }
        //____________________________________________________
        private void outputW_RowPrePaint(object sender, DataGridViewRowPrePaintEventArgs e)
        {
            // Paints the row whose Tag equals ChronPointer in Gainsboro and every other row in the
            // grid's background colour. The selection colour is set the same way, so selecting a
            // row does not hide which entry is current.
            DataGridViewRow row = outputW.Rows[e.RowIndex];
            if ((int)row.Tag == ChronPointer)
            {
                row.DefaultCellStyle.SelectionBackColor = row.DefaultCellStyle.BackColor = Color.Gainsboro;
            }
            else
            {
                row.DefaultCellStyle.SelectionBackColor = row.DefaultCellStyle.BackColor = outputW.BackgroundColor;
            }
        }
        //_______________________________________________________________________________________
        private void toolStripButton_chronology_Click(object sender, EventArgs e)
        {
            ShowChronologyPanel = !ShowChronologyPanel;
        }
        /// <summary>
        /// The visible state is read back from the splitter itself, and every change is also copied
        /// into Common.chronePanelON.
        /// </summary>
        private bool ShowChronologyPanel
        {
            get { return !splitter_H1.Panel2Collapsed; }
            set
            {
                splitter_H1.Panel2Collapsed = !value;
                Common.chronePanelON = value;
            }
        }
        private void button_typeVK_MouseDown(object sender, MouseEventArgs e)
        {
            // Builds a fresh context menu on each press, with one entry per name in the KIND enum.
            // Every KIND name must be a key of ELEMENT.IconAndText, or building the menu throws.
            ContextMenuStrip kindMenu = new ContextMenuStrip() { ShowCheckMargin = false };
            kindMenu.ItemClicked += new ToolStripItemClickedEventHandler(elementKindFilter_ItemClicked);

            Button B = (Button)sender;

            List<string> knds = Enum.GetNames(typeof(KIND)).ToList();
            for (int k = 0; k < knds.Count; k++)
            {
                ToolStripItem selectKnd = kindMenu.Items.Add(ELEMENT.IconAndText[knds[k]].text, ELEMENT.IconAndText[knds[k]].icon);
                selectKnd.BackColor = Farbs.menuBackcolor;
                // The entry's Tag holds the enum name as a string, and
                // elementKindFilter_ItemClicked copies it into elementSelectionFilter.
                selectKnd.Tag = knds[k];
            }
            kindMenu.Show(B, 0, B.Height);
        }
        private void elementKindFilter_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            elementSelectionFilter = (string)e.ClickedItem.Tag;
        }
        /// <summary>
        /// Setting the destination also repaints the reference buttons. Only the tracker button of
        /// lamp pointedTracker is highlighted, and only for the tracker destination.
        /// button_itemElement is highlighted only for brief. In every other case all of them get
        /// the default colour.
        /// </summary>
        private ElementBriefDestination eldest
        {
            get { return _eldest; }
            set
            {
                _eldest = value;
                for (int k = 0; k < Lamps.Count; k++)
                {
                    LAMP L = Lamps[k];
                    if (value == ElementBriefDestination.tracker && k == pointedTracker)
                        L.button_tracker.BackColor = colorRefSelection;
                    else
                        L.button_tracker.BackColor = colorRefDefault;
                }
                if (value == ElementBriefDestination.brief)
                    button_itemElement.BackColor = colorRefSelection;
                else
                    button_itemElement.BackColor = colorRefDefault;
            }
        }
        //_______________________________________________________________________________________ current SCMEN
        private SCREEN CurrentScreenAdj
        {
            get { return _currentScreenAdj; }
            // Switching screens runs in a set order: name box, digit and lamp counts for the
            // screen type, menu table contents, row identities, then full expansion of the tree,
            // then the brightness bar. The value must not be null, because its name is read first.
            set
            {
                _currentScreenAdj = value;
                EditBox_screenName.Text = value.name;
                SetDigitsAndLampsQuantity(value.type);

                menuTable.Fill(CurrentScreenAdj.items);
                DefineItemsIdentityForSelectedRows();
                collapsedMenuTree = false;
                DrawScreenBrightnessBar();
            }
        }
        private List<SCREEN> screens
        {
            get { return Project.screens; }
        }

        /// <summary>
        /// The collapsed state is stored only as the collapse button's image index, with 0 meaning
        /// collapsed.
        /// </summary>
        private bool collapsedMenuTree
        {
            get { return button_collapse.ImageIndex == 0; }
            set
            {
                foreach (DataGridViewRow row in menuTable.Rows)
                {
                    MENUitem M = (MENUitem)row.Tag;
                    // When collapsed, only top-level rows (level 0) stay visible. Expanding shows
                    // every row again.
                    row.Visible = !value || M.level == 0;
                }
                if (value == true)
                {
                    button_collapse.ImageIndex = 0;
                }
                else
                {
                    button_collapse.ImageIndex = 1;
                }
            }
        }
        //ревизия кнопки сохранения текущего проекта
        private bool requestScreenSave
        {
            // The unsaved-changes flag lives in the save button's image, with index 1 meaning a
            // save is pending.
            get { return button_saveScreen.ImageIndex == 1; }
            set
            {
                if (value == true)
                    button_saveScreen.ImageIndex = 1;
                else
                    button_saveScreen.ImageIndex = 0;
            }
        }

        private Color segONcolor
        {
            // colselindx picks one of the LEDsegmentColors. The Ctrl+click handler keeps it
            // between 0 and 3, so that list needs at least four entries.
            get { return LEDsegmentColors[colselindx]; }
        }

        //______________________________________________________________________________________SOUND
        private bool TestIfSoundBitSet(int p)
        {
            // A soundSample outside the beeps list counts as silence, with every bit clear.
            if (soundSample < 0 || soundSample > beeps.Count - 1) return false;
            else
                return ((beeps[soundSample] & (1 << p)) > 0);
        }
        private void timer1000_Tick(object sender, EventArgs e)
        {
            PlaySample();
        }
        private void PlaySample()
        {
            // Splits bits 0 to 9 of the current sample into runs of equal bits, then plays one
            // tone per run, alternating between the two tones. Example: a sample with bits 0 to 2
            // set gives runs [3, 7]. That plays 2000*2 with a duration argument of 300, then
            // 10000*2 with 700.
            bool S0 = TestIfSoundBitSet(0);
            List<int> sg = new List<int>();
            // The first run starts at zero because bit 0 itself is counted by the loop's first
            // pass. The runs therefore always add up to 10.
            sg.Add(0);
            for (int k = 0; k < 10; k++)
            {

                if (TestIfSoundBitSet(k) == S0)
                    sg[sg.Count - 1]++;
                else
                {
                    sg.Add(1);
                    S0 = !S0;
                }
            }
            // The tone sequence restarts from bit 0's value, because the loop above flipped S0
            // once for every run boundary.
            S0 = TestIfSoundBitSet(0);
            for (int k = 0; k < sg.Count; k++)
            {
                if (S0)
                    BeepSample.Beep(2000 * 2, (uint)sg[k] * 100);
                else
                    BeepSample.Beep(10000 * 2, (uint)sg[k] * 100);
                S0 = !S0;
            }
        }

        //_________________________________________________________________________________ TIMERS_________________
        private void timer_hold_Tick(object sender, EventArgs e)
        {
            // One-shot timer: it stops itself on the first tick and only plays a sound.
            timer_hold.Stop();
            Sound.puk1();
        }

        private void timer_blinker_Tick(object sender, EventArgs e)
        {
            // blinkCounter cycles through 0 to 9, one step per tick, and DefineDarktime_RGBoff
            // uses it to time the lamp blink patterns.
            blinkCounter++;
            if (blinkCounter > 9) blinkCounter = 0;
            bool timerOn = (blinkCounter % 2 == 0);
            // Scrolling offset for numbers wider than the display: it counts down and wraps to the
            // last printBytes index.
            shiftBigNumber--;
            if (shiftBigNumber < 0) shiftBigNumber = printBytes.Length - 1;

            button_alarm.Visible = menuTable.Rows.Count > 0;
            button_timeout.Visible = menuTable.Rows.Count > 0;
            // The timeout toggle is offered only when the menu has at least two rows and the
            // screen's timeout is not switched off.
            button_toggleTimeout.Visible = menuTable.Rows.Count > 1 && !CurrentScreenAdj.timeoutOFF;

            if (menuTable.SelectedRows.Count == 0)
            {//очистима лампы и трэки если кликнуть по пустому
                for (int p = 0; p < Lamps.Count; p++)
                {
                    Lamps[p].button_0.BackColor = Color.Transparent;
                    Lamps[p].button_1.BackColor = Color.Transparent;
                    Lamps[p].button_tracker.Text = "-";
                }
            }
            else
            {
                // Lamp colours always follow the first selected row, even when several rows are
                // selected.
                MENUitem I = (MENUitem)menuTable.SelectedRows[0].Tag;
                //led has B0 and B1 - B0 is reserved for normal color, and B1 for track color.
                for (int p = 0; p < Lamps.Count; p++)
                {
                    LAMP Lamp = Lamps[p];
                    if (Lamp.sameBehave0)
                    {
                        // A lamp's normal colour is drawn only when all selected items agree on
                        // its behaviour (sameBehave0). Otherwise the lamp shows the special off
                        // colour.
                        int dim0 = DefineDarktime_RGBoff(I.lamps[p].B0);
                        Lamp.button_0.BackColor = RGBcolors[dim0].color;
                    }
                    else
                        Lamp.button_0.BackColor = RGBcolors[8].color;  //8rd color is special - its an OFF 255,255,255
                    // The track colour and the sound label are shown only when the selected items
                    // share one tracked element. Their colour is drawn only when the track
                    // behaviour also agrees.
                    Lamp.button_1.Visible = Lamp.label1.Visible = Lamp.sameTrack != "";
                    if (Lamp.sameBehave1 && Lamp.sameTrack != "")
                    {
                        int dim1 = DefineDarktime_RGBoff(I.lamps[p].B1);
                        Lamp.button_1.BackColor = RGBcolors[dim1].color;
                    }
                    else
                        Lamp.button_1.BackColor = RGBcolors[8].color;  //8rd color is special - its an OFF 255,255,255
                    Lamp.button_tracker.Text = Lamp.sameTrack;
                    int sind = Lamp.sameSound1;
                    // A shared sound index of -1 means no common sound, so the label is left
                    // empty.
                    if (sind == -1)
                        Lamp.label1.Text = "";
                    else
                        Lamp.label1.Text = sind.ToString();
                }
            }


            if (menuTable.SelectedRows.Count == 1)  //дырисовываем на панели ледсегменты если выбран единственный пункт. иначе рисуем пусто
            {
                MENUitem I = (MENUitem)menuTable.SelectedRows[0].Tag;

                if (I.Type == MenuItemType.time)
                {
                    //CUSTOM RULES
                    int shd = 0;
                    // The point on the hours-units digit is lit on only one tick of the ten-tick
                    // cycle, when blinkCounter is 1, so it flashes briefly.
                    if (blinkCounter == 1) shd = 0b1000_0000; //точка между часами и мин мигает

                    //time hh and mm are rotated at rate of seconds here! (to move animation and to show actual time)
                    System.DateTime T = System.DateTime.Now;

                    string hh = T.Hour.ToString("D2");
                    string mm = T.Minute.ToString("D2");

                    byte Dh10 = DecodeSegmentsFromChar[hh[0]];
                    // A leading zero in the hour is blanked. Example: at 09:41 on a Tuesday, digit
                    // 5 is blank, digit 4 shows 9, digits 3 and 2 show 4 and 1, digit 1 shows only
                    // its point segment, and digit 0 shows 2.
                    if (hh[0] == '0') Dh10 = 0;

                    // DayOfWeek counts Sunday as 0, so digit 0 shows 0 to 6.
                    string dw = ((int)T.DayOfWeek).ToString("D1");  //day of week on left side

                    // Both screen types draw the clock the same way. Any other screen type draws
                    // nothing for a time item.
                    switch (CurrentScreenAdj.type)
                    {

                        case ScreenType.single:
                            DrawLEDsegments(5, Dh10);
                            DrawLEDsegments(4, DecodeSegmentsFromChar[hh[1]] | shd);
                            DrawLEDsegments(3, DecodeSegmentsFromChar[mm[0]]);
                            DrawLEDsegments(2, DecodeSegmentsFromChar[mm[1]]);
                            DrawLEDsegments(1, 0b1000_0000);
                            DrawLEDsegments(0, DecodeSegmentsFromChar[dw[0]]);

                            break;
                        case ScreenType.PSU:
                            DrawLEDsegments(5, Dh10);
                            DrawLEDsegments(4, DecodeSegmentsFromChar[hh[1]] | shd);
                            DrawLEDsegments(3, DecodeSegmentsFromChar[mm[0]]);
                            DrawLEDsegments(2, DecodeSegmentsFromChar[mm[1]]);
                            DrawLEDsegments(1, 0b1000_0000);
                            DrawLEDsegments(0, DecodeSegmentsFromChar[dw[0]]);
                            break;
                    }
                }
                else
                {
                    for (int k = 0; k < Digits.Count; k++)
                    {
                        Panel pn = Digits[k].panel;
                        // A digit with its mask enabled shows the item's fixed mask byte on a
                        // darker panel. Other digits show the live element value.
                        Digits[k].label_mask.Visible = I.MaskEnabled(k);
                        if (I.MaskEnabled(k))
                        {
                            pn.BackColor = Color.DimGray;
                            // segOFFcolor is a shared field read by DrawLEDsegments, so it has to
                            // be set for each digit before that digit is drawn.
                            segOFFcolor = Color.Gray;
                            byte b = I.Mask(k);
                            DrawLEDsegments(k, b);
                        }
                        else
                        {
                            pn.BackColor = Color.DarkGray;
                            segOFFcolor = Color.Silver;

                            // For an item that is neither element nor device and has no mask on
                            // this digit, nothing is drawn, and the digit keeps whatever it showed
                            // before.
                            if (CheckIfItemIsElementType(I))
                            {
                                if (PROJECT.Elements.ContainsKey(I.brief))
                                {
                                    // The live value is register A in the RAM of the device that
                                    // owns the element. An unknown brief fills every position with
                                    // a dash instead.
                                    DEVICE Reporter = PROJECT.Devices[PROJECT.Elements[I.brief].Device];
                                    int val = Reporter.RAM[I.brief].A;
                                    PreparePrintBytes(val);
                                }
                                else
                                    for (int n = 0; n < printBytes.Length; n++)
                                        printBytes[n] = DecodeSegmentsFromChar['-'];
                                //shift bignumber automatically. enable scrolling left        
                                bool Manual = I.maskEnableBits > 0;
                                // Without manual mask bits the number scrolls. Example: with six
                                // digits, eight print bytes and shiftBigNumber 3, digit 5 shows
                                // printBytes[(5+3)%8] = printBytes[0].
                                int ky = ((k + shiftBigNumber) % printBytes.Length);
                                if (Manual) ky = k;
                                DrawLEDsegments(k, printBytes[ky]);
                            }
                        }//not masked
                    }
                }//cycle D
            }
            else
            {
                // With no selection or with several rows selected, every digit is blanked with the
                // space pattern and the panels turn grey. printBytes must be at least as long as
                // Digits.
                for (int k = 0; k < Digits.Count; k++)  //no selection - draw "----"....=====  THIS IS WHEN ITEMS len == 0
                {
                    Digits[k].label_mask.Visible = false;
                    Digits[k].panel.BackColor = Color.Gray;
                    segOFFcolor = Color.Gray;
                    for (int n = 0; n < printBytes.Length; n++)
                        printBytes[n] = DecodeSegmentsFromChar[' '];
                    DrawLEDsegments(k, printBytes[k]);
                }
            }
        }

        private void DrawScreenBrightnessBar()
        {
            // Draws one bar per brightness step from the bottom up, filling Brightness -
            // minimumBrightness + 1 bars. The picture box height is trimmed to a whole number of
            // bar units plus one pixel. Example: a 100-pixel box with 8 steps becomes 12*8+1 = 97
            // pixels.
            int bars = SCREEN.maximumBrightness - SCREEN.minimumBrightness + 1;
            int unitHeight = pictureBox_brightness.Height / bars;
            pictureBox_brightness.Height = unitHeight * bars + 1;

            // Each bar is drawn one pixel shorter than its unit, which leaves a one-pixel gap
            // between bars.
            unitHeight--;
            Rectangle R = pictureBox_brightness.Bounds;
            Bitmap bmp = new Bitmap(R.Width, R.Height);

            using Graphics Gr = Graphics.FromImage(bmp);
            using Brush b0 = new SolidBrush(pictureBox_brightness.BackColor);
            using Brush b1 = new SolidBrush(segONcolor);

            Gr.FillRectangle(b0, R);
            for (int k = 0; k < CurrentScreenAdj.Brightness - SCREEN.minimumBrightness + 1; k++)
                Gr.FillRectangle(b1, 1, R.Height - (unitHeight + 1) * (k + 1), R.Width - 2, unitHeight);

            // The old image is disposed only after the new bitmap has been assigned, so the
            // picture box never holds a disposed image.
            Image previous = pictureBox_brightness.Image;
            pictureBox_brightness.Image = bmp;
            previous?.Dispose();
        }
        private int DefineDarktime_RGBoff(LampBehavior L)
        {// try to define special color 7 mode
            // Returns colour 0 for a lamp's dark phase and its own ColorIndex otherwise. Over the
            // ten-tick cycle, blinkLed is dark on even counts, so it alternates every tick. dim is
            // lit only at count 1, on is dark only at count 1, and steady is never dark.
            bool dt = false;
            switch ((BlinkerType)L.Blink)
            {
                case BlinkerType.steady:
                    break;
                case BlinkerType.blinkLed:
                    dt = blinkCounter % 2 == 0;
                    break;
                case BlinkerType.dim:
                    dt = blinkCounter != 1;
                    break;
                case BlinkerType.on:
                    dt = blinkCounter == 1;
                    break;
            }
            if (dt) return 0;
            return (L.ColorIndex);
        }

        private void DrawLEDsegments(int dig, int segcode)
        {
            // When exactly one item is selected and its mask is enabled for this digit, the mask
            // replaces whatever segcode the caller passed. Callers therefore cannot bypass a mask.
            if (SingleSelectedItem != null)
            {
                if (SingleSelectedItem.MaskEnabled(dig)) segcode = SingleSelectedItem.Mask(dig);
            }
            foreach (Control CTRL in Digits[dig].panel.Controls)
            {
                // Each segment control carries its name in Tag. DecodeSegmentWeight maps that name
                // to a bit of segcode, and controls whose Tag is not in the map are left alone.
                string nm = (string)CTRL.Tag;
                if (DecodeSegmentWeight.ContainsKey(nm))
                {
                    int indx = DecodeSegmentWeight[nm];
                    if ((segcode & (1 << indx)) != 0)
                        CTRL.BackColor = segONcolor;
                    else
                        CTRL.BackColor = segOFFcolor;
                }
            }
        }

        private void ConfirmScreenChanges()
        {
            // The common end step of every item edit: re-identify the selected rows, rebuild
            // encoder links, repaint the table and flag the screen as unsaved.
            DefineItemsIdentityForSelectedRows();
            menuTable.DefineEncoderBehavior();
            menuTable.Refresh();
            requestScreenSave = true;
        }
        //____________________________________________________________________________
        private static void Pik_selectTone(bool h)
        {
            Sound.Pik1();
        }
        private bool CheckIfItemIsElementType(MENUitem i)//check brief свойство для строки и его наличие среди Project
        {
            // Null-safe: a null item counts as neither element nor device.
            return (i != null && (i.Type == MenuItemType.element || i.Type == MenuItemType.device));
        }
        private void PreparePrintBytes(int val)  //from binary number
        {
            // The raw value is in tenths. Example: 1234 formats as 123.4, and filtering keeps
            // 1234. Print bytes then run from the right: [0]=4, [1]=3 with the point bit, [2]=2,
            // [3]=1, and the rest blank. -57 gives -5.7 and then 7, 5 with the point, and a dash.
            string S = (val / 10M).ToString("F1", Common.culture);  //decimal without point ***.* !!!!
            string h = "";
            for (int n = 0; n < S.Length; n++)//clear alien symbols like backslash dot space е.т.д.
                if (Char.IsDigit(S[n]) || S[n] == '-')
                    h += S[n];

            for (int n = 0; n < printBytes.Length; n++)
            {
                if (n < h.Length)
                {
                    printBytes[n] = DecodeSegmentsFromChar[h[h.Length - n - 1]];
                    // The point goes after the second-rightmost digit unless the selected item has
                    // HideComa. This reads SingleSelectedItem, so the method expects exactly one
                    // selected row.
                    if (n == 1 && !SingleSelectedItem.HideComa) printBytes[n] |= 0b1000_0000;
                }
                else
                {
                    printBytes[n] = 0;
                }
            }
            // A number that fits on the display stops scrolling, so its digits stay aligned.
            if (h.Length <= Digits.Count) shiftBigNumber = 0;
        }
        private void GetItemTextAndColor(MENUitem item, out Color foreColor, out string elm)
        {
            // Defaults to black text showing the brief. Items that are not element or device show
            // a green clock label. An empty brief, an unknown element or an element with an error
            // text turns red, and only the empty case changes the text.
            foreColor = Color.Black;
            elm = item.brief;
            if (!CheckIfItemIsElementType(item))
            {
                elm = TEXT("clock");
                foreColor = Color.Green;
            }
            else if (item.brief == "" || !PROJECT.Elements.ContainsKey(elm) || PROJECT.Elements[elm].error != "")
            {
                if (item.brief == "") elm = TEXT("empty");
                foreColor = Color.IndianRed;
            }
            else
                PROJECT.GetElementNameText_briefORcomment(elm, this.briefView);
        }

        //_____________________ ADD/REMOVE ITEMS __________________________
        private void AddNewScreenItem()
        {
            AddNewScreenItem(MenuItemType.element);
        }

        private bool AddNewScreenItem(MenuItemType T)
        {
            // Refuses when the table already holds more than 255 rows, so a screen can have at
            // most 256 items.
            if (menuTable.Rows.Count > 255)
            {
                mWindow.ShowError(TEXT("menu items count is already maximum"));
                return false;
            }
            menuTable.AddNode(T);
            ConfirmScreenChanges();
            return true;
        }
        //_____________________________________
        private void ShowItemTypeSelectionMenu(Button B)
        {
            // The type menu currently offers only the time item, and its Tag 1 is matched in
            // selectAddItemType_ItemClicked.
            ContextMenuStrip typeMenu = new ContextMenuStrip() { ShowImageMargin = false, ShowCheckMargin = false };
            typeMenu.ItemClicked += new ToolStripItemClickedEventHandler(selectAddItemType_ItemClicked);
            ToolStripItem selectpsuitem = typeMenu.Items.Add(MenuTypesNames[MenuItemType.time]);
            selectpsuitem.Tag = 1;
            typeMenu.Show(B, 0, B.Height);
        }

        private void selectAddItemType_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            // The Tag is unboxed as int, so every entry added to this menu needs an integer Tag.
            switch ((int)e.ClickedItem.Tag)
            {
                case 1: AddNewScreenItem(MenuItemType.time); break;
            }
            Sound.Pik1();
        }
        //___________________________________
        private int GetPanelIndex(Panel P)//indeкс из Digits
        {
            // Returns the position of the panel in Digits. A panel that is not found falls back to
            // digit 0.
            for (int k = 0; k < Digits.Count; k++)
                if (Digits[k].panel == P)
                    return k;
            return 0;
        }
        //_ a link to a existring element
        public void SetScreenReferenceName(string name)
        {
            foreach (DataGridViewRow item in this.menuTable.SelectedRows)
            {
                MENUitem M = (MENUitem)item.Tag;
                // eldest decides what the picked name is bound to. For brief, the item references
                // the element, and the name must exist in PROJECT.Elements. For tracker, the name
                // becomes the tracked element of lamp pointedTracker.
                switch (eldest)
                {
                    case ElementBriefDestination.brief : //adding new elemement!
                        M.brief = name;
                        menuTable.Refresh();
                        ELEMENT el = PROJECT.Elements[name];
                        // Analog inputs become device items and everything else becomes an element
                        // item.
                        if (el.Type == KIND.IN_analog)
                        {
                            M.Type = MenuItemType.device;
                        }
                        else
                        {
                            M.Type = MenuItemType.element;
                        }
                       break;
                    case ElementBriefDestination.tracker :
                         M.lamps[pointedTracker].TrackElement = name;
                        break;
                }
            }
            DefineItemsIdentityForSelectedRows();
            ConfirmScreenChanges();
        }
        //__________________________________________________________________________Buttons array
        private void button_add_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)//item
            {
                AddNewScreenItem();
            }
            else if (e.Button == MouseButtons.Right)//type
            {
                ShowItemTypeSelectionMenu((Button)sender);
            }
        }

        private void button_delete_Click(object sender, EventArgs e)
        {
            // Selected indices are collected from the bottom up, so each removal happens below any
            // index still waiting and never shifts it.
            List<int> deletes = new List<int>();
            //разметити а зтем удалять, иначе сместится список и помнеяняшь правильные страки
            for (int k = menuTable.Rows.Count - 1; k >= 0; k--)
            {
                if (menuTable.Rows[k].Selected)
                    deletes.Add(k);
            }
            while (deletes.Count > 0)
            {
                int p = deletes[0];
                // Removing a row also removes the rows directly after it with a deeper level, that
                // is its children. Example: levels [0,1,1,0] with row 0 selected removes rows 1
                // and 2, then row 0.
                int curlev = ((MENUitem)menuTable.Rows[p].Tag).level;
                //удалить последующие дочерние строки уровня больше - это и есть удаление пункта меню с вложенными, без них он не удалится 
                while (p < menuTable.Rows.Count - 1)
                {
                    if (((MENUitem)menuTable.Rows[p + 1].Tag).level > curlev)
                        menuTable.Rows.RemoveAt(p + 1);
                    else
                        break;
                }
                menuTable.Rows.RemoveAt(p);
                // deletes[0] is always the value just processed, so Remove takes out that entry.
                deletes.Remove(p);
            }
            ConfirmScreenChanges();
        }
        //_________________ tree manipulation  _______________________________________________________________
        private void MenuTree_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // A left click in the rightmost 60 pixels toggles a flag instead of selecting. The
                // first root node toggles the screen's alarm, and any other node toggles its
                // item's timeout. Every left click also points reference picking back at the item
                // brief.
                if (e.X > menuTable.Width - 60) //расшифровка тревог (аларма) и блокировки по таймауту JOUL
                {
                    bool alarm = (e.Node.Parent == null && e.Node.Index == 0);
                    if (alarm)
                        CurrentScreenAdj.AlarmEnabled = !CurrentScreenAdj.AlarmEnabled;
                    else
                    {
                        MENUitem I = (MENUitem)e.Node.Tag;
                        I.TimeoutEnabled = !I.TimeoutEnabled;
                    }
                    ConfirmScreenChanges();
                }
                eldest = ElementBriefDestination.brief;
            }
        }
        private void MenuTree_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            if (e.Node.IsExpanded)
            {
                e.Node.Collapse();
            }
            else
            {
                e.Node.Expand();
            }
        }
        //_________________________________________________________________
        private void DoForAllSelectedItems(forAllSelectedMenuItems execute)
        {
            // Runs the delegate once per selected row's MENUitem. Callers call
            // ConfirmScreenChanges afterwards.
            foreach (DataGridViewRow row in menuTable.SelectedRows)
            {
                MENUitem M = (MENUitem)row.Tag;
                execute(M);
            }
        }

        private void button_LEDrgb_normal_MouseDown(object sender, MouseEventArgs e)
        {
            // Left click steps the normal colour index of the pointed lamp on every selected item,
            // and right click resets it to 0. The index is not wrapped here.
            if (e.Button == MouseButtons.Left)
                DoForAllSelectedItems(delegate (MENUitem M) { M.lamps[pointedTracker].B0.ColorIndex++; });
            else if (e.Button == MouseButtons.Right)
                DoForAllSelectedItems(delegate (MENUitem M) { M.lamps[pointedTracker].B0.ColorIndex = 0; });
            ConfirmScreenChanges();
        }

        private void button_rgb_track_MouseDown(object sender, MouseEventArgs e)
        {
            // Same as the normal colour button, but for the track colour B1.
            if (e.Button == MouseButtons.Left)
                DoForAllSelectedItems(delegate (MENUitem M) { M.lamps[pointedTracker].B1.ColorIndex++; });
            else if (e.Button == MouseButtons.Right)
                DoForAllSelectedItems(delegate (MENUitem M) { M.lamps[pointedTracker].B1.ColorIndex = 0; });
            ConfirmScreenChanges();
        }

        private void Button_timeout_MouseWheel(object sender, MouseEventArgs e)
        {
            RotateTimeoutValue(e.Delta > 0);
        }

        private void RotateTimeoutValue(bool increment)
        {
            // Steps cyclically through timeoutValues and wraps at both ends. A current value that
            // is not in the list gives IndexOf -1, so stepping up lands on the first entry and
            // stepping down lands on the last.
            int indx = timeoutValues.IndexOf(CurrentScreenAdj.Timeout);
            if (increment)
                indx++;
            else
                indx--;
            if (indx < 0)
                indx = timeoutValues.Count - 1;
            else if (indx > timeoutValues.Count - 1)
                indx = 0;
            // Timeout is stored as a byte, so the list entries must fit in 0 to 255.
            CurrentScreenAdj.Timeout = (byte)timeoutValues[indx];
            ConfirmScreenChanges();
        }
        private void button_timeout_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
                RotateTimeoutValue(true);
            else if (e.Button == MouseButtons.Right)
            {
                // Right click sets the timeout to 0 directly, without going through the list.
                CurrentScreenAdj.Timeout = 0;
                ConfirmScreenChanges();
            }
        }
        private MENUitem SingleSelectedItem
        {
            get
            {
                // Null unless exactly one row is selected. The masking in DrawLEDsegments and the
                // wheel editing both rely on this.
                if (menuTable.SelectedRows.Count == 1)
                    return (MENUitem)menuTable.SelectedRows[0].Tag;
                else
                    return null;
            }
        }
        private void PanelSegments_MouseWheel(object sender, MouseEventArgs e)  //rotate BINARY number or DEVICE REG 
        {
            // Wheeling over a digit changes the live value by that digit's weight in raw tenths.
            // Example: on digit 2 the value changes by 10^2 = 100, i.e. 10.0 displayed.
            // Observation mode, masked digits, time items and multiple selections are all ignored.
            if (ObservationMode) return;
            if (SingleSelectedItem == null) return;
            Panel P = (Panel)sender;
            int pind = GetPanelIndex(P);
            if (SingleSelectedItem.MaskEnabled(pind)) return;//masked - no manual control then
            if (SingleSelectedItem.Type == MenuItemType.time) return; //no control on time indicator


            if (PROJECT.Elements.ContainsKey(SingleSelectedItem.brief))
            {
                int weight = (int)(Math.Pow(10, pind));
                // The change goes straight into the owning device's RAM register A, which the next
                // blinker tick displays.
                DEVICE Reporter = PROJECT.Devices[PROJECT.Elements[SingleSelectedItem.brief].Device];
                if (e.Delta > 0)
                    Reporter.RAM[SingleSelectedItem.brief].A += weight;
                else
                    Reporter.RAM[SingleSelectedItem.brief].A -= weight;
            }
        }

        private void RotateBlinker(bool up, bool track)
        {
            ConfirmScreenChanges();
        }

        private void pictureBox_brightness_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
                if (Control.ModifierKeys.HasFlag(Keys.Control))  //segments color for led digits
                {
                    // Ctrl+left click cycles the segment colour index through 0 to 3 and writes it
                    // to the general config file. A plain left click raises brightness and a right
                    // click lowers it.
                    colselindx = (colselindx + 1) & 3;
                    OP.writeParameterToGeneralConfigFile(colselindx.ToString(), "segmentsColor:");
                }
                else
                    ChangeBrightness(true);
            else if (e.Button == MouseButtons.Right)
                ChangeBrightness(false);
        }

        private void PictureBox_brightness_MouseWheel(object sender, MouseEventArgs e)
        {
            ChangeBrightness(e.Delta > 0);
        }

        private void ChangeBrightness(bool increment)
        {
            // Steps that would leave the range between minimumBrightness and maximumBrightness are
            // dropped silently, with no redraw, sound or save flag.
            if (increment)
            {
                int a = CurrentScreenAdj.Brightness + 1;
                if (a > SCREEN.maximumBrightness) return;
                CurrentScreenAdj.Brightness = a;
            }
            else
            {
                int a = CurrentScreenAdj.Brightness - 1;
                if (a < SCREEN.minimumBrightness) return;
                CurrentScreenAdj.Brightness = a;
            }

            DrawScreenBrightnessBar();
            Sound.Pik1();
            requestScreenSave = true;
        }

        private void Button_encoder_MouseWheel(object sender, MouseEventArgs e)
        {
            // With nothing selected, the wheel first selects the top visible row.
            if (menuTable.SelectedRows.Count == 0)
                menuTable.Rows[menuTable.FirstDisplayedScrollingRowIndex].Selected = true;
            else
            {
                int ind = menuTable.SelectedRows[0].Index;
                MENUitem I = (MENUitem)menuTable.Rows[ind].Tag;
                menuTable.ClearSelection();
                // Emulates the encoder: wheel down moves the knob image back and selects the row
                // stored in the item's CW, and wheel up moves it forward and selects CCW. Both
                // image steps wrap around the image list.
                if (e.Delta < 0)
                {
                    button_encoder.ImageIndex--;
                    if (button_encoder.ImageIndex < 0)
                        button_encoder.ImageIndex = button_encoder.ImageList.Images.Count - 1;
                    menuTable.Rows[(int)I.CW].Selected = true;
                }
                else
                {
                    if (button_encoder.ImageIndex < button_encoder.ImageList.Images.Count - 1)
                        button_encoder.ImageIndex++;
                    else
                        button_encoder.ImageIndex = 0;
                    menuTable.Rows[(int)I.CCW].Selected = true;
                }
                Sound.Pik2();
            }
        }

        private void Button_rgb_MouseWheel(object sender, MouseEventArgs e)
        {
            ConfirmScreenChanges();
        }

        private void EditBox_screenName_KeyPress(object sender, KeyPressEventArgs e)
        {
            EditBox EB = (EditBox)sender;
            // On Enter, an empty name is accepted only if the name was already empty; otherwise a
            // fail sound plays and editing continues. A non-empty name ends editing and flags a
            // save only when the text changed.
            if (e.KeyChar == '\r')
            {
                if (EB.Text == "")
                {
                    if (EB.textBeforeEditing == "")
                        EB.StopEditing();
                    else
                        Sound.Fail();
                }
                else
                {
                    if (EB.Text != EB.textBeforeEditing)
                    {
                        requestScreenSave = true;
                        Sound.Pik1();
                    }
                    EB.StopEditing();
                }
            }
            else if (e.KeyChar == (char)Keys.Escape)
            {
                // Escape ends editing and puts back the text from before editing.
                EB.StopEditing();
                EB.Text = EB.textBeforeEditing;
            }
        }

        private void button_screenItemLeft_MouseDown(object sender, MouseEventArgs e)
        {
            // Moves every selected item one level up, then confirms the change.
            DoForAllSelectedItems(delegate (MENUitem M) { M.level--; });
            ConfirmScreenChanges();
        }

        private void button_screenItemRight_MouseDown(object sender, MouseEventArgs e)
        {
            // Moves every selected item one level deeper, then confirms the change.
            DoForAllSelectedItems(delegate (MENUitem M) { M.level++; });
            ConfirmScreenChanges();
        }

        private void Button_up_MouseDown(object sender, MouseEventArgs e)
        {
            // Calls SwapMenuItems with a step of -1.
            SwapMenuItems(-1);
        }
    }
}
