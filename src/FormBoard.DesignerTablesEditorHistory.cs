/*
 * Builds the look and event wiring for four areas of the board form: the device table (devtable),
 * the formula editor panel with its search strip and keypad, the history strip (panel_chronology
 * with outputW and two arrow buttons), and the scenario grid (dgv_scenario). Nothing here loads
 * data. It only gives controls their styles, sizes, positions, parents and handlers, and the
 * handlers are methods of the same partial class. Several handlers are shared: every keypad button
 * goes to buttonMath_Click, both close buttons use the button_extras hover pair, and both grids
 * use dgvX_MouseEnter/dgvX_MouseLeave. Any change to one of those handlers therefore affects every
 * control wired to it.
 */
namespace base5
{
    using libR5;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public partial class FormBoard : eForm
    {
        /// <summary>
        /// Only sets properties and handlers; all referenced controls must already be constructed.
        /// </summary>
        private void InitializeTablesEditorAndHistory()
        {
            // Images and the image-list stream for the keypad are looked up by string key in the
            // FormBoard resource set. A key that is not present gives null, so renaming a control
            // without renaming its resource entry leaves that button without an image and raises
            // no error at this point.
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FormBoard));
            // Each style object below is handed to exactly one owner: a column, a grid's rows, a
            // grid's headers, or a grid's cells. A style is a shared reference, so giving one
            // instance to two owners would make a later change to it appear in both.
            DataGridViewCellStyle dataGridViewCellStyle16 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle17 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle18 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle19 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle20 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle24 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle30 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle31 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle32 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle33 = new DataGridViewCellStyle();

            // These three styles belong to the device table's device, program and memory columns.
            // Each sets only a transparent selection back colour and inherits everything else.
            DataGridViewCellStyle dataGridViewCellStyle_deviceGP = new DataGridViewCellStyle();
            DataGridViewCellStyle DataGridViewCellStyleColumn_pflash = new DataGridViewCellStyle();
            DataGridViewCellStyle DataGridViewCellStyleColumn_pram = new DataGridViewCellStyle();

            // The icon column centres its content and keeps a white selection background, so a
            // selected row does not recolour this cell's background.
            dataGridViewCellStyle16.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle16.SelectionBackColor = Color.White;
            icon.DefaultCellStyle = dataGridViewCellStyle16;
            icon.HeaderText = "0";
            // MinimumWidth equals Width (22) while Resizable is True, so the user can drag the
            // column wider but never narrower than its starting size.
            icon.MinimumWidth = 22;
            icon.Name = "icon";
            icon.Resizable = DataGridViewTriState.True;
            icon.Width = 22;

            // With AutoSizeMode None the column keeps its fixed 25 pixels whatever autosize mode
            // its grid uses.
            devnum.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            devnum.HeaderText = "dev";
            devnum.Name = "devnum";
            devnum.Width = 25;

            brief.HeaderText = "ref";
            brief.Name = "brief";
            brief.Width = 60;

            // Fill gives this column whatever width the fixed columns leave over. MinimumWidth 50
            // stops it from collapsing to nothing when the grid narrows.
            comment.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            comment.HeaderText = "comment";
            comment.MinimumWidth = 50;
            comment.Name = "comment";

            unit.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            // The unit column's own style aligns its text middle-left instead of using the grid's
            // default alignment.
            dataGridViewCellStyle17.Alignment = DataGridViewContentAlignment.MiddleLeft;
            unit.DefaultCellStyle = dataGridViewCellStyle17;
            unit.HeaderText = "unit";
            unit.Name = "unit";
            unit.Width = 50;

            // watch, past and value share one layout: 70 pixels wide, with the minimum equal to
            // the width, not user-resizable and not sortable. This keeps the three value columns
            // lined up whatever the user does with the others.
            watch.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            watch.HeaderText = "watch";
            watch.MinimumWidth = 70;
            watch.Name = "watch";
            watch.Resizable = DataGridViewTriState.False;
            // NotSortable means a click on this header never reorders rows, so the row order set
            // by code is preserved.
            watch.SortMode = DataGridViewColumnSortMode.NotSortable;
            watch.Width = 70;

            past.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            past.HeaderText = "past";
            past.MinimumWidth = 70;
            past.Name = "past";
            past.Resizable = DataGridViewTriState.False;
            past.SortMode = DataGridViewColumnSortMode.NotSortable;
            past.Width = 70;

            // The value column repeats the watch/past layout and adds middle-left text alignment
            // through its own style.
            value.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle18.Alignment = DataGridViewContentAlignment.MiddleLeft;
            value.DefaultCellStyle = dataGridViewCellStyle18;
            value.HeaderText = "value";
            value.MinimumWidth = 70;
            value.Name = "value";
            value.Resizable = DataGridViewTriState.False;
            value.SortMode = DataGridViewColumnSortMode.NotSortable;
            value.Width = 70;

            // port is a fixed 80-pixel column with default resizing and sorting.
            port.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            port.HeaderText = "port";
            port.Name = "port";
            port.Width = 80;


            // AllowDrop is what makes the grid raise DragEnter and DragDrop at all. Without it the
            // drag handlers wired below would never run.
            devtable.AllowDrop = true;
            // Users can neither add nor delete rows, so every row in the device table comes from
            // code.
            devtable.AllowUserToAddRows = false;
            devtable.AllowUserToDeleteRows = false;
            // Anchored top, left and right: the grid's width follows the form while its height
            // stays at 61 pixels.
            devtable.Anchor = (AnchorStyles)(AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
            devtable.BackgroundColor = Color.WhiteSmoke;
            // Only horizontal lines separate cells, and the gridlines use the Gainsboro colour set
            // below.
            devtable.CellBorderStyle = DataGridViewCellBorderStyle.SingleHorizontal;
            devtable.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Sunken;
            // Header style: centred grey text on Gainsboro. Its selection colours equal its normal
            // colours, so headers look the same whether or not their column is selected.
            dataGridViewCellStyle19.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle19.BackColor = Color.Gainsboro;
            dataGridViewCellStyle19.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            dataGridViewCellStyle19.ForeColor = Color.Gray;
            dataGridViewCellStyle19.SelectionBackColor = Color.Gainsboro;
            dataGridViewCellStyle19.SelectionForeColor = Color.Gray;
            // Header text may wrap. However, the header height is fixed at 24 pixels and cannot be
            // resized by the user, as set just after this.
            dataGridViewCellStyle19.WrapMode = DataGridViewTriState.True;
            devtable.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle19;
            devtable.ColumnHeadersHeight = 24;
            devtable.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            // The array order is the left-to-right display order. Columns are added before their
            // own properties are set further down. That works because the grid holds the same
            // column objects, so those later settings still apply. A null field in this array
            // makes AddRange throw.
            devtable.Columns.AddRange(new DataGridViewColumn[] { this.pnumber, this.pdevice, this.pflash, this.pram, this.clock, this.pload ,this.scan,this.alive,this.connect});
            // Cells enter edit mode only when code starts an edit. Clicks, typing and F2 never
            // begin one.
            devtable.EditMode = DataGridViewEditMode.EditProgrammatically;
            // Header visual styles are switched off; without this the custom header colours above
            // would be replaced by the theme's header look.
            devtable.EnableHeadersVisualStyles = false;
            devtable.GridColor = Color.Gainsboro;
            devtable.Location = new Point(21, 15);
            // MultiSelect false together with FullRowSelect means exactly one whole row is
            // selected at a time, so devtable_SelectionChanged always sees at most one selected
            // row.
            devtable.MultiSelect = false;
            devtable.Name = "devtable";
            // Row cells are centred black on white, and the selected row turns Thistle. This
            // row-level style sits above column styles in the grid's style inheritance.
            dataGridViewCellStyle20.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle20.BackColor = Color.White;
            dataGridViewCellStyle20.ForeColor = Color.Black;
            dataGridViewCellStyle20.SelectionBackColor = Color.Thistle;
            dataGridViewCellStyle20.SelectionForeColor = Color.Black;
            devtable.RowsDefaultCellStyle = dataGridViewCellStyle20;
            // Rows created from the template start read-only. With programmatic edit mode, code
            // that wants to edit a cell must clear ReadOnly first, because BeginEdit returns false
            // on a read-only cell.
            devtable.RowTemplate.ReadOnly = true;
            devtable.RowTemplate.Resizable = DataGridViewTriState.False;
            // No scroll bars are shown, and the row headers are hidden, so the first column starts
            // at the grid's left edge.
            devtable.ScrollBars = ScrollBars.None;
            devtable.RowHeadersVisible = false;
            devtable.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            // 80 by 61 is only the starting size. The left/right anchor stretches the width at run
            // time, and of the 61 pixels height, 24 go to the header.
            devtable.Size = new Size(80, 61);
            devtable.TabIndex = 422;

            // Mouse-down, mouse-move, mouse-up and GiveFeedback are wired together with the drag
            // events, so drag operations can start from and end on this grid. CellValueChanged
            // also fires when code writes a cell value, not only after a user edit.
            devtable.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(devtable_CellDoubleClick);
            devtable.CellMouseDown += new DataGridViewCellMouseEventHandler(devtable_CellMouseDown);
            devtable.CellMouseEnter += new DataGridViewCellEventHandler(devtable_CellMouseEnter);
            devtable.CellMouseLeave += new System.Windows.Forms.DataGridViewCellEventHandler(devtable_CellMouseLeave);
            devtable.CellMouseUp += new DataGridViewCellMouseEventHandler(Devtable_CellMouseUp);
            devtable.CellPainting += new DataGridViewCellPaintingEventHandler(devtable_CellPainting);
            devtable.CellValueChanged += new DataGridViewCellEventHandler(devtable_CellValueChanged);
            devtable.SelectionChanged += new EventHandler(devtable_SelectionChanged);
            devtable.DragDrop += new DragEventHandler(devtable_DragDrop);
            devtable.DragEnter += new DragEventHandler(devTable_DragEnter);
            devtable.GiveFeedback += new GiveFeedbackEventHandler(devtable_GiveFeedback);
            // dgvX_MouseEnter and dgvX_MouseLeave are shared with dgv_scenario. The handler
            // receives the grid as sender, which is the only way it can tell which grid the
            // pointer entered or left.
            devtable.MouseEnter += new EventHandler(dgvX_MouseEnter);
            devtable.MouseLeave += new EventHandler(dgvX_MouseLeave);
            devtable.MouseMove += new MouseEventHandler(devtable_MouseMove);

            // The first device-table column has a blank header and a fixed 20-pixel width that
            // cannot be resized or sorted.
            this.pnumber.HeaderText = "";
            this.pnumber.Name = "pnumber";
            this.pnumber.Resizable = DataGridViewTriState.False;
            this.pnumber.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.pnumber.Width = 20;

            // The device column's style only makes the selection background transparent.
            dataGridViewCellStyle_deviceGP.SelectionBackColor = Color.Transparent;

            // device and work are the two Fill columns in this grid. device has FillWeight 60 and
            // work keeps the default weight of 100, so spare width is split 60:100. For example,
            // 160 spare pixels give about 60 to device and 100 to work.
            this.pdevice.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.pdevice.DefaultCellStyle = dataGridViewCellStyle_deviceGP;
            // A 1-pixel divider is drawn at the right edge of the device, program and memory
            // columns, setting them apart from their neighbours.
            this.pdevice.DividerWidth = 1;
            this.pdevice.FillWeight = 60F;
            this.pdevice.HeaderText = "device";
            this.pdevice.Name = "pdevice";
            this.pdevice.Resizable = DataGridViewTriState.False;
            this.pdevice.SortMode = DataGridViewColumnSortMode.NotSortable;

            // The program column uses its own style and a fixed 60-pixel width, not resizable and
            // not sortable.
            DataGridViewCellStyleColumn_pflash.SelectionBackColor = Color.Transparent;
            this.pflash.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            this.pflash.DefaultCellStyle = DataGridViewCellStyleColumn_pflash;
            this.pflash.DividerWidth = 1;
            this.pflash.HeaderText = "program";
            this.pflash.Name = "pflash";
            this.pflash.Resizable = DataGridViewTriState.False;
            this.pflash.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.pflash.Width = 60;

            // The memory column mirrors the program column: its own transparent-selection style,
            // 60 pixels, a divider, and fixed size.
            DataGridViewCellStyleColumn_pram.SelectionBackColor = Color.Transparent;
            this.pram.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            this.pram.DefaultCellStyle = DataGridViewCellStyleColumn_pram;
            this.pram.DividerWidth = 1;
            this.pram.HeaderText = "memory";
            this.pram.Name = "pram";
            this.pram.Resizable = DataGridViewTriState.False;
            this.pram.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.pram.Width = 60;

            // clock sets no Resizable value, so it inherits the grid's column-resizing setting,
            // unlike the fixed columns around it.
            this.clock.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            this.clock.HeaderText = "clock";
            this.clock.Name = "clock";
            this.clock.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.clock.Width = 60;

            // The workload column is a fixed 60-pixel column that cannot be resized or sorted.
            this.pload.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            this.pload.HeaderText = "workload";
            this.pload.Name = "pload";
            this.pload.Resizable = DataGridViewTriState.False;
            this.pload.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.pload.Width = 60;

            // scan is the widest fixed column at 80 pixels.
            this.scan.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            this.scan.HeaderText = "scan";
            this.scan.Name = "scan";
            this.scan.Resizable = DataGridViewTriState.False;
            this.scan.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.scan.Width = 80;

            // The work column fills the remaining space together with device, using the default
            // fill weight (see the device column).
            this.alive.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.alive.HeaderText = "work";
            this.alive.Name = "alive";
            this.alive.SortMode = DataGridViewColumnSortMode.NotSortable;

            // connection sets neither AutoSizeMode nor Width. It keeps the library's default
            // column width and follows the grid's autosize mode.
            this.connect.HeaderText = "connection";
            this.connect.Name = "connect";
            this.connect.Resizable = DataGridViewTriState.False;
            this.connect.SortMode = DataGridViewColumnSortMode.NotSortable;

            // The editor panel is anchored on all four sides, so it grows with the form. Its
            // top-right-anchored children keep their distance from the right edge, while the
            // formula box stretches.
            panel_editor.Anchor = (AnchorStyles)(AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
            panel_editor.BackColor = Color.Silver;
            panel_editor.BorderStyle = BorderStyle.FixedSingle;
            // Add order sets z-order: the first control added sits on top. panel_search, at 12,37
            // and 135 by 75, lies inside the formula box's area (3,3, 152 by 131), so adding it
            // first keeps it drawn over the box. The many keypad buttons share TabIndex 339, and
            // tab-order ties are broken by this same order.
            panel_editor.Controls.Add(this.panel_search);
            panel_editor.Controls.Add(this.label_editEpisodeNumber);
            panel_editor.Controls.Add(this.button_closeEditor);
            panel_editor.Controls.Add(this.button_setmark);
            panel_editor.Controls.Add(this.button_extendedAsm);
            panel_editor.Controls.Add(this.button_rightP);
            panel_editor.Controls.Add(this.button_OR);
            panel_editor.Controls.Add(this.button_AND);
            panel_editor.Controls.Add(this.button_leftP);
            panel_editor.Controls.Add(this.button_minus);
            panel_editor.Controls.Add(this.button_div);
            panel_editor.Controls.Add(this.button_mult);
            panel_editor.Controls.Add(this.button_plus);
            panel_editor.Controls.Add(this.button_conditionEQ);
            panel_editor.Controls.Add(this.editBox_Formula);
            panel_editor.Controls.Add(this.button_conditionNE);
            panel_editor.Controls.Add(this.button_digit0);
            panel_editor.Controls.Add(this.button_digit1);
            panel_editor.Controls.Add(this.button_conditionLE);
            panel_editor.Controls.Add(this.button_digit2);
            panel_editor.Controls.Add(this.button_conditionGE);
            panel_editor.Controls.Add(this.button_digit3);
            panel_editor.Controls.Add(this.button_conditionLS);
            panel_editor.Controls.Add(this.button_digit4);
            panel_editor.Controls.Add(this.button_conditionGT);
            panel_editor.Controls.Add(this.button_digit5);
            panel_editor.Controls.Add(this.button_quest);
            panel_editor.Controls.Add(this.button_digit6);
            panel_editor.Controls.Add(this.buttonComa);
            panel_editor.Controls.Add(this.button_digit7);
            panel_editor.Controls.Add(this.button_digit9);
            panel_editor.Controls.Add(this.button_del);
            panel_editor.Controls.Add(this.button_digit8);
            // The panel's top is at 222 + 59 = 281 pixels. Its all-side anchor then keeps these
            // margins as the form resizes.
            panel_editor.Location = new System.Drawing.Point(8, 222 + 59);
            panel_editor.Name = "panel_editor";
            // At 340 by 140 the panel holds the formula box on the left (x 3 to 155) and the
            // keypad and operator columns from x 161 to 332.
            panel_editor.Size = new System.Drawing.Size(340, 140);
            panel_editor.TabIndex = 428;
            //
            // panel_search
            //
            this.panel_search.Anchor = (AnchorStyles)(AnchorStyles.Top | AnchorStyles.Right);
            // The search strip holds a find combo with a replace-all button beside it, and a
            // replace text box with a close button beside it. It is anchored top-right so it stays
            // in the same place relative to the right edge.
            this.panel_search.BackColor = Color.LightSteelBlue;
            this.panel_search.Controls.Add(this.comboBox_find);
            this.panel_search.Controls.Add(this.button_replaceAll);
            this.panel_search.Controls.Add(this.button_closeSearch);
            this.panel_search.Controls.Add(this.textBox_replace);
            this.panel_search.Location = new System.Drawing.Point(12, 37);
            this.panel_search.Name = "panel_search";
            this.panel_search.Size = new System.Drawing.Size(135, 75);
            this.panel_search.TabIndex = 430;
            //
            // comboBox_find
            //
            this.comboBox_find.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            this.comboBox_find.AutoCompleteSource = AutoCompleteSource.CustomSource;
            this.comboBox_find.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.comboBox_find.FormattingEnabled = true;
            this.comboBox_find.Location = new Point(4, 7);
            this.comboBox_find.Name = "comboBox_find";
            this.comboBox_find.Size = new Size(88, 21);
            this.comboBox_find.TabIndex = 462;
            // DropDown and DropDownClosed bracket the list being open, so the pair of handlers can
            // act when the list opens and again when it closes.
            this.comboBox_find.DropDown += new EventHandler(this.comboBox_find_DropDown);
            this.comboBox_find.DropDownClosed += new EventHandler(this.comboBox_find_DropDownClosed);
            //
            // button_replaceAll
            //
            this.button_replaceAll.BackColor = Color.Transparent;
            // Flat style with no border, and with transparent hover and press colours, leaves only
            // the image visible. The button gives no colour feedback on hover or press.
            this.button_replaceAll.FlatAppearance.BorderSize = 0;
            this.button_replaceAll.FlatAppearance.MouseDownBackColor = Color.Transparent;
            this.button_replaceAll.FlatAppearance.MouseOverBackColor = Color.Transparent;
            this.button_replaceAll.FlatStyle = FlatStyle.Flat;
            this.button_replaceAll.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, ((byte)(204)));
            this.button_replaceAll.ForeColor = Color.Black;
            // This image comes from a typed resource property rather than a GetObject key, so a
            // missing resource shows up as a build error instead of a null image.
            this.button_replaceAll.Image = global::base5.Properties.Resources.replace_b2;
            this.button_replaceAll.Location = new Point(98, 39);
            this.button_replaceAll.Name = "button_replaceAll";
            this.button_replaceAll.Size = new Size(29, 29);
            this.button_replaceAll.TabIndex = 461;
            this.button_replaceAll.Tag = "";
            this.button_replaceAll.UseVisualStyleBackColor = false;
            this.button_replaceAll.Click += new EventHandler(this.button_replaceAll_Click);
            //
            // button_closeSearch
            //
            this.button_closeSearch.BackColor = Color.Transparent;
            this.button_closeSearch.FlatAppearance.BorderSize = 0;
            this.button_closeSearch.FlatAppearance.MouseDownBackColor = Color.Transparent;
            this.button_closeSearch.FlatAppearance.MouseOverBackColor = Color.Transparent;
            this.button_closeSearch.FlatStyle = FlatStyle.Flat;
            this.button_closeSearch.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, ((byte)(204)));
            this.button_closeSearch.ForeColor = Color.Black;
            // Both close buttons draw image 0 of imageList_exitButton and share the button_extras
            // hover handlers. A change to that image list or those handlers affects the search
            // strip and the editor panel together.
            this.button_closeSearch.ImageIndex = 0;
            this.button_closeSearch.ImageList = this.imageList_exitButton;
            this.button_closeSearch.Location = new Point(98, 4);
            this.button_closeSearch.Name = "button_closeSearch";
            this.button_closeSearch.Size = new Size(29, 29);
            this.button_closeSearch.TabIndex = 460;
            this.button_closeSearch.Tag = "";
            this.button_closeSearch.UseVisualStyleBackColor = false;
            this.button_closeSearch.Click += new EventHandler(this.button_closeSearch_Click);
            this.button_closeSearch.MouseEnter += new EventHandler(this.button_extras_MouseEnter);
            this.button_closeSearch.MouseLeave += new EventHandler(this.button_extras_MouseLeave);
            //
            // textBox_replace
            //
            this.textBox_replace.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            // The replace box sits under the find combo at the same 88-pixel width. TabIndex 1
            // orders it only within panel_search.
            this.textBox_replace.Location = new Point(4, 43);
            this.textBox_replace.Name = "textBox_replace";
            this.textBox_replace.Size = new Size(88, 20);
            this.textBox_replace.TabIndex = 1;
            //
            // label_editEpisodeNumber
            //
            this.label_editEpisodeNumber.Anchor = (AnchorStyles)(AnchorStyles.Bottom | AnchorStyles.Right);
            this.label_editEpisodeNumber.BackColor = Color.PaleGoldenrod;
            this.label_editEpisodeNumber.BorderStyle = BorderStyle.FixedSingle;
            this.label_editEpisodeNumber.ForeColor = Color.Black;
            this.label_editEpisodeNumber.Location = new Point(105, 111);
            this.label_editEpisodeNumber.Name = "label_editEpisodeNumber";
            this.label_editEpisodeNumber.Size = new Size(48, 17);
            this.label_editEpisodeNumber.TabIndex = 460;
            this.label_editEpisodeNumber.Text = "0275";
            this.label_editEpisodeNumber.TextAlign = ContentAlignment.MiddleCenter;
            this.label_editEpisodeNumber.Click += new EventHandler(this.label_editEpisodeNumber_Click);
            //
            // button_closeEditor
            //
            this.button_closeEditor.Anchor = (AnchorStyles)(AnchorStyles.Top | AnchorStyles.Right);
            this.button_closeEditor.BackColor = Color.Transparent;
            this.button_closeEditor.FlatAppearance.BorderSize = 0;
            this.button_closeEditor.FlatAppearance.MouseDownBackColor = Color.Transparent;
            this.button_closeEditor.FlatAppearance.MouseOverBackColor = Color.Transparent;
            this.button_closeEditor.FlatStyle = FlatStyle.Flat;
            this.button_closeEditor.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, ((byte)(204)));
            this.button_closeEditor.ForeColor = Color.Black;
            this.button_closeEditor.ImageIndex = 0;
            this.button_closeEditor.ImageList = this.imageList_exitButton;
            this.button_closeEditor.Location = new Point(301, -3);
            this.button_closeEditor.Name = "button_closeEditor";
            this.button_closeEditor.Size = new Size(29, 29);
            this.button_closeEditor.TabIndex = 459;
            this.button_closeEditor.Tag = "";
            this.button_closeEditor.UseVisualStyleBackColor = false;
            this.button_closeEditor.Click += new EventHandler(this.button_closeEditor_Click);
            this.button_closeEditor.MouseEnter += new EventHandler(this.button_extras_MouseEnter);
            this.button_closeEditor.MouseLeave += new EventHandler(this.button_extras_MouseLeave);
            //
            // button_setmark
            //
            this.button_setmark.Anchor = (AnchorStyles)(AnchorStyles.Top | AnchorStyles.Right);
            this.button_setmark.BackColor = Color.DarkGray;
            this.button_setmark.FlatStyle = FlatStyle.Flat;
            this.button_setmark.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.button_setmark.ForeColor = Color.Black;
            this.button_setmark.Location = new Point(258, 3);
            this.button_setmark.Name = "button_setmark";
            this.button_setmark.Size = new Size(37, 22);
            this.button_setmark.TabIndex = 398;
            this.button_setmark.Tag = ":";
            this.button_setmark.Text = "set :";
            this.button_setmark.UseVisualStyleBackColor = false;
            this.button_setmark.Click += new EventHandler(this.buttonMath_Click);
            //
            // button_extendedAsm
            //
            this.button_extendedAsm.Anchor = (AnchorStyles)(AnchorStyles.Top | AnchorStyles.Right);
            this.button_extendedAsm.BackColor = Color.DarkGray;
            this.button_extendedAsm.FlatStyle = FlatStyle.Flat;
            this.button_extendedAsm.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.button_extendedAsm.ForeColor = Color.Black;
            this.button_extendedAsm.Location = new Point(197, 3);
            this.button_extendedAsm.Name = "button_extendedAsm";
            this.button_extendedAsm.Size = new Size(58, 22);
            this.button_extendedAsm.TabIndex = 394;
            this.button_extendedAsm.Tag = "";
            this.button_extendedAsm.Text = "get data";
            this.button_extendedAsm.UseVisualStyleBackColor = false;
            this.button_extendedAsm.MouseClick += new MouseEventHandler(this.button_extendedAsm_MouseClick);
            //
            // button_rightP
            //
            this.button_rightP.Anchor = (AnchorStyles)(AnchorStyles.Top | AnchorStyles.Right);
            this.button_rightP.BackColor = Color.LightSteelBlue;
            this.button_rightP.FlatStyle = FlatStyle.Flat;
            this.button_rightP.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, ((byte)(204)));
            this.button_rightP.Image = ((Image)(resources.GetObject("button_rightP.Image")));
            this.button_rightP.Location = new Point(272, 30);
            this.button_rightP.Name = "button_rightP";
            this.button_rightP.Size = new Size(22, 22);
            this.button_rightP.TabIndex = 339;
            this.button_rightP.Tag = ")";
            this.button_rightP.UseVisualStyleBackColor = false;
            this.button_rightP.Click += new EventHandler(this.buttonMath_Click);
            //
            // button_OR
            //
            this.button_OR.Anchor = (AnchorStyles)(AnchorStyles.Top | AnchorStyles.Right);
            this.button_OR.BackColor = Color.Tan;
            this.button_OR.FlatStyle = FlatStyle.Flat;
            this.button_OR.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, ((byte)(204)));
            this.button_OR.Location = new Point(272, 57);
            this.button_OR.Name = "button_OR";
            this.button_OR.Size = new Size(22, 22);
            this.button_OR.TabIndex = 339;
            this.button_OR.Tag = "|";
            this.button_OR.Text = "|";
            this.button_OR.UseVisualStyleBackColor = false;
            this.button_OR.Click += new EventHandler(this.buttonMath_Click);
            //
            // button_AND
            //
            this.button_AND.Anchor = (AnchorStyles)(AnchorStyles.Top | AnchorStyles.Right);
            this.button_AND.BackColor = Color.Tan;
            this.button_AND.FlatStyle = FlatStyle.Flat;
            this.button_AND.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, ((byte)(204)));
            this.button_AND.Image = ((Image)(resources.GetObject("button_AND.Image")));
            this.button_AND.Location = new Point(244, 57);
            this.button_AND.Name = "button_AND";
            this.button_AND.Size = new Size(23, 21);
            this.button_AND.TabIndex = 339;
            this.button_AND.Tag = "&";
            // UseMnemonic false stops an ampersand in Text from being treated as an access-key
            // prefix and hidden. The symbol this button stands for is kept in its Tag.
            this.button_AND.UseMnemonic = false;
            this.button_AND.UseVisualStyleBackColor = false;
            this.button_AND.Click += new EventHandler(this.buttonMath_Click);
            //
            // button_leftP
            //
            this.button_leftP.Anchor = (AnchorStyles)(AnchorStyles.Top | AnchorStyles.Right);
            this.button_leftP.BackColor = Color.LightSteelBlue;
            this.button_leftP.FlatStyle = FlatStyle.Flat;
            this.button_leftP.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, ((byte)(204)));
            this.button_leftP.Image = ((Image)(resources.GetObject("button_leftP.Image")));
            this.button_leftP.Location = new Point(245, 30);
            this.button_leftP.Name = "button_leftP";
            this.button_leftP.Size = new Size(22, 22);
            this.button_leftP.TabIndex = 339;
            this.button_leftP.Tag = "(";
            this.button_leftP.UseVisualStyleBackColor = false;
            this.button_leftP.Click += new EventHandler(this.buttonMath_Click);
            //
            // button_minus
            //
            this.button_minus.Anchor = (AnchorStyles)(AnchorStyles.Top | AnchorStyles.Right);
            this.button_minus.BackColor = Color.DarkSeaGreen;
            this.button_minus.FlatStyle = FlatStyle.Flat;
            this.button_minus.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, ((byte)(204)));
            this.button_minus.Image = ((Image)(resources.GetObject("button_minus.Image")));
            this.button_minus.Location = new Point(272, 111);
            this.button_minus.Name = "button_minus";
            this.button_minus.Size = new Size(22, 22);
            this.button_minus.TabIndex = 339;
            this.button_minus.Tag = "-";
            this.button_minus.UseVisualStyleBackColor = false;
            this.button_minus.Click += new EventHandler(this.buttonMath_Click);
            //
            // button_div
            //
            this.button_div.Anchor = (AnchorStyles)(AnchorStyles.Top | AnchorStyles.Right);
            this.button_div.BackColor = Color.DarkSeaGreen;
            this.button_div.FlatStyle = FlatStyle.Flat;
            this.button_div.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, ((byte)(204)));
            this.button_div.Image = ((Image)(resources.GetObject("button_div.Image")));
            this.button_div.Location = new Point(272, 84);
            this.button_div.Name = "button_div";
            this.button_div.Size = new Size(22, 22);
            this.button_div.TabIndex = 339;
            this.button_div.Tag = "/";
            this.button_div.UseVisualStyleBackColor = false;
            this.button_div.Click += new EventHandler(this.buttonMath_Click);
            //
            // button_mult
            //
            this.button_mult.Anchor = (AnchorStyles)(AnchorStyles.Top | AnchorStyles.Right);
            this.button_mult.BackColor = Color.DarkSeaGreen;
            this.button_mult.FlatStyle = FlatStyle.Flat;
            this.button_mult.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, ((byte)(204)));
            this.button_mult.Image = ((Image)(resources.GetObject("button_mult.Image")));
            this.button_mult.Location = new Point(244, 84);
            this.button_mult.Name = "button_mult";
            this.button_mult.Size = new Size(22, 22);
            this.button_mult.TabIndex = 339;
            this.button_mult.Tag = "*";
            this.button_mult.UseVisualStyleBackColor = false;
            this.button_mult.Click += new EventHandler(this.buttonMath_Click);
            //
            // button_plus
            //
            this.button_plus.Anchor = (AnchorStyles)(AnchorStyles.Top | AnchorStyles.Right);
            this.button_plus.BackColor = Color.DarkSeaGreen;
            this.button_plus.FlatStyle = FlatStyle.Flat;
            this.button_plus.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, ((byte)(204)));
            this.button_plus.Image = ((Image)(resources.GetObject("button_plus.Image")));
            this.button_plus.Location = new Point(245, 112);
            this.button_plus.Name = "button_plus";
            this.button_plus.Size = new Size(22, 22);
            this.button_plus.TabIndex = 339;
            this.button_plus.Tag = "+";
            this.button_plus.UseVisualStyleBackColor = false;
            this.button_plus.Click += new EventHandler(this.buttonMath_Click);
            //
            // button_conditionEQ
            //
            this.button_conditionEQ.Anchor = (AnchorStyles)(AnchorStyles.Top | AnchorStyles.Right);
            this.button_conditionEQ.BackColor = Color.DarkKhaki;
            this.button_conditionEQ.FlatStyle = FlatStyle.Flat;
            this.button_conditionEQ.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, ((byte)(204)));
            this.button_conditionEQ.Image = ((Image)(resources.GetObject("button_conditionEQ.Image")));
            this.button_conditionEQ.Location = new Point(300, 119);
            this.button_conditionEQ.Name = "button_conditionEQ";
            this.button_conditionEQ.Size = new Size(32, 16);
            this.button_conditionEQ.TabIndex = 339;
            this.button_conditionEQ.Tag = "=";
            this.button_conditionEQ.UseVisualStyleBackColor = false;
            this.button_conditionEQ.Click += new EventHandler(this.buttonMath_Click);
            //
            // editBox_Formula
            //
            this.editBox_Formula.Anchor = (AnchorStyles)(AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
            this.editBox_Formula.BackColor = Color.White;
            this.editBox_Formula.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.editBox_Formula.ForeColor = Color.Black;
            this.editBox_Formula.Location = new Point(3, 3);
            this.editBox_Formula.Name = "editBox_Formula";
            this.editBox_Formula.Size = new Size(152, 131);
            this.editBox_Formula.TabIndex = 0;
            // Text is assigned before EditWindow_TextChanged is subscribed on the following lines,
            // so that handler does not run for this starting content.
            this.editBox_Formula.Text = "5*7-567.8";
            // MouseDown fires on the press and MouseClick after the release. KeyPress sees only
            // character keys, while the keypad buttons insert their symbols through
            // buttonMath_Click instead.
            this.editBox_Formula.MouseClick += new MouseEventHandler(this.windEdit_MouseClick);
            this.editBox_Formula.TextChanged += new EventHandler(this.EditWindow_TextChanged);
            this.editBox_Formula.KeyPress += new KeyPressEventHandler(this.editBox_formula_KeyPress);
            this.editBox_Formula.MouseDown += new MouseEventHandler(this.windEdit_MouseDown);
            //
            // button_conditionNE
            //
            this.button_conditionNE.Anchor = (AnchorStyles)(AnchorStyles.Top | AnchorStyles.Right);
            this.button_conditionNE.BackColor = Color.DarkKhaki;
            this.button_conditionNE.FlatStyle = FlatStyle.Flat;
            this.button_conditionNE.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, ((byte)(204)));
            this.button_conditionNE.Image = ((Image)(resources.GetObject("button_conditionNE.Image")));
            this.button_conditionNE.Location = new Point(300, 101);
            this.button_conditionNE.Name = "button_conditionNE";
            this.button_conditionNE.Size = new Size(32, 16);
            this.button_conditionNE.TabIndex = 339;
            this.button_conditionNE.Tag = "<>";
            this.button_conditionNE.UseVisualStyleBackColor = false;
            this.button_conditionNE.Click += new EventHandler(this.buttonMath_Click);
            //
            // button_digit0
            //
            this.button_digit0.Anchor = (AnchorStyles)(AnchorStyles.Top | AnchorStyles.Right);
            this.button_digit0.BackColor = Color.DarkGray;
            this.button_digit0.FlatStyle = FlatStyle.Flat;
            this.button_digit0.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, ((byte)(204)));
            this.button_digit0.ForeColor = Color.DarkSlateGray;
            this.button_digit0.Location = new Point(161, 112);
            this.button_digit0.Name = "button_digit0";
            this.button_digit0.Size = new Size(22, 22);
            this.button_digit0.TabIndex = 339;
            this.button_digit0.Tag = "0";
            this.button_digit0.Text = "0";
            this.button_digit0.UseVisualStyleBackColor = false;
            this.button_digit0.Click += new EventHandler(this.buttonMath_Click);
            //
            // button_digit1
            //
            this.button_digit1.Anchor = (AnchorStyles)(AnchorStyles.Top | AnchorStyles.Right);
            this.button_digit1.BackColor = Color.DarkGray;
            this.button_digit1.FlatStyle = FlatStyle.Flat;
            this.button_digit1.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, ((byte)(204)));
            this.button_digit1.ForeColor = Color.DarkSlateGray;
            this.button_digit1.Location = new Point(161, 84);
            this.button_digit1.Name = "button_digit1";
            this.button_digit1.Size = new Size(22, 22);
            this.button_digit1.TabIndex = 339;
            this.button_digit1.Tag = "1";
            this.button_digit1.Text = "1";
            this.button_digit1.UseVisualStyleBackColor = false;
            this.button_digit1.Click += new EventHandler(this.buttonMath_Click);
            //
            // button_conditionLE
            //
            this.button_conditionLE.Anchor = (AnchorStyles)(AnchorStyles.Top | AnchorStyles.Right);
            this.button_conditionLE.BackColor = Color.DarkKhaki;
            this.button_conditionLE.FlatStyle = FlatStyle.Flat;
            this.button_conditionLE.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, ((byte)(204)));
            this.button_conditionLE.Image = ((Image)(resources.GetObject("button_conditionLE.Image")));
            this.button_conditionLE.Location = new Point(300, 83);
            this.button_conditionLE.Name = "button_conditionLE";
            this.button_conditionLE.Size = new Size(32, 16);
            this.button_conditionLE.TabIndex = 339;
            this.button_conditionLE.Tag = "<=";
            this.button_conditionLE.UseVisualStyleBackColor = false;
            this.button_conditionLE.Click += new EventHandler(this.buttonMath_Click);
            //
            // button_digit2
            //
            this.button_digit2.Anchor = (AnchorStyles)(AnchorStyles.Top | AnchorStyles.Right);
            this.button_digit2.BackColor = Color.DarkGray;
            this.button_digit2.FlatStyle = FlatStyle.Flat;
            this.button_digit2.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, ((byte)(204)));
            this.button_digit2.ForeColor = Color.DarkSlateGray;
            this.button_digit2.Location = new Point(189, 84);
            this.button_digit2.Name = "button_digit2";
            this.button_digit2.Size = new Size(22, 22);
            this.button_digit2.TabIndex = 339;
            this.button_digit2.Tag = "2";
            this.button_digit2.Text = "2";
            this.button_digit2.UseVisualStyleBackColor = false;
            this.button_digit2.Click += new EventHandler(this.buttonMath_Click);
            //
            // button_conditionGE
            //
            this.button_conditionGE.Anchor = (AnchorStyles)(AnchorStyles.Top | AnchorStyles.Right);
            this.button_conditionGE.BackColor = Color.DarkKhaki;
            this.button_conditionGE.FlatStyle = FlatStyle.Flat;
            this.button_conditionGE.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, ((byte)(204)));
            this.button_conditionGE.Image = ((Image)(resources.GetObject("button_conditionGE.Image")));
            this.button_conditionGE.Location = new Point(300, 65);
            this.button_conditionGE.Name = "button_conditionGE";
            this.button_conditionGE.Size = new Size(32, 16);
            this.button_conditionGE.TabIndex = 339;
            this.button_conditionGE.Tag = ">=";
            this.button_conditionGE.UseVisualStyleBackColor = false;
            this.button_conditionGE.Click += new EventHandler(this.buttonMath_Click);
            //
            // button_digit3
            //
            this.button_digit3.Anchor = (AnchorStyles)(AnchorStyles.Top | AnchorStyles.Right);
            this.button_digit3.BackColor = Color.DarkGray;
            this.button_digit3.FlatStyle = FlatStyle.Flat;
            this.button_digit3.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, ((byte)(204)));
            this.button_digit3.ForeColor = Color.DarkSlateGray;
            this.button_digit3.Location = new Point(217, 84);
            this.button_digit3.Name = "button_digit3";
            this.button_digit3.Size = new Size(22, 22);
            this.button_digit3.TabIndex = 339;
            this.button_digit3.Tag = "3";
            this.button_digit3.Text = "3";
            this.button_digit3.UseVisualStyleBackColor = false;
            this.button_digit3.Click += new EventHandler(this.buttonMath_Click);
            //
            // button_conditionLS
            //
            this.button_conditionLS.Anchor = (AnchorStyles)(AnchorStyles.Top | AnchorStyles.Right);
            this.button_conditionLS.BackColor = Color.DarkKhaki;
            this.button_conditionLS.FlatStyle = FlatStyle.Flat;
            this.button_conditionLS.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, ((byte)(204)));
            this.button_conditionLS.Image = ((Image)(resources.GetObject("button_conditionLS.Image")));
            this.button_conditionLS.Location = new Point(300, 47);
            this.button_conditionLS.Name = "button_conditionLS";
            this.button_conditionLS.Size = new Size(32, 16);
            this.button_conditionLS.TabIndex = 339;
            this.button_conditionLS.Tag = "<";
            this.button_conditionLS.UseVisualStyleBackColor = false;
            this.button_conditionLS.Click += new EventHandler(this.buttonMath_Click);
            //
            // button_digit4
            //
            this.button_digit4.Anchor = (AnchorStyles)(AnchorStyles.Top | AnchorStyles.Right);
            this.button_digit4.BackColor = Color.DarkGray;
            this.button_digit4.FlatStyle = FlatStyle.Flat;
            this.button_digit4.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, ((byte)(204)));
            this.button_digit4.ForeColor = Color.DarkSlateGray;
            this.button_digit4.Location = new Point(161, 57);
            this.button_digit4.Name = "button_digit4";
            this.button_digit4.Size = new Size(22, 22);
            this.button_digit4.TabIndex = 339;
            this.button_digit4.Tag = "4";
            this.button_digit4.Text = "4";
            this.button_digit4.UseVisualStyleBackColor = false;
            this.button_digit4.Click += new EventHandler(this.buttonMath_Click);
            //
            // button_conditionGT
            //
            this.button_conditionGT.Anchor = (AnchorStyles)(AnchorStyles.Top | AnchorStyles.Right);
            this.button_conditionGT.BackColor = Color.DarkKhaki;
            this.button_conditionGT.FlatStyle = FlatStyle.Flat;
            this.button_conditionGT.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, ((byte)(204)));
            this.button_conditionGT.Image = ((Image)(resources.GetObject("button_conditionGT.Image")));
            this.button_conditionGT.Location = new Point(300, 29);
            this.button_conditionGT.Name = "button_conditionGT";
            this.button_conditionGT.Size = new Size(32, 16);
            this.button_conditionGT.TabIndex = 339;
            this.button_conditionGT.Tag = ">";
            this.button_conditionGT.UseVisualStyleBackColor = false;
            this.button_conditionGT.Click += new EventHandler(this.buttonMath_Click);
            //
            // button_digit5
            //
            this.button_digit5.Anchor = (AnchorStyles)(AnchorStyles.Top | AnchorStyles.Right);
            this.button_digit5.BackColor = Color.DarkGray;
            this.button_digit5.FlatStyle = FlatStyle.Flat;
            this.button_digit5.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, ((byte)(204)));
            this.button_digit5.ForeColor = Color.DarkSlateGray;
            this.button_digit5.Location = new Point(189, 57);
            this.button_digit5.Name = "button_digit5";
            this.button_digit5.Size = new Size(22, 22);
            this.button_digit5.TabIndex = 339;
            this.button_digit5.Tag = "5";
            this.button_digit5.Text = "5";
            this.button_digit5.UseVisualStyleBackColor = false;
            this.button_digit5.Click += new EventHandler(this.buttonMath_Click);
            //
            // button_quest
            //
            this.button_quest.Anchor = (AnchorStyles)(AnchorStyles.Top | AnchorStyles.Right);
            this.button_quest.BackColor = Color.DarkGray;
            this.button_quest.FlatStyle = FlatStyle.Flat;
            this.button_quest.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, ((byte)(204)));
            this.button_quest.ForeColor = Color.DarkSlateGray;
            this.button_quest.Location = new Point(217, 112);
            this.button_quest.Name = "button_quest";
            this.button_quest.Size = new Size(22, 22);
            this.button_quest.TabIndex = 339;
            this.button_quest.Tag = "?";
            this.button_quest.Text = "?";
            this.button_quest.UseVisualStyleBackColor = false;
            this.button_quest.Click += new EventHandler(this.buttonMath_Click);
            //
            // button_digit6
            //
            this.button_digit6.Anchor = (AnchorStyles)(AnchorStyles.Top | AnchorStyles.Right);
            this.button_digit6.BackColor = Color.DarkGray;
            this.button_digit6.FlatStyle = FlatStyle.Flat;
            this.button_digit6.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, ((byte)(204)));
            this.button_digit6.ForeColor = Color.DarkSlateGray;
            this.button_digit6.Location = new Point(217, 57);
            this.button_digit6.Name = "button_digit6";
            this.button_digit6.Size = new Size(22, 22);
            this.button_digit6.TabIndex = 339;
            this.button_digit6.Tag = "6";
            this.button_digit6.Text = "6";
            this.button_digit6.UseVisualStyleBackColor = false;
            this.button_digit6.Click += new EventHandler(this.buttonMath_Click);
            //
            // buttonComa
            //
            this.buttonComa.Anchor = (AnchorStyles)(AnchorStyles.Top | AnchorStyles.Right);
            this.buttonComa.BackColor = Color.DarkGray;
            this.buttonComa.FlatStyle = FlatStyle.Flat;
            this.buttonComa.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, ((byte)(204)));
            this.buttonComa.ForeColor = Color.DarkSlateGray;
            this.buttonComa.Image = ((Image)(resources.GetObject("buttonComa.Image")));
            this.buttonComa.Location = new Point(189, 112);
            this.buttonComa.Name = "buttonComa";
            this.buttonComa.Size = new Size(22, 22);
            this.buttonComa.TabIndex = 339;
            this.buttonComa.Tag = ".";
            this.buttonComa.UseVisualStyleBackColor = false;
            this.buttonComa.Click += new EventHandler(this.buttonMath_Click);
            //
            // button_digit7
            //
            this.button_digit7.Anchor = (AnchorStyles)(AnchorStyles.Top | AnchorStyles.Right);
            this.button_digit7.BackColor = Color.DarkGray;
            this.button_digit7.FlatStyle = FlatStyle.Flat;
            this.button_digit7.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, ((byte)(204)));
            this.button_digit7.ForeColor = Color.DarkSlateGray;
            this.button_digit7.Location = new Point(161, 30);
            this.button_digit7.Name = "button_digit7";
            this.button_digit7.Size = new Size(22, 22);
            this.button_digit7.TabIndex = 339;
            this.button_digit7.Tag = "7";
            this.button_digit7.Text = "7";
            this.button_digit7.UseVisualStyleBackColor = false;
            this.button_digit7.Click += new EventHandler(this.buttonMath_Click);
            //
            // button_digit9
            //
            this.button_digit9.Anchor = (AnchorStyles)(AnchorStyles.Top | AnchorStyles.Right);
            this.button_digit9.BackColor = Color.DarkGray;
            this.button_digit9.FlatStyle = FlatStyle.Flat;
            this.button_digit9.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, ((byte)(204)));
            this.button_digit9.ForeColor = Color.DarkSlateGray;
            this.button_digit9.Location = new Point(217, 30);
            this.button_digit9.Name = "button_digit9";
            this.button_digit9.Size = new Size(22, 22);
            this.button_digit9.TabIndex = 339;
            this.button_digit9.Tag = "9";
            this.button_digit9.Text = "9";
            this.button_digit9.UseVisualStyleBackColor = false;
            this.button_digit9.Click += new EventHandler(this.buttonMath_Click);
            //
            // button_del
            //
            this.button_del.Anchor = (AnchorStyles)(AnchorStyles.Top | AnchorStyles.Right);
            this.button_del.BackColor = Color.WhiteSmoke;
            this.button_del.FlatStyle = FlatStyle.Flat;
            this.button_del.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, ((byte)(204)));
            this.button_del.ForeColor = Color.Black;
            this.button_del.Image = global::base5.Properties.Resources.delete_22x92;
            this.button_del.Location = new Point(161, 3);
            this.button_del.Name = "button_del";
            this.button_del.Size = new Size(33, 22);
            this.button_del.TabIndex = 339;
            this.button_del.Tag = "";
            this.button_del.UseVisualStyleBackColor = false;
            this.button_del.MouseDown += new MouseEventHandler(this.button_del_MouseDown);
            //
            // button_digit8
            //
            this.button_digit8.Anchor = (AnchorStyles)(AnchorStyles.Top | AnchorStyles.Right);
            this.button_digit8.BackColor = Color.DarkGray;
            this.button_digit8.FlatStyle = FlatStyle.Flat;
            this.button_digit8.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, ((byte)(204)));
            this.button_digit8.ForeColor = Color.DarkSlateGray;
            this.button_digit8.Location = new Point(189, 30);
            this.button_digit8.Name = "button_digit8";
            this.button_digit8.Size = new Size(22, 22);
            this.button_digit8.TabIndex = 339;
            this.button_digit8.Tag = "8";
            this.button_digit8.Text = "8";
            this.button_digit8.UseVisualStyleBackColor = false;
            this.button_digit8.Click += new EventHandler(this.buttonMath_Click);
            //
            // panel_chronology
            //
            this.panel_chronology.Anchor = (AnchorStyles)(AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
            this.panel_chronology.BackColor = Color.DarkGray;
            this.panel_chronology.Controls.Add(this.button_chronologyDown);
            this.panel_chronology.Controls.Add(this.outputW);
            this.panel_chronology.Controls.Add(this.button_chronologyUp);
            this.panel_chronology.Location = new Point(28, 3);
            this.panel_chronology.Name = "panel_chronology";
            this.panel_chronology.Size = new Size(143, 47);
            this.panel_chronology.TabIndex = 439;
            //
            // button_chronologyDown
            //
            this.button_chronologyDown.BackColor = Color.Transparent;
            this.button_chronologyDown.FlatAppearance.BorderColor = Color.Black;
            this.button_chronologyDown.FlatAppearance.BorderSize = 0;
            this.button_chronologyDown.FlatAppearance.MouseOverBackColor = Color.Transparent;
            this.button_chronologyDown.FlatStyle = FlatStyle.Flat;
            this.button_chronologyDown.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(204)));
            this.button_chronologyDown.ForeColor = Color.Maroon;
            this.button_chronologyDown.Image = global::base5.Properties.Resources.arrow_whiteDown;
            this.button_chronologyDown.Location = new Point(3, 25);
            this.button_chronologyDown.Name = "button_chronologyDown";
            this.button_chronologyDown.Size = new Size(21, 16);
            this.button_chronologyDown.TabIndex = 476;
            this.button_chronologyDown.Tag = "V";
            this.button_chronologyDown.TextImageRelation = TextImageRelation.TextBeforeImage;
            this.button_chronologyDown.UseVisualStyleBackColor = false;
            this.button_chronologyDown.MouseDown += new MouseEventHandler(this.redo_MouseDown);
            //
            // outputW
            //
            this.outputW.AllowUserToAddRows = false;
            this.outputW.AllowUserToDeleteRows = false;
            this.outputW.AllowUserToResizeRows = false;
            this.outputW.Anchor = (AnchorStyles)(AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
            this.outputW.BackgroundColor = Color.Silver;
            this.outputW.BorderStyle = BorderStyle.None;
            this.outputW.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            // Column headers are hidden, so the time, device and message columns show no titles
            // and cannot be clicked to sort.
            this.outputW.ColumnHeadersVisible = false;
            this.outputW.Columns.AddRange(new DataGridViewColumn[] {
            this.time,
            this.device,
            this.message});
            // Cell style: dim grey, non-wrapping text on silver, with a Gainsboro and black
            // selection. Non-wrapping keeps every row at the template height.
            dataGridViewCellStyle32.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle32.BackColor = Color.Silver;
            dataGridViewCellStyle32.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            dataGridViewCellStyle32.ForeColor = Color.DimGray;
            dataGridViewCellStyle32.SelectionBackColor = Color.Gainsboro;
            dataGridViewCellStyle32.SelectionForeColor = Color.Black;
            dataGridViewCellStyle32.WrapMode = DataGridViewTriState.False;
            this.outputW.DefaultCellStyle = dataGridViewCellStyle32;
            // The grid starts at x 30. The arrows occupy x 3 to 24, which leaves a 6-pixel gap.
            // Its width of 113 equals the panel's 143 minus 30, so the right edges meet.
            this.outputW.Location = new Point(30, 0);
            this.outputW.MultiSelect = false;
            this.outputW.Name = "outputW";
            this.outputW.ReadOnly = true;
            this.outputW.RowHeadersVisible = false;
            // Rows added later are 18 pixels high. In the 47-pixel grid that shows two full rows
            // (36 pixels) and 11 pixels of a third.
            this.outputW.RowTemplate.Height = 18;
            this.outputW.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            // Built-in cell tooltips are off. Hover behaviour is left to the CellMouseEnter and
            // CellMouseLeave handlers below.
            this.outputW.ShowCellToolTips = false;
            this.outputW.Size = new Size(113, 47);
            this.outputW.TabIndex = 1;
            // RowPrePaint runs once per row before its cells are drawn, and CellPainting then runs
            // for each cell. A row-level drawing decision is therefore made before the per-cell
            // handler sees that row's cells.
            this.outputW.CellDoubleClick += new DataGridViewCellEventHandler(this.outputW_CellDoubleClick);
            this.outputW.CellMouseEnter += new DataGridViewCellEventHandler(this.outputW_CellMouseEnter);
            this.outputW.CellMouseLeave += new DataGridViewCellEventHandler(this.outputW_CellMouseLeave);
            this.outputW.CellPainting += new DataGridViewCellPaintingEventHandler(this.outputW_CellPainting);
            this.outputW.RowPrePaint += new DataGridViewRowPrePaintEventHandler(this.outputW_RowPrePaint);
            //
            // time
            //
            this.time.HeaderText = "time";
            this.time.Name = "time";
            this.time.ReadOnly = true;
            // With Programmatic sort mode the time column is sorted only when code calls Sort on
            // it. No header click can sort it, and the headers are hidden anyway.
            this.time.SortMode = DataGridViewColumnSortMode.Programmatic;
            this.time.Width = 60;
            //
            // device
            //
            this.device.HeaderText = "device";
            this.device.Name = "device";
            this.device.ReadOnly = true;
            this.device.Resizable = DataGridViewTriState.True;
            // The device column starts at only 20 pixels. It is read-only and marked resizable.
            this.device.Width = 20;
            //
            // message
            //
            this.message.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.message.HeaderText = "message";
            this.message.Name = "message";
            this.message.ReadOnly = true;
            //
            // button_chronologyUp
            //
            this.button_chronologyUp.BackColor = Color.Transparent;
            this.button_chronologyUp.FlatAppearance.BorderColor = Color.Black;
            this.button_chronologyUp.FlatAppearance.BorderSize = 0;
            this.button_chronologyUp.FlatAppearance.MouseOverBackColor = Color.Transparent;
            this.button_chronologyUp.FlatStyle = FlatStyle.Flat;
            this.button_chronologyUp.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(204)));
            this.button_chronologyUp.ForeColor = Color.Maroon;
            this.button_chronologyUp.Image = global::base5.Properties.Resources.arrow_whiteUp;
            this.button_chronologyUp.Location = new Point(3, 3);
            this.button_chronologyUp.Name = "button_chronologyUp";
            this.button_chronologyUp.Size = new Size(21, 16);
            this.button_chronologyUp.TabIndex = 475;
            this.button_chronologyUp.Tag = "V";
            this.button_chronologyUp.TextImageRelation = TextImageRelation.TextBeforeImage;
            this.button_chronologyUp.UseVisualStyleBackColor = false;
            this.button_chronologyUp.MouseDown += new System.Windows.Forms.MouseEventHandler(this.undo_MouseDown);
            //
            // imageList_editMode
            //
            this.imageList_editMode.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList_editMode.ImageStream")));
            this.imageList_editMode.TransparentColor = Color.Transparent;
            this.imageList_editMode.Images.SetKeyName(0, "editorF1.ico");
            this.imageList_editMode.Images.SetKeyName(1, "editorF2.ico");
            //
            // dgv_scenario
            //
            this.dgv_scenario.AllowUserToAddRows = false;
            this.dgv_scenario.AllowUserToDeleteRows = false;
            this.dgv_scenario.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom)
                        | AnchorStyles.Left)
                        | AnchorStyles.Right)));
            // AllCells row sizing together with wrapping in the default cell style makes each row
            // as tall as its longest wrapped cell. Row heights therefore change with content and
            // column width.
            this.dgv_scenario.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
            this.dgv_scenario.BackgroundColor = Color.Silver;
            this.dgv_scenario.CellBorderStyle = DataGridViewCellBorderStyle.SingleHorizontal;
            // Copying to the clipboard includes cell values only, with no header row.
            this.dgv_scenario.ClipboardCopyMode = DataGridViewClipboardCopyMode.EnableWithoutHeaderText;
            this.dgv_scenario.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Sunken;
            // Header style: white text on Gainsboro. As in the device table, the header's
            // selection back colour equals its normal back colour.
            dataGridViewCellStyle33.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle33.BackColor = Color.Gainsboro;
            dataGridViewCellStyle33.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            dataGridViewCellStyle33.ForeColor = Color.White;
            dataGridViewCellStyle33.SelectionBackColor = Color.Gainsboro;
            dataGridViewCellStyle33.SelectionForeColor = Color.Gray;
            dataGridViewCellStyle33.WrapMode = DataGridViewTriState.True;
            this.dgv_scenario.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle33;
            this.dgv_scenario.ColumnHeadersHeight = 24;
            this.dgv_scenario.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgv_scenario.Columns.AddRange(new DataGridViewColumn[] {
            this.line,
            this.asmnum,
            this.pass,
            this.formula});
            // Default cell style: dim grey, wrapping text on the system window colour, with the
            // system highlight colours for selection. Columns with their own style, such as line,
            // override the selection colours.
            dataGridViewCellStyle24.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle24.BackColor = SystemColors.Window;
            dataGridViewCellStyle24.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            dataGridViewCellStyle24.ForeColor = Color.DimGray;
            dataGridViewCellStyle24.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle24.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle24.WrapMode = DataGridViewTriState.True;
            this.dgv_scenario.DefaultCellStyle = dataGridViewCellStyle24;
            // As in the device table, edits start only from code. CellEndEdit and
            // EditingControlShowing therefore fire only for edits that code begins.
            this.dgv_scenario.EditMode = DataGridViewEditMode.EditProgrammatically;
            this.dgv_scenario.EnableHeadersVisualStyles = false;
            this.dgv_scenario.GridColor = Color.Gainsboro;
            this.dgv_scenario.Location = new Point(59, 8);
            this.dgv_scenario.Name = "dgv_scenario";
            // This row-header style and the 18-pixel width take effect only while row headers are
            // visible.
            dataGridViewCellStyle31.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle31.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            dataGridViewCellStyle31.SelectionBackColor = Color.Gainsboro;
            dataGridViewCellStyle31.WrapMode = DataGridViewTriState.True;
            this.dgv_scenario.RowHeadersDefaultCellStyle = dataGridViewCellStyle31;
            this.dgv_scenario.RowHeadersVisible = false;
            this.dgv_scenario.RowHeadersWidth = 18;
            // Only a vertical scroll bar is offered, so the columns must fit the grid's width.
            this.dgv_scenario.ScrollBars = ScrollBars.Vertical;
            this.dgv_scenario.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgv_scenario.Size = new Size(138, 42);
            // StandardTab makes Tab move focus to the next control instead of to the next cell.
            this.dgv_scenario.StandardTab = true;
            this.dgv_scenario.TabIndex = 1;
            this.dgv_scenario.Tag = "";
            // KeyDown and KeyPress are both wired. KeyDown sees every key, including non-character
            // keys, while KeyPress sees only keys that produce a character, so each key category
            // can be handled in its own place.
            this.dgv_scenario.CellDoubleClick += new DataGridViewCellEventHandler(this.dgv_scenario_CellDoubleClick);
            this.dgv_scenario.CellEndEdit += new DataGridViewCellEventHandler(this.Dgv_scenario_CellEndEdit);
            this.dgv_scenario.CellMouseDown += new DataGridViewCellMouseEventHandler(this.dgv_scenario_CellMouseDown);
            this.dgv_scenario.CellMouseEnter += new DataGridViewCellEventHandler(this.dgv_scenario_CellMouseEnter);
            this.dgv_scenario.CellMouseLeave += new DataGridViewCellEventHandler(this.dgv_scenario_CellMouseLeave);
            this.dgv_scenario.CellPainting += new DataGridViewCellPaintingEventHandler(this.dgv_scenario_CellPainting);
            this.dgv_scenario.EditingControlShowing += new DataGridViewEditingControlShowingEventHandler(this.dgv_scenario_EditingControlShowing);
            this.dgv_scenario.SelectionChanged += new EventHandler(this.dgv_scenario_SelectionChanged);
            this.dgv_scenario.DragEnter += new DragEventHandler(this.dgv_scenario_DragEnter);
            this.dgv_scenario.KeyDown += new KeyEventHandler(this.dgv_scenario_KeyDown);
            this.dgv_scenario.KeyPress += new KeyPressEventHandler(this.dgv_scenario_KeyPress);
            this.dgv_scenario.MouseDown += new MouseEventHandler(this.dgv_scenario_MouseDown);
            this.dgv_scenario.MouseEnter += new EventHandler(this.dgvX_MouseEnter);
            this.dgv_scenario.MouseLeave += new EventHandler(this.dgvX_MouseLeave);
            //
            // line
            //
            this.line.DataPropertyName = "Line";
            // This column style takes precedence over the grid's default cell style. A selected
            // row therefore shows NavajoWhite with black text in the line column and the system
            // highlight in the other columns.
            dataGridViewCellStyle30.BackColor = Color.White;
            dataGridViewCellStyle30.ForeColor = Color.Black;
            dataGridViewCellStyle30.SelectionBackColor = Color.NavajoWhite;
            dataGridViewCellStyle30.SelectionForeColor = Color.Black;
            this.line.DefaultCellStyle = dataGridViewCellStyle30;
            // Freezing keeps this column in place during horizontal scrolling. Only a run of
            // columns starting at the left edge can be frozen, which line satisfies as the first
            // column added.
            this.line.Frozen = true;
            this.line.HeaderText = "line";
            this.line.Name = "line";
        }
    }
}
