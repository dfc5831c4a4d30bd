/*
 * Sets the layout, styles and event wiring for the board form's tablet editor panel, the scenario
 * grid columns, the device and programming panels, and the horizontal split container that holds
 * them. It only assigns properties to controls already held in fields of the partial FormBoard
 * class and subscribes existing handler methods; the only new objects it creates are cell styles,
 * fonts, points and sizes. Nesting is built with Controls.Add: panel_tablet holds a name box, a
 * one-column page grid and panel_groupPage, which in turn holds a strip of coloured page buttons,
 * a comment box and a radio-button group. Many controls share one handler, so those handlers
 * receive whichever control raised the event as sender. Every control field used here must already
 * be constructed when this method runs.
 */
namespace base5
{
    partial class FormBoard : libR5.eForm	// класс определяет форму отображения "панели устройств"
	{
		#region InitializeComponent
		/// <summary>
		/// Page button Tags are zero-based: button_page1 has "0", button_page10 has "9".
		/// </summary>
		private void InitializeTabletBoardsAndScenarioPanels()
		{
			// The resource manager reads resources stored for the FormBoard type and is used only
			// near the end, where each ImageList gets its image strip from a named ImageStream
			// entry. No field below is null-checked, so every control touched here must be created
			// before this method is called; otherwise the first assignment to a null field throws
			// a NullReferenceException.
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormBoard));
            // The line, asmnum, pass and formula columns get the same widths, flags and cell
            // styles as line2, asmnum2, pass2 and formula2 further down, which dgv_scenario2
            // receives through Columns.AddRange. Resizable False together with NotSortable means
            // clicking or dragging this header neither reorders rows nor changes the fixed
            // 35-pixel width.
            this.line.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.line.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.line.Width = 35;

            // Each column gets its own new cell style object, so changing one column's colours
            // later does not change another's. Selected cells in these leading columns keep black
            // text on NavajoWhite instead of the grid's own selection colours, which gives the
            // fixed block a separate highlight.
            this.asmnum.DefaultCellStyle = new System.Windows.Forms.DataGridViewCellStyle()
            {
                BackColor = System.Drawing.Color.White,
                ForeColor = System.Drawing.Color.Black,
                SelectionBackColor = System.Drawing.Color.NavajoWhite,
                SelectionForeColor = System.Drawing.Color.Black
            };
            // Frozen keeps the column in place during horizontal scrolling, and DataGridView also
            // freezes every column to the left of a frozen one. As a result, line, asmnum and pass
            // form one fixed block and only formula scrolls. This column is frozen but set to
            // Visible false below, so it takes no screen width while every row still has a cell
            // for it.
            this.asmnum.Frozen = true;
            this.asmnum.HeaderText = "asm";
            this.asmnum.Name = "asmnum";
            this.asmnum.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.asmnum.Visible = false;
            this.asmnum.Width = 35;

            this.pass.DefaultCellStyle = new System.Windows.Forms.DataGridViewCellStyle()
            {
                BackColor = System.Drawing.Color.White,
                ForeColor = System.Drawing.Color.Black,
                SelectionBackColor = System.Drawing.Color.NavajoWhite,
                SelectionForeColor = System.Drawing.Color.Black
            };
            // With asmnum hidden, the visible fixed block is line plus pass, 35 + 40 = 75 pixels
            // wide. Resizable False keeps that sum constant, so the width left for the formula
            // column changes only when the grid itself is resized.
            this.pass.Frozen = true;
            this.pass.HeaderText = "pass";
            this.pass.Name = "pass";
            this.pass.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.pass.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.pass.Width = 40;

            // Fill gives the formula column all the width the fixed columns leave, but never less
            // than MinimumWidth 100. The True wrap mode in its cell style, together with a grid's
            // AutoSizeRowsMode AllCells, lets a long formula make its row taller instead of being
            // cut off at the cell edge.
            this.formula.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.formula.DefaultCellStyle = new System.Windows.Forms.DataGridViewCellStyle()
            {
                Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft,
                Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204))),
                SelectionBackColor = System.Drawing.Color.NavajoWhite,
                WrapMode = System.Windows.Forms.DataGridViewTriState.True
            };
            this.formula.HeaderText = "formula";
            this.formula.MinimumWidth = 100;
            this.formula.Name = "formula";
            this.formula.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;


            // Anchored on all four sides, panel_tablet stretches with its parent,
            // splitter_H1.Panel1, when the split container is resized. Because Visible is false
            // here, the whole tablet editor, including its page grid, buttons and radio group,
            // stays hidden until Visible is set to true.
            this.panel_tablet.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top
                | System.Windows.Forms.AnchorStyles.Bottom)
                | System.Windows.Forms.AnchorStyles.Left)
                | System.Windows.Forms.AnchorStyles.Right)));
			this.panel_tablet.BackColor = System.Drawing.Color.Silver;
			this.panel_tablet.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			// Controls.Add order sets z-order: in WinForms the first child added sits on top. Here
			// the three children do not overlap. The name box and page grid both start at x = 3
			// and are 150 wide, so they end at 153, and panel_groupPage begins at x = 156.
			this.panel_tablet.Controls.Add(this.panel_groupPage);
			this.panel_tablet.Controls.Add(this.EditBox_tabletName);
			this.panel_tablet.Controls.Add(this.tablet_Ewindow);
			// From (258, 11) with size 530 × 307, the panel covers x 258 to 788 and y 11 to 318 of
			// Panel1, so it overlaps dgv_scenario2, which covers x 203 to 360 and y 44 to 97.
			// Because panel_tablet is added to Panel1 before dgv_scenario2, it lies above that
			// grid and hides the overlapping part whenever it is shown.
			this.panel_tablet.Location = new System.Drawing.Point(258, 11);
			this.panel_tablet.Name = "panel_tablet";
			this.panel_tablet.Size = new System.Drawing.Size(530, 307);
			this.panel_tablet.TabIndex = 348;
			this.panel_tablet.Visible = false;

			// Anchored on all sides inside panel_tablet, panel_groupPage absorbs any growth of the
			// tablet panel. The name box and page grid to its left keep their 150-pixel width, so
			// extra width always goes to this group panel.
			this.panel_groupPage.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top
				| System.Windows.Forms.AnchorStyles.Bottom)
				| System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right)));
			this.panel_groupPage.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panel_groupPage.Controls.Add(this.label_tabletPassword);
			this.panel_groupPage.Controls.Add(this.editBox_servicePassword);
			this.panel_groupPage.Controls.Add(this.button_tabletEdown);
			this.panel_groupPage.Controls.Add(this.button_tabletEup);
			this.panel_groupPage.Controls.Add(this.button_closeTabletPanel);
			this.panel_groupPage.Controls.Add(this.button_demoTablet);
			this.panel_groupPage.Controls.Add(this.panel_tabletPages);
			this.panel_groupPage.Controls.Add(this.textBox_pageComment);
			this.panel_groupPage.Controls.Add(this.panel_passwordGroups);
			this.panel_groupPage.Location = new System.Drawing.Point(156, 3);
			this.panel_groupPage.Name = "panel_groupPage";
			this.panel_groupPage.Size = new System.Drawing.Size(367, 297);
			this.panel_groupPage.TabIndex = 461;
			// The label has a Click handler, so clicking it runs label_tabletPassword_Click even
			// though a label takes no focus. Its transparent background lets the group panel show
			// through, and the bold maroon text sets it apart from the plain black captions
			// elsewhere in the panel.
			this.label_tabletPassword.BackColor = System.Drawing.Color.Transparent;
			this.label_tabletPassword.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.label_tabletPassword.Font = new System.Drawing.Font("Century Gothic", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.label_tabletPassword.ForeColor = System.Drawing.Color.Maroon;
			this.label_tabletPassword.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.label_tabletPassword.Location = new System.Drawing.Point(208, 58);
			this.label_tabletPassword.Name = "label_tabletPassword";
			this.label_tabletPassword.Size = new System.Drawing.Size(76, 22);
			this.label_tabletPassword.TabIndex = 462;
			this.label_tabletPassword.Text = "service :";
			this.label_tabletPassword.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.label_tabletPassword.Click += new System.EventHandler(this.label_tabletPassword_Click);

			// The box is read-only and borderless and uses the panel's silver colour, so it looks
			// like a caption and its text can change only through code. It sits at x = 292, just
			// right of label_tabletPassword, which ends at 208 + 76 = 284, and its top (61) is
			// within a few pixels of the label's (58), so the two read as one line.
			this.editBox_servicePassword.BackColor = System.Drawing.Color.Silver;
			this.editBox_servicePassword.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.editBox_servicePassword.Cursor = System.Windows.Forms.Cursors.Default;
			this.editBox_servicePassword.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.editBox_servicePassword.ForeColor = System.Drawing.Color.Black;
			this.editBox_servicePassword.Location = new System.Drawing.Point(292, 61);
			this.editBox_servicePassword.Name = "editBox_servicePassword";
			this.editBox_servicePassword.ReadOnly = true;
			this.editBox_servicePassword.Size = new System.Drawing.Size(49, 19);
			this.editBox_servicePassword.TabIndex = 469;
			this.editBox_servicePassword.Text = "3456";
			this.editBox_servicePassword.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.editBox_servicePassword.WordWrap = false;

			// A flat button with border size 0 and a transparent MouseOverBackColor shows only the
			// arrow image from imageList_down17orange, with no hover tint. It is stacked under its
			// partner: the up button is at y = 37 and this one at y = 76, both 33 tall, which
			// leaves a 6-pixel gap.
			this.button_tabletEdown.BackColor = System.Drawing.Color.Silver;
			this.button_tabletEdown.FlatAppearance.BorderColor = System.Drawing.Color.Black;
			this.button_tabletEdown.FlatAppearance.BorderSize = 0;
			this.button_tabletEdown.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
			this.button_tabletEdown.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.button_tabletEdown.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.button_tabletEdown.ForeColor = System.Drawing.Color.Maroon;
			this.button_tabletEdown.ImageIndex = 0;
			this.button_tabletEdown.ImageList = this.imageList_down17orange;
			this.button_tabletEdown.Location = new System.Drawing.Point(3, 76);
			this.button_tabletEdown.Name = "button_tabletEdown";
			this.button_tabletEdown.Size = new System.Drawing.Size(29, 33);
			this.button_tabletEdown.TabIndex = 473;
			// Both arrow buttons carry the same Tag "V", so anything that reads Tag cannot tell
			// them apart. Each has its own MouseDown handler, which is what separates the up
			// action from the down action.
			this.button_tabletEdown.Tag = "V";
			this.button_tabletEdown.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
			this.button_tabletEdown.UseVisualStyleBackColor = false;
			// MouseDown runs when any mouse button is pressed, while Click waits for a left-button
			// release over the control, so this arrow acts at the moment of the press. The
			// MouseEnter and MouseLeave pair is shared with the close button and the scenario
			// buttons, so a change to those hover handlers affects all of them.
			this.button_tabletEdown.MouseDown += new System.Windows.Forms.MouseEventHandler(this.button_tabletEdown_MouseDown);
			this.button_tabletEdown.MouseEnter += new System.EventHandler(this.button_extras_MouseEnter);
			this.button_tabletEdown.MouseLeave += new System.EventHandler(this.button_extras_MouseLeave);

			this.button_tabletEup.BackColor = System.Drawing.Color.Silver;
			this.button_tabletEup.FlatAppearance.BorderColor = System.Drawing.Color.Black;
			this.button_tabletEup.FlatAppearance.BorderSize = 0;
			this.button_tabletEup.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
			this.button_tabletEup.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.button_tabletEup.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.button_tabletEup.ForeColor = System.Drawing.Color.Maroon;
			this.button_tabletEup.ImageIndex = 0;
			this.button_tabletEup.ImageList = this.imageList_up17orange;
			this.button_tabletEup.Location = new System.Drawing.Point(3, 37);
			this.button_tabletEup.Name = "button_tabletEup";
			this.button_tabletEup.Size = new System.Drawing.Size(29, 33);
			this.button_tabletEup.TabIndex = 474;
			this.button_tabletEup.Tag = "V";
			this.button_tabletEup.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
			this.button_tabletEup.UseVisualStyleBackColor = false;
			this.button_tabletEup.MouseDown += new System.Windows.Forms.MouseEventHandler(this.button_tabletEup_MouseDown);
			this.button_tabletEup.MouseEnter += new System.EventHandler(this.button_extras_MouseEnter);
			this.button_tabletEup.MouseLeave += new System.EventHandler(this.button_extras_MouseLeave);

			// Anchored Top|Right, the close button keeps its distance from the right edge when
			// panel_groupPage widens. At x = 332 with a width of 29, its right edge is at 361,
			// inside the 367-pixel panel. Its Click goes to button_closeAdj_Click, a handler whose
			// name refers to a different panel, so any change to that method also changes what
			// closing the tablet panel does.
			this.button_closeTabletPanel.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.button_closeTabletPanel.BackColor = System.Drawing.Color.Transparent;
			this.button_closeTabletPanel.FlatAppearance.BorderSize = 0;
			this.button_closeTabletPanel.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
			this.button_closeTabletPanel.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
			this.button_closeTabletPanel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.button_closeTabletPanel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.button_closeTabletPanel.ForeColor = System.Drawing.Color.Black;
			this.button_closeTabletPanel.ImageIndex = 0;
			this.button_closeTabletPanel.ImageList = this.imageList_exitButton;
			this.button_closeTabletPanel.Location = new System.Drawing.Point(332, 1);
			this.button_closeTabletPanel.Name = "button_closeTabletPanel";
			this.button_closeTabletPanel.Size = new System.Drawing.Size(29, 29);
			this.button_closeTabletPanel.TabIndex = 458;
			this.button_closeTabletPanel.Tag = "";
			this.button_closeTabletPanel.UseVisualStyleBackColor = false;
			this.button_closeTabletPanel.Click += new System.EventHandler(this.button_closeAdj_Click);
			this.button_closeTabletPanel.MouseEnter += new System.EventHandler(this.button_extras_MouseEnter);
			this.button_closeTabletPanel.MouseLeave += new System.EventHandler(this.button_extras_MouseLeave);

			// The demo button shows plain text and no image. Its Gainsboro MouseDownBackColor
			// gives visible feedback while it is pressed, and like the arrows it responds on
			// MouseDown rather than Click.
			this.button_demoTablet.BackColor = System.Drawing.Color.Transparent;
			this.button_demoTablet.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Gainsboro;
			this.button_demoTablet.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
			this.button_demoTablet.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.button_demoTablet.ForeColor = System.Drawing.Color.Black;
			this.button_demoTablet.Location = new System.Drawing.Point(74, 129);
			this.button_demoTablet.Name = "button_demoTablet";
			this.button_demoTablet.Size = new System.Drawing.Size(65, 29);
			this.button_demoTablet.TabIndex = 472;
			this.button_demoTablet.Text = "DEMO";
			this.button_demoTablet.UseVisualStyleBackColor = false;
			this.button_demoTablet.MouseDown += new System.Windows.Forms.MouseEventHandler(this.button_demoTablet_MouseDown);

			// The strip holds ten 30 × 30 flat buttons whose Controls.Add order (8, 3, 7, 2, 10,
			// 9, 5, 6, 4, 1) only sets z-order; their left-to-right order comes from Location.
			// Each has its own BackColor, from Black for page1 through DarkGray, Red, Gold, Green,
			// Cyan, DodgerBlue, MediumOrchid and DarkGoldenrod to White for page10, so the colour
			// alone identifies a page.
			this.panel_tabletPages.BackColor = System.Drawing.Color.SlateGray;
			this.panel_tabletPages.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panel_tabletPages.Controls.Add(this.button_page8);
			this.panel_tabletPages.Controls.Add(this.button_page3);
			this.panel_tabletPages.Controls.Add(this.button_page7);
			this.panel_tabletPages.Controls.Add(this.button_page2);
			this.panel_tabletPages.Controls.Add(this.button_page10);
			this.panel_tabletPages.Controls.Add(this.button_page9);
			this.panel_tabletPages.Controls.Add(this.button_page5);
			this.panel_tabletPages.Controls.Add(this.button_page6);
			this.panel_tabletPages.Controls.Add(this.button_page4);
			this.panel_tabletPages.Controls.Add(this.button_page1);
			this.panel_tabletPages.Location = new System.Drawing.Point(10, 225);
			this.panel_tabletPages.Name = "panel_tabletPages";
			this.panel_tabletPages.Size = new System.Drawing.Size(345, 48);
			this.panel_tabletPages.TabIndex = 471;

			// Each page button's x position is 7 + 33 × Tag: 30 pixels of width plus a 3-pixel
			// gap. For example, Tag "7" gives 7 + 231 = 238. Page10, with Tag "9", sits at 304 and
			// ends at 334, inside the 345-pixel strip. An eleventh button at 337 would end at 367
			// and no longer fit.
			this.button_page8.BackColor = System.Drawing.Color.MediumOrchid;
			this.button_page8.Cursor = System.Windows.Forms.Cursors.Hand;
			this.button_page8.FlatAppearance.BorderSize = 0;
			this.button_page8.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.button_page8.Location = new System.Drawing.Point(238, 8);
			this.button_page8.Name = "button_page8";
			this.button_page8.Size = new System.Drawing.Size(30, 30);
			this.button_page8.TabIndex = 470;
			// The Tag is stored as a string, not a number, so any code that uses it as a page
			// index has to convert it first. All ten buttons share TabIndex 470, so the tab index
			// does not distinguish them.
			this.button_page8.Tag = "7";
			this.button_page8.UseVisualStyleBackColor = false;
			// All ten page buttons share these three handlers, including one whose name mentions
			// page8, so each method serves every page and gets the pressed or hovered button as
			// sender. A button's Paint event is raised after its standard drawing, so
			// button_page_Paint draws over the flat coloured face.
			this.button_page8.Paint += new System.Windows.Forms.PaintEventHandler(this.button_page_Paint);
			this.button_page8.MouseDown += new System.Windows.Forms.MouseEventHandler(this.button_page_MouseDown);
			this.button_page8.MouseEnter += new System.EventHandler(this.button_page8_MouseEnter);

			this.button_page3.BackColor = System.Drawing.Color.Red;
			this.button_page3.Cursor = System.Windows.Forms.Cursors.Hand;
			this.button_page3.FlatAppearance.BorderSize = 0;
			this.button_page3.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.button_page3.Location = new System.Drawing.Point(73, 8);
			this.button_page3.Name = "button_page3";
			this.button_page3.Size = new System.Drawing.Size(30, 30);
			this.button_page3.TabIndex = 470;
			this.button_page3.Tag = "2";
			this.button_page3.UseVisualStyleBackColor = false;
			this.button_page3.Paint += new System.Windows.Forms.PaintEventHandler(this.button_page_Paint);
			this.button_page3.MouseDown += new System.Windows.Forms.MouseEventHandler(this.button_page_MouseDown);
			this.button_page3.MouseEnter += new System.EventHandler(this.button_page8_MouseEnter);

			this.button_page7.BackColor = System.Drawing.Color.DodgerBlue;
			this.button_page7.Cursor = System.Windows.Forms.Cursors.Hand;
			this.button_page7.FlatAppearance.BorderSize = 0;
			this.button_page7.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.button_page7.Location = new System.Drawing.Point(205, 8);
			this.button_page7.Name = "button_page7";
			this.button_page7.Size = new System.Drawing.Size(30, 30);
			this.button_page7.TabIndex = 470;
			this.button_page7.Tag = "6";
			this.button_page7.UseVisualStyleBackColor = false;
			this.button_page7.Paint += new System.Windows.Forms.PaintEventHandler(this.button_page_Paint);
			this.button_page7.MouseDown += new System.Windows.Forms.MouseEventHandler(this.button_page_MouseDown);
			this.button_page7.MouseEnter += new System.EventHandler(this.button_page8_MouseEnter);

			this.button_page2.BackColor = System.Drawing.Color.DarkGray;
			this.button_page2.Cursor = System.Windows.Forms.Cursors.Hand;
			this.button_page2.FlatAppearance.BorderSize = 0;
			this.button_page2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.button_page2.Location = new System.Drawing.Point(40, 8);
			this.button_page2.Name = "button_page2";
			this.button_page2.Size = new System.Drawing.Size(30, 30);
			this.button_page2.TabIndex = 470;
			this.button_page2.Tag = "1";
			this.button_page2.UseVisualStyleBackColor = false;
			this.button_page2.Paint += new System.Windows.Forms.PaintEventHandler(this.button_page_Paint);
			this.button_page2.MouseDown += new System.Windows.Forms.MouseEventHandler(this.button_page_MouseDown);
			this.button_page2.MouseEnter += new System.EventHandler(this.button_page8_MouseEnter);

			this.button_page10.BackColor = System.Drawing.Color.White;
			this.button_page10.Cursor = System.Windows.Forms.Cursors.Hand;
			this.button_page10.FlatAppearance.BorderSize = 0;
			this.button_page10.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.button_page10.Location = new System.Drawing.Point(304, 8);
			this.button_page10.Name = "button_page10";
			this.button_page10.Size = new System.Drawing.Size(30, 30);
			this.button_page10.TabIndex = 470;
			this.button_page10.Tag = "9";
			this.button_page10.UseVisualStyleBackColor = false;
			this.button_page10.Paint += new System.Windows.Forms.PaintEventHandler(this.button_page_Paint);
			this.button_page10.MouseDown += new System.Windows.Forms.MouseEventHandler(this.button_page_MouseDown);
			this.button_page10.MouseEnter += new System.EventHandler(this.button_page8_MouseEnter);

			this.button_page9.BackColor = System.Drawing.Color.DarkGoldenrod;
			this.button_page9.Cursor = System.Windows.Forms.Cursors.Hand;
			this.button_page9.FlatAppearance.BorderSize = 0;
			this.button_page9.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.button_page9.Location = new System.Drawing.Point(271, 8);
			this.button_page9.Name = "button_page9";
			this.button_page9.Size = new System.Drawing.Size(30, 30);
			this.button_page9.TabIndex = 470;
			this.button_page9.Tag = "8";
			this.button_page9.UseVisualStyleBackColor = false;
			this.button_page9.Paint += new System.Windows.Forms.PaintEventHandler(this.button_page_Paint);
			this.button_page9.MouseDown += new System.Windows.Forms.MouseEventHandler(this.button_page_MouseDown);
			this.button_page9.MouseEnter += new System.EventHandler(this.button_page8_MouseEnter);

			this.button_page5.BackColor = System.Drawing.Color.Green;
			this.button_page5.Cursor = System.Windows.Forms.Cursors.Hand;
			this.button_page5.FlatAppearance.BorderSize = 0;
			this.button_page5.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.button_page5.Location = new System.Drawing.Point(139, 8);
			this.button_page5.Name = "button_page5";
			this.button_page5.Size = new System.Drawing.Size(30, 30);
			this.button_page5.TabIndex = 470;
			this.button_page5.Tag = "4";
			this.button_page5.UseVisualStyleBackColor = false;
			this.button_page5.Paint += new System.Windows.Forms.PaintEventHandler(this.button_page_Paint);
			this.button_page5.MouseDown += new System.Windows.Forms.MouseEventHandler(this.button_page_MouseDown);
			this.button_page5.MouseEnter += new System.EventHandler(this.button_page8_MouseEnter);

			this.button_page6.BackColor = System.Drawing.Color.Cyan;
			this.button_page6.Cursor = System.Windows.Forms.Cursors.Hand;
			this.button_page6.FlatAppearance.BorderSize = 0;
			this.button_page6.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.button_page6.Location = new System.Drawing.Point(172, 8);
			this.button_page6.Name = "button_page6";
			this.button_page6.Size = new System.Drawing.Size(30, 30);
			this.button_page6.TabIndex = 470;
			this.button_page6.Tag = "5";
			this.button_page6.UseVisualStyleBackColor = false;
			this.button_page6.Paint += new System.Windows.Forms.PaintEventHandler(this.button_page_Paint);
			this.button_page6.MouseDown += new System.Windows.Forms.MouseEventHandler(this.button_page_MouseDown);
			this.button_page6.MouseEnter += new System.EventHandler(this.button_page8_MouseEnter);

			this.button_page4.BackColor = System.Drawing.Color.Gold;
			this.button_page4.Cursor = System.Windows.Forms.Cursors.Hand;
			this.button_page4.FlatAppearance.BorderSize = 0;
			this.button_page4.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.button_page4.Location = new System.Drawing.Point(106, 8);
			this.button_page4.Name = "button_page4";
			this.button_page4.Size = new System.Drawing.Size(30, 30);
			this.button_page4.TabIndex = 470;
			this.button_page4.Tag = "3";
			this.button_page4.UseVisualStyleBackColor = false;
			this.button_page4.Paint += new System.Windows.Forms.PaintEventHandler(this.button_page_Paint);
			this.button_page4.MouseDown += new System.Windows.Forms.MouseEventHandler(this.button_page_MouseDown);
			this.button_page4.MouseEnter += new System.EventHandler(this.button_page8_MouseEnter);

			this.button_page1.BackColor = System.Drawing.Color.Black;
			this.button_page1.Cursor = System.Windows.Forms.Cursors.Hand;
			this.button_page1.FlatAppearance.BorderSize = 0;
			this.button_page1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.button_page1.Location = new System.Drawing.Point(7, 8);
			this.button_page1.Name = "button_page1";
			this.button_page1.Size = new System.Drawing.Size(30, 30);
			this.button_page1.TabIndex = 470;
			this.button_page1.Tag = "0";
			this.button_page1.UseVisualStyleBackColor = false;
			this.button_page1.Paint += new System.Windows.Forms.PaintEventHandler(this.button_page_Paint);
			this.button_page1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.button_page_MouseDown);
			this.button_page1.MouseEnter += new System.EventHandler(this.button_page8_MouseEnter);

			// Anchored Top|Left|Right, the comment box widens with panel_groupPage but keeps its
			// height of 28. The initial Text is assigned one line before TextChanged is
			// subscribed, so loading that text does not call textBox_pageComment_TextChanged.
			// Every later assignment from code does call it, just as typing does.
			this.textBox_pageComment.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top
				| System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right)));
			this.textBox_pageComment.BackColor = System.Drawing.Color.LightGray;
			this.textBox_pageComment.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.textBox_pageComment.Font = new System.Drawing.Font("Palatino Linotype", 11.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.textBox_pageComment.ForeColor = System.Drawing.Color.Maroon;
			this.textBox_pageComment.Location = new System.Drawing.Point(12, 3);
			this.textBox_pageComment.Name = "textBox_pageComment";
			this.textBox_pageComment.Size = new System.Drawing.Size(316, 28);
			this.textBox_pageComment.TabIndex = 464;
			this.textBox_pageComment.Text = "пристройка";
			this.textBox_pageComment.TextChanged += new System.EventHandler(this.textBox_pageComment_TextChanged);

			// WinForms makes radio buttons that share a parent container mutually exclusive, so
			// the four buttons in this panel form one group in which checking one clears the rest.
			// The rows are laid out with START at y = 10 and password1 to password3 at y = 36, 62
			// and 88. Each read-only box sits at x = 91 on the same row as its radio button.
			this.panel_passwordGroups.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.panel_passwordGroups.Controls.Add(this.editBox_password3);
			this.panel_passwordGroups.Controls.Add(this.editBox_password2);
			this.panel_passwordGroups.Controls.Add(this.editBox_password1);
			this.panel_passwordGroups.Controls.Add(this.radioButton_password3);
			this.panel_passwordGroups.Controls.Add(this.radioButton_password2);
			this.panel_passwordGroups.Controls.Add(this.radioButton_password1);
			this.panel_passwordGroups.Controls.Add(this.radioButton_0);
			this.panel_passwordGroups.Location = new System.Drawing.Point(203, 89);
			this.panel_passwordGroups.Name = "panel_passwordGroups";
			this.panel_passwordGroups.Size = new System.Drawing.Size(152, 123);
			this.panel_passwordGroups.TabIndex = 469;

			// The three boxes share the borderless, silver, read-only look of the service box
			// above, but with a smaller 11.25-point font and 41 × 17 size to fit the 152-pixel
			// panel. Being read-only, their text changes only through code.
			this.editBox_password3.BackColor = System.Drawing.Color.Silver;
			this.editBox_password3.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.editBox_password3.Cursor = System.Windows.Forms.Cursors.Default;
			this.editBox_password3.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.editBox_password3.ForeColor = System.Drawing.Color.Black;
			this.editBox_password3.Location = new System.Drawing.Point(91, 88);
			this.editBox_password3.Name = "editBox_password3";
			this.editBox_password3.ReadOnly = true;
			this.editBox_password3.Size = new System.Drawing.Size(41, 17);
			this.editBox_password3.TabIndex = 0;
			this.editBox_password3.Text = "3456";
			this.editBox_password3.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.editBox_password3.WordWrap = false;

			this.editBox_password2.BackColor = System.Drawing.Color.Silver;
			this.editBox_password2.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.editBox_password2.Cursor = System.Windows.Forms.Cursors.Default;
			this.editBox_password2.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.editBox_password2.ForeColor = System.Drawing.Color.Black;
			this.editBox_password2.Location = new System.Drawing.Point(91, 62);
			this.editBox_password2.Name = "editBox_password2";
			this.editBox_password2.ReadOnly = true;
			this.editBox_password2.Size = new System.Drawing.Size(41, 17);
			this.editBox_password2.TabIndex = 469;
			this.editBox_password2.Text = "3456";
			this.editBox_password2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.editBox_password2.WordWrap = false;

			this.editBox_password1.BackColor = System.Drawing.Color.Silver;
			this.editBox_password1.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.editBox_password1.Cursor = System.Windows.Forms.Cursors.Default;
			this.editBox_password1.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.editBox_password1.ForeColor = System.Drawing.Color.Black;
			this.editBox_password1.Location = new System.Drawing.Point(91, 36);
			this.editBox_password1.Name = "editBox_password1";
			this.editBox_password1.ReadOnly = true;
			this.editBox_password1.Size = new System.Drawing.Size(41, 17);
			this.editBox_password1.TabIndex = 469;
			this.editBox_password1.Text = "3456";
			this.editBox_password1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.editBox_password1.WordWrap = false;

			// AutoSize lets each radio button refit its size to its text and font, so the recorded
			// Size values are only a starting point.
			this.radioButton_password3.AutoSize = true;
			this.radioButton_password3.BackColor = System.Drawing.Color.Transparent;
			this.radioButton_password3.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.radioButton_password3.ForeColor = System.Drawing.Color.Black;
			this.radioButton_password3.Location = new System.Drawing.Point(10, 88);
			this.radioButton_password3.Name = "radioButton_password3";
			this.radioButton_password3.Size = new System.Drawing.Size(69, 17);
			this.radioButton_password3.TabIndex = 467;
			this.radioButton_password3.Text = "password";
			this.radioButton_password3.UseVisualStyleBackColor = false;
			// CheckedChanged fires on both sides of a change. For example, moving the check from
			// START to password2 calls radioButton_group_CheckedChanged once for radioButton_0,
			// whose Checked becomes false, and once for radioButton_password2, whose Checked
			// becomes true. The handler can tell the two calls apart only by reading Checked.
			// MouseDown also fires for every press, before the click that changes the check.
			this.radioButton_password3.CheckedChanged += new System.EventHandler(this.radioButton_group_CheckedChanged);
			this.radioButton_password3.MouseDown += new System.Windows.Forms.MouseEventHandler(this.radioButton_group_MouseDown);

			this.radioButton_password2.AutoSize = true;
			this.radioButton_password2.BackColor = System.Drawing.Color.Transparent;
			this.radioButton_password2.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.radioButton_password2.ForeColor = System.Drawing.Color.Black;
			this.radioButton_password2.Location = new System.Drawing.Point(10, 62);
			this.radioButton_password2.Name = "radioButton_password2";
			this.radioButton_password2.Size = new System.Drawing.Size(69, 17);
			this.radioButton_password2.TabIndex = 466;
			this.radioButton_password2.Text = "password";
			this.radioButton_password2.UseVisualStyleBackColor = false;
			this.radioButton_password2.CheckedChanged += new System.EventHandler(this.radioButton_group_CheckedChanged);
			this.radioButton_password2.MouseDown += new System.Windows.Forms.MouseEventHandler(this.radioButton_group_MouseDown);

			this.radioButton_password1.AutoSize = true;
			this.radioButton_password1.BackColor = System.Drawing.Color.Transparent;
			this.radioButton_password1.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.radioButton_password1.ForeColor = System.Drawing.Color.Black;
			this.radioButton_password1.Location = new System.Drawing.Point(10, 36);
			this.radioButton_password1.Name = "radioButton_password1";
			this.radioButton_password1.Size = new System.Drawing.Size(72, 17);
			this.radioButton_password1.TabIndex = 465;
			this.radioButton_password1.Text = "password ";
			this.radioButton_password1.UseVisualStyleBackColor = false;
			this.radioButton_password1.CheckedChanged += new System.EventHandler(this.radioButton_group_CheckedChanged);
			this.radioButton_password1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.radioButton_group_MouseDown);

			this.radioButton_0.AutoSize = true;
			this.radioButton_0.BackColor = System.Drawing.Color.Transparent;
			// Checked is set here, before the CheckedChanged handler is attached a few lines
			// below, so starting with START selected does not call
			// radioButton_group_CheckedChanged. Because it is the checked member of the group, it
			// is the one that holds the tab stop.
			this.radioButton_0.Checked = true;
			this.radioButton_0.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.radioButton_0.ForeColor = System.Drawing.Color.RoyalBlue;
			this.radioButton_0.Location = new System.Drawing.Point(10, 10);
			this.radioButton_0.Name = "radioButton_0";
			this.radioButton_0.Size = new System.Drawing.Size(60, 17);
			this.radioButton_0.TabIndex = 464;
			this.radioButton_0.TabStop = true;
			this.radioButton_0.Text = "START";
			this.radioButton_0.UseVisualStyleBackColor = false;
			this.radioButton_0.CheckedChanged += new System.EventHandler(this.radioButton_group_CheckedChanged);
			this.radioButton_0.MouseDown += new System.Windows.Forms.MouseEventHandler(this.radioButton_group_MouseDown);

			// The read-only name box is 150 wide at x = 3, the same width and left edge as
			// tablet_Ewindow just below it at y = 31, so it reads as a heading for the page grid.
			this.EditBox_tabletName.BackColor = System.Drawing.Color.WhiteSmoke;
			this.EditBox_tabletName.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.EditBox_tabletName.Cursor = System.Windows.Forms.Cursors.Default;
			this.EditBox_tabletName.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.EditBox_tabletName.ForeColor = System.Drawing.Color.Black;
			this.EditBox_tabletName.Location = new System.Drawing.Point(3, 6);
			this.EditBox_tabletName.Name = "EditBox_tabletName";
			this.EditBox_tabletName.ReadOnly = true;
			this.EditBox_tabletName.Size = new System.Drawing.Size(150, 19);
			this.EditBox_tabletName.TabIndex = 395;
			this.EditBox_tabletName.Text = "Console4";
			this.EditBox_tabletName.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.EditBox_tabletName.WordWrap = false;
			// In a double-click, WinForms raises MouseDown for each of the two presses before it
			// raises MouseDoubleClick. EditBox_tabletName_MouseDown therefore runs twice before
			// EditBox_tabletName_MouseDoubleClick, and any work it does on a single press also
			// happens at the start of a double-click.
			this.EditBox_tabletName.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.EditBox_tabletName_MouseDoubleClick);
			this.EditBox_tabletName.MouseDown += new System.Windows.Forms.MouseEventHandler(this.EditBox_tabletName_MouseDown);

			// Users cannot add, delete or resize rows or columns, and EditProgrammatically means a
			// cell enters edit mode only when code starts editing. With Anchor Top|Bottom|Left and
			// no Right, the grid's height follows panel_tablet while its width stays at 150.
			this.tablet_Ewindow.AllowDrop = true;
			this.tablet_Ewindow.AllowUserToAddRows = false;
			this.tablet_Ewindow.AllowUserToDeleteRows = false;
			this.tablet_Ewindow.AllowUserToResizeColumns = false;
			this.tablet_Ewindow.AllowUserToResizeRows = false;
			this.tablet_Ewindow.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top
				| System.Windows.Forms.AnchorStyles.Bottom)
				| System.Windows.Forms.AnchorStyles.Left)));
			// AllCells makes each row's height follow the content of all its cells, so larger or
			// wrapped text produces taller rows rather than clipped ones.
			this.tablet_Ewindow.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
			this.tablet_Ewindow.BackgroundColor = System.Drawing.Color.Silver;
			this.tablet_Ewindow.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.SingleHorizontal;
			this.tablet_Ewindow.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Sunken;
			this.tablet_Ewindow.ColumnHeadersDefaultCellStyle = new System.Windows.Forms.DataGridViewCellStyle()
            {
                Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight,
                BackColor = System.Drawing.Color.Gainsboro,
                Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204))),
                ForeColor = System.Drawing.Color.Black,
                SelectionBackColor = System.Drawing.Color.Gainsboro,
                SelectionForeColor = System.Drawing.Color.Black,
                WrapMode = System.Windows.Forms.DataGridViewTriState.True
            };
            // The header style, height and size mode take effect only if ColumnHeadersVisible is
            // turned on, because the line after these turns the headers off.
            this.tablet_Ewindow.ColumnHeadersHeight = 26;
			this.tablet_Ewindow.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
			this.tablet_Ewindow.ColumnHeadersVisible = false;
			// The grid has a single column, elmt, so it acts as a vertical list. With
			// FullRowSelect, every selection is a whole row, and SelectionChanged reports each
			// change of that row.
			this.tablet_Ewindow.Columns.AddRange(
				new System.Windows.Forms.DataGridViewColumn[] { this.elmt });
			this.tablet_Ewindow.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
			this.tablet_Ewindow.EnableHeadersVisualStyles = false;
			this.tablet_Ewindow.GridColor = System.Drawing.Color.DarkGray;
			this.tablet_Ewindow.Location = new System.Drawing.Point(3, 31);
			this.tablet_Ewindow.Name = "tablet_Ewindow";
			this.tablet_Ewindow.RowHeadersVisible = false;
			this.tablet_Ewindow.RowsDefaultCellStyle = new System.Windows.Forms.DataGridViewCellStyle()
            {
                BackColor = System.Drawing.Color.WhiteSmoke,
                Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204))),
                ForeColor = System.Drawing.Color.Black,
                SelectionBackColor = System.Drawing.Color.LightGreen,
                SelectionForeColor = System.Drawing.Color.Black
            };
            // Only a vertical scroll bar is allowed. That is enough here because the single elmt
            // column fills the width and never needs horizontal scrolling.
            this.tablet_Ewindow.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.tablet_Ewindow.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.tablet_Ewindow.Size = new System.Drawing.Size(150, 269);
			this.tablet_Ewindow.StandardTab = true;
			this.tablet_Ewindow.TabIndex = 447;
			this.tablet_Ewindow.Tag = "";
			// A press on a cell reaches both CellMouseDown and the grid's MouseDown, while a press
			// on empty space below the last row reaches only MouseDown. CellPainting runs on every
			// repaint of every visible cell. The CellMouseEnter and CellMouseLeave pair marks the
			// start and end of hovering over each cell.
			this.tablet_Ewindow.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.tablet_Ewindow_CellMouseDown);
			this.tablet_Ewindow.CellMouseEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.tablet_Ewindow_CellMouseEnter);
			this.tablet_Ewindow.CellMouseLeave += new System.Windows.Forms.DataGridViewCellEventHandler(this.tablet_Ewindow_CellMouseLeave);
			this.tablet_Ewindow.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.tablet_Ewindow_CellPainting);
			this.tablet_Ewindow.SelectionChanged += new System.EventHandler(this.tablet_Ewindow_SelectionChanged);
			this.tablet_Ewindow.MouseDown += new System.Windows.Forms.MouseEventHandler(this.tablet_Ewindow_MouseDown);

			// Fill with MinimumWidth 50 makes elmt take the whole width of the grid. Its header
			// text is set but never shown, because the grid hides column headers.
			this.elmt.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			this.elmt.HeaderText = "page";
			this.elmt.MinimumWidth = 50;
			this.elmt.Name = "elmt";
			this.elmt.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;

			// Each ImageList first loads its image strip from the resource entry, then SetKeyName
			// names the images at given indexes, so every named index must already exist in the
			// loaded strip. Naming lets a control choose an image by ImageKey instead of
			// ImageIndex. The circle, up, down and page-icon lists name two images each, at 0 and
			// 1; imageList_add_3 names four.
			this.imageList_circle20.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList_circle20.ImageStream")));
			this.imageList_circle20.TransparentColor = System.Drawing.Color.Transparent;
			this.imageList_circle20.Images.SetKeyName(0, "circle20_Y.ico");
			this.imageList_circle20.Images.SetKeyName(1, "circle20_N.ico");
			this.imageList_up.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList_up.ImageStream")));
			this.imageList_up.TransparentColor = System.Drawing.Color.Transparent;
			this.imageList_up.Images.SetKeyName(0, "arrow_updownW1.ico");
			this.imageList_up.Images.SetKeyName(1, "arrow_updownW1b.ico");
			this.imageList_down.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList_down.ImageStream")));
			this.imageList_down.TransparentColor = System.Drawing.Color.Transparent;
			this.imageList_down.Images.SetKeyName(0, "arrow_updownW2.ico");
			this.imageList_down.Images.SetKeyName(1, "arrow_updownW2b.ico");
			this.imageList_add_3.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList_add_3.ImageStream")));
			this.imageList_add_3.TransparentColor = System.Drawing.Color.Transparent;
			this.imageList_add_3.Images.SetKeyName(0, "addDel_24w.ico");
			this.imageList_add_3.Images.SetKeyName(1, "addDel_24red.ico");
			this.imageList_add_3.Images.SetKeyName(2, "addDel_24viol.ico");
			this.imageList_add_3.Images.SetKeyName(3, "addDel_24blue.ico");

			this.imageList_tabletPagesIcins.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList_tabletPagesIcins.ImageStream")));
			this.imageList_tabletPagesIcins.TransparentColor = System.Drawing.Color.Transparent;
			this.imageList_tabletPagesIcins.Images.SetKeyName(0, "B0_24_e.ico");
			this.imageList_tabletPagesIcins.Images.SetKeyName(1, "B0_24_b.ico");

			// The split container is anchored on all sides, and Horizontal orientation stacks
			// Panel1 above Panel2 with a draggable bar between them.
			this.splitter_H1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top
				| System.Windows.Forms.AnchorStyles.Bottom)
				| System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right)));
			this.splitter_H1.BackColor = System.Drawing.Color.DimGray;
			this.splitter_H1.Location = new System.Drawing.Point(4, 56);
			this.splitter_H1.Name = "splitter_H1";
			this.splitter_H1.Orientation = System.Windows.Forms.Orientation.Horizontal;

			// Panel1 receives the debug, sensor-editor, editor, devices and programming panels
			// before panel_tablet. Since earlier children lie higher in z-order, any of those five
			// that overlaps the tablet panel is drawn above it.
			this.splitter_H1.Panel1.Controls.Add(this.panel_debug);
			this.splitter_H1.Panel1.Controls.Add(this.panel_sensorEditor);
			this.splitter_H1.Panel1.Controls.Add(this.panel_editor);
			this.splitter_H1.Panel1.Controls.Add(this.panel_devices);
			this.splitter_H1.Panel1.Controls.Add(this.panel_progButtons);

			this.splitter_H1.Panel1.Controls.Add(this.panel_tablet);
			this.splitter_H1.Panel1.Controls.Add(this.dgv_scenario2);
			this.splitter_H1.Panel1.Controls.Add(this.dgv_scenario);
			this.splitter_H1.Panel1.Controls.Add(this.panel_ports);
			this.splitter_H1.Panel1.Controls.Add(this.panel_scenario);

			// Panel2, the lower part of the split, holds stackWindow, the chronology panel and the
			// tips text box.
			this.splitter_H1.Panel2.Controls.Add(this.stackWindow);
			this.splitter_H1.Panel2.Controls.Add(this.panel_chronology);
			this.splitter_H1.Panel2.Controls.Add(this.richTextBox_tips);
			// Size is set before SplitterDistance, so the distance is measured within the final
			// 503-pixel height. For example, Panel1 gets 445 pixels and Panel2 gets 503 − 445 − 4
			// (the default bar width) = 54 pixels. Dragging the bar down stops once Panel2 shrinks
			// to Panel2MinSize, 20 pixels.
			this.splitter_H1.Panel2MinSize = 20;
			this.splitter_H1.Size = new System.Drawing.Size(927, 503);
			this.splitter_H1.SplitterDistance = 445;
			this.splitter_H1.TabIndex = 0;

			// The devices panel is anchored on all sides and puts devtable on a black background.
			// It sits at the right of Panel1, at x = 816, away from the tablet panel, which ends
			// at x = 788.
			this.panel_devices.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top
				| System.Windows.Forms.AnchorStyles.Bottom)
				| System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right)));
			this.panel_devices.BackColor = System.Drawing.Color.Black;
			this.panel_devices.Controls.Add(this.devtable);
			this.panel_devices.Location = new System.Drawing.Point(816, 78);
			this.panel_devices.Name = "panel_devices";
			this.panel_devices.Size = new System.Drawing.Size(114, 90);
			this.panel_devices.TabIndex = 443;

			// Anchored Top|Left|Right, the programming strip widens with Panel1 but keeps its top
			// at y = 391. Its bottom edge, 391 + 35 = 426, lies within Panel1's initial 445-pixel
			// height.
			this.panel_progButtons.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top
				| System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right)));
			this.panel_progButtons.BackColor = System.Drawing.Color.Cornsilk;
			this.panel_progButtons.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.panel_progButtons.Controls.Add(this.label_baudrate);
			this.panel_progButtons.Controls.Add(this.button_observe);
			this.panel_progButtons.Controls.Add(this.button_writeFlash);
			this.panel_progButtons.Controls.Add(this.button_readLAN);
			this.panel_progButtons.Location = new System.Drawing.Point(360, 391);
			this.panel_progButtons.Name = "panel_progButtons";
			this.panel_progButtons.Size = new System.Drawing.Size(297, 35);
			this.panel_progButtons.TabIndex = 442;

			// A grey, auto-sized label at the left end of the strip. Its text is a fixed literal
			// assigned here.
			this.label_baudrate.AutoSize = true;
			this.label_baudrate.ForeColor = System.Drawing.Color.Gray;
			this.label_baudrate.Location = new System.Drawing.Point(14, 10);
			this.label_baudrate.Name = "label_baudrate";
			this.label_baudrate.Size = new System.Drawing.Size(43, 13);
			this.label_baudrate.TabIndex = 443;
			this.label_baudrate.Text = "926000";

			// Reading left to right by x position, the strip holds observe at 163, readLAN at 198
			// and writeFlash at 256. A 29-pixel gap (from 227 to 256) sets writeFlash apart. Its
			// Tomato press colour also differs from the MediumSeaGreen of the other two.
			this.button_observe.BackColor = System.Drawing.Color.Transparent;
			this.button_observe.Cursor = System.Windows.Forms.Cursors.Hand;
			this.button_observe.FlatAppearance.BorderSize = 0;
			this.button_observe.FlatAppearance.MouseDownBackColor = System.Drawing.Color.MediumSeaGreen;
			this.button_observe.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
			this.button_observe.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.button_observe.ForeColor = System.Drawing.Color.Black;
			this.button_observe.ImageIndex = 0;
			this.button_observe.ImageList = this.imageList_buttonYellow;
			this.button_observe.Location = new System.Drawing.Point(163, 3);
			this.button_observe.Name = "button_observe";
			this.button_observe.Size = new System.Drawing.Size(29, 27);
			this.button_observe.TabIndex = 442;
			this.button_observe.UseVisualStyleBackColor = false;
			// Observe reacts to Click, a left-button release over the button, while writeFlash and
			// readLAN react to MouseDown, the press of any mouse button. Although their names
			// begin with toolStripButton, these handlers are wired to ordinary buttons here, so
			// the sender they receive is a Button.
			this.button_observe.Click += new System.EventHandler(this.toolStripButton_observe_Click);

			this.button_writeFlash.BackColor = System.Drawing.Color.Transparent;
			this.button_writeFlash.Cursor = System.Windows.Forms.Cursors.Hand;
			this.button_writeFlash.FlatAppearance.BorderSize = 0;
			this.button_writeFlash.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Tomato;
			this.button_writeFlash.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
			this.button_writeFlash.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.button_writeFlash.ForeColor = System.Drawing.Color.Black;
			this.button_writeFlash.ImageIndex = 0;
			this.button_writeFlash.ImageList = this.imageList_buttonRed;
			this.button_writeFlash.Location = new System.Drawing.Point(256, 3);
			this.button_writeFlash.Name = "button_writeFlash";
			this.button_writeFlash.Size = new System.Drawing.Size(29, 27);
			this.button_writeFlash.TabIndex = 440;
			this.button_writeFlash.UseVisualStyleBackColor = false;
			this.button_writeFlash.MouseDown += new System.Windows.Forms.MouseEventHandler(this.toolStripButton_writeFlash_MouseDown);

			this.button_readLAN.BackColor = System.Drawing.Color.Transparent;
			this.button_readLAN.Cursor = System.Windows.Forms.Cursors.Hand;
			this.button_readLAN.FlatAppearance.BorderSize = 0;
			this.button_readLAN.FlatAppearance.MouseDownBackColor = System.Drawing.Color.MediumSeaGreen;
			this.button_readLAN.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
			this.button_readLAN.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.button_readLAN.ForeColor = System.Drawing.Color.Black;
			// This button chooses its image by name from imageList_buttonGreen, so that list must
			// contain an image keyed "button20_green0.ico" for the button to show one. ImageKey
			// and ImageIndex exclude each other: setting either clears the other.
			this.button_readLAN.ImageKey = "button20_green0.ico";
			this.button_readLAN.ImageList = this.imageList_buttonGreen;
			this.button_readLAN.Location = new System.Drawing.Point(198, 3);
			this.button_readLAN.Name = "button_readLAN";
			this.button_readLAN.Size = new System.Drawing.Size(29, 27);
			this.button_readLAN.TabIndex = 441;
			this.button_readLAN.UseVisualStyleBackColor = false;
			this.button_readLAN.MouseDown += new System.Windows.Forms.MouseEventHandler(this.button_readDevice_MouseDown);

			// Users cannot add or delete rows in dgv_scenario2. Anchored on all sides, the grid
			// stretches with Panel1, and AllCells row sizing lets wrapped formula text make rows
			// taller.
			this.dgv_scenario2.AllowUserToAddRows = false;
			this.dgv_scenario2.AllowUserToDeleteRows = false;
			this.dgv_scenario2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top
				| System.Windows.Forms.AnchorStyles.Bottom)
				| System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right)));
			this.dgv_scenario2.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
			this.dgv_scenario2.BackgroundColor = System.Drawing.Color.Silver;
			this.dgv_scenario2.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.SingleHorizontal;
			// With EnableWithoutHeaderText, copying to the clipboard puts the selected cell values
			// on it without a header row.
			this.dgv_scenario2.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.EnableWithoutHeaderText;
			this.dgv_scenario2.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Sunken;
			this.dgv_scenario2.ColumnHeadersDefaultCellStyle = new System.Windows.Forms.DataGridViewCellStyle()
            {
                Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter,
                BackColor = System.Drawing.Color.Gainsboro,
                Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204))),
                ForeColor = System.Drawing.Color.White,
                SelectionBackColor = System.Drawing.Color.Gainsboro,
                SelectionForeColor = System.Drawing.Color.Gray,
                WrapMode = System.Windows.Forms.DataGridViewTriState.True
            };
            this.dgv_scenario2.ColumnHeadersHeight = 24;
			this.dgv_scenario2.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
			// Columns are added in the order line2, asmnum2, pass2, formula2. Frozen applies in
			// that display order, so the fixed block ends at pass2 and only formula2 can scroll.
			this.dgv_scenario2.Columns.AddRange(
				new System.Windows.Forms.DataGridViewColumn[] { this.line2, this.asmnum2, this.pass2, this.formula2 });
            this.dgv_scenario2.DefaultCellStyle = new System.Windows.Forms.DataGridViewCellStyle()
            {
                Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft,
                BackColor = System.Drawing.SystemColors.Window,
                Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204))),
                ForeColor = System.Drawing.Color.DimGray,
                SelectionBackColor = System.Drawing.SystemColors.Highlight,
                SelectionForeColor = System.Drawing.SystemColors.HighlightText,
                WrapMode = System.Windows.Forms.DataGridViewTriState.True
            };
            // EditProgrammatically means typing does not open a cell editor by itself, so
            // keystrokes go to the KeyDown and KeyPress handlers. EditingControlShowing fires only
            // after code has started editing a cell.
            this.dgv_scenario2.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
			this.dgv_scenario2.EnableHeadersVisualStyles = false;
			this.dgv_scenario2.GridColor = System.Drawing.Color.Gainsboro;
			this.dgv_scenario2.Location = new System.Drawing.Point(203, 44);
			this.dgv_scenario2.Name = "dgv_scenario2";
			this.dgv_scenario2.RowHeadersDefaultCellStyle = new System.Windows.Forms.DataGridViewCellStyle()
            {
                Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter,
                Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204))),
                SelectionBackColor = System.Drawing.Color.Gainsboro,
                WrapMode = System.Windows.Forms.DataGridViewTriState.True
            };
            this.dgv_scenario2.RowHeadersVisible = false;
			this.dgv_scenario2.RowHeadersWidth = 18;
			this.dgv_scenario2.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.dgv_scenario2.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			// The visible columns need at least 35 (line2) + 40 (pass2) + 100 (formula2's minimum)
			// = 175 pixels. At the initial width of 157, formula2 stays at its 100-pixel minimum
			// rather than shrinking further.
			this.dgv_scenario2.Size = new System.Drawing.Size(157, 53);
			this.dgv_scenario2.StandardTab = true;
			this.dgv_scenario2.TabIndex = 1;
			this.dgv_scenario2.Tag = "";
			// Every handler except SelectionChanged is shared with handlers named for
			// dgv_scenario, so those methods receive whichever grid raised the event as sender.
			// Selection changes in this grid have their own method,
			// dgv_scenario2_SelectionChanged.
			this.dgv_scenario2.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgv_scenario_CellMouseDown);
			this.dgv_scenario2.CellMouseEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgv_scenario_CellMouseEnter);
			this.dgv_scenario2.CellMouseLeave += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgv_scenario_CellMouseLeave);
			this.dgv_scenario2.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.dgv_scenario_CellPainting);
			this.dgv_scenario2.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.dgv_scenario_EditingControlShowing);
			this.dgv_scenario2.SelectionChanged += new System.EventHandler(this.dgv_scenario2_SelectionChanged);
			this.dgv_scenario2.DragEnter += new System.Windows.Forms.DragEventHandler(this.dgv_scenario_DragEnter);
			this.dgv_scenario2.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgv_scenario_KeyDown);
			this.dgv_scenario2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.dgv_scenario_KeyPress);
			this.dgv_scenario2.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dgv_scenario_MouseDown);
			// Hovering over this grid goes to the general dgvX_MouseEnter and dgvX_MouseLeave
			// handlers, not to handlers specific to the scenario grid.
			this.dgv_scenario2.MouseEnter += new System.EventHandler(this.dgvX_MouseEnter);
			this.dgv_scenario2.MouseLeave += new System.EventHandler(this.dgvX_MouseLeave);

			// DataPropertyName maps line2 to a data member named "Line" when the grid is bound to
			// a data source. None of the other three columns is mapped to a data member here.
			this.line2.DataPropertyName = "Line";
			this.line2.DefaultCellStyle = new System.Windows.Forms.DataGridViewCellStyle()
            {
                BackColor = System.Drawing.Color.White,
                ForeColor = System.Drawing.Color.Black,
                SelectionBackColor = System.Drawing.Color.NavajoWhite,
                SelectionForeColor = System.Drawing.Color.Black
            };
            this.line2.Frozen = true;
			this.line2.HeaderText = "line";
			this.line2.Name = "line2";
			this.line2.Resizable = System.Windows.Forms.DataGridViewTriState.False;
			this.line2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.line2.Width = 35;

			// Like asmnum, asmnum2 is frozen but hidden, so it keeps a cell in every row without
			// taking any screen width.
			this.asmnum2.DefaultCellStyle = new System.Windows.Forms.DataGridViewCellStyle()
            {
                BackColor = System.Drawing.Color.White,
                ForeColor = System.Drawing.Color.Black,
                SelectionBackColor = System.Drawing.Color.NavajoWhite,
                SelectionForeColor = System.Drawing.Color.Black
            };
            this.asmnum2.Frozen = true;
			this.asmnum2.HeaderText = "asm";
			this.asmnum2.Name = "asmnum2";
			this.asmnum2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.asmnum2.Visible = false;
			this.asmnum2.Width = 35;

			this.pass2.DefaultCellStyle = new System.Windows.Forms.DataGridViewCellStyle()
            {
                BackColor = System.Drawing.Color.White,
                ForeColor = System.Drawing.Color.Black,
                SelectionBackColor = System.Drawing.Color.NavajoWhite,
                SelectionForeColor = System.Drawing.Color.Black
            };
            this.pass2.Frozen = true;
			this.pass2.HeaderText = "pass";
			this.pass2.Name = "pass2";
			this.pass2.Resizable = System.Windows.Forms.DataGridViewTriState.False;
			this.pass2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.pass2.Width = 40;

			// formula2 repeats the Fill, wrapping and 100-pixel minimum of formula, so long
			// formulas grow the row height in this grid too.
			this.formula2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.formula2.DefaultCellStyle = new System.Windows.Forms.DataGridViewCellStyle()
            {
                Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft,
                Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204))),
                SelectionBackColor = System.Drawing.Color.NavajoWhite,
                WrapMode = System.Windows.Forms.DataGridViewTriState.True
            };
			this.formula2.HeaderText = "formula";
			this.formula2.MinimumWidth = 100;
			this.formula2.Name = "formula2";
			this.formula2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;

			// Anchored on all sides, the scenario panel spans x 17 to 197, which leaves
			// dgv_scenario2 at x = 203 just to its right. It holds the button column and
			// splitter_V2.
			this.panel_scenario.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top
				| System.Windows.Forms.AnchorStyles.Bottom)
				| System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right)));
			this.panel_scenario.Controls.Add(this.panel_scenButtons);
			this.panel_scenario.Controls.Add(this.splitter_V2);
			this.panel_scenario.Location = new System.Drawing.Point(17, 44);
			this.panel_scenario.Name = "panel_scenario";
			this.panel_scenario.Size = new System.Drawing.Size(180, 237);
			this.panel_scenario.TabIndex = 430;

			// Anchored Top|Bottom|Left, the button column keeps its 33-pixel width while its
			// height follows panel_scenario.
			this.panel_scenButtons.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top
				| System.Windows.Forms.AnchorStyles.Bottom)
				| System.Windows.Forms.AnchorStyles.Left)));
			this.panel_scenButtons.BackColor = System.Drawing.Color.Cornsilk;
			this.panel_scenButtons.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			// Sorted top to bottom by Location, the buttons are insert (y = 4), delete (32), up
			// (60), down (88), split (124) and comment (157). The first four are 28 pixels apart
			// (26 tall plus a 2-pixel gap); then there is a 10-pixel gap before split and a
			// 7-pixel gap before comment. All six share TabIndex 0.
			this.panel_scenButtons.Controls.Add(this.button_comment);
			this.panel_scenButtons.Controls.Add(this.button_splitScenario);
			this.panel_scenButtons.Controls.Add(this.button_episodeDown);
			this.panel_scenButtons.Controls.Add(this.button_episodeUp);
			this.panel_scenButtons.Controls.Add(this.button_deleteEpisode);
			this.panel_scenButtons.Controls.Add(this.button_insertEpisode);
			this.panel_scenButtons.Location = new System.Drawing.Point(0, 0);
			this.panel_scenButtons.Name = "panel_scenButtons";
			this.panel_scenButtons.Size = new System.Drawing.Size(33, 246);
			this.panel_scenButtons.TabIndex = 3;

			// The comment button picks its image by the key "comment_W0.ico" from
			// imageList_comment, so that list must hold an image with that name.
			this.button_comment.BackColor = System.Drawing.Color.Transparent;
			this.button_comment.FlatAppearance.BorderSize = 0;
			this.button_comment.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
			this.button_comment.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.button_comment.ImageKey = "comment_W0.ico";
			this.button_comment.ImageList = this.imageList_comment;
			this.button_comment.Location = new System.Drawing.Point(2, 157);
			this.button_comment.Name = "button_comment";
			this.button_comment.Size = new System.Drawing.Size(26, 26);
			this.button_comment.TabIndex = 0;
			this.button_comment.UseVisualStyleBackColor = false;
			this.button_comment.MouseDown += new System.Windows.Forms.MouseEventHandler(this.toolStripButton_comment_MouseDown);

			this.button_splitScenario.BackColor = System.Drawing.Color.Transparent;
			this.button_splitScenario.FlatAppearance.BorderSize = 0;
			this.button_splitScenario.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
			this.button_splitScenario.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			// The split button takes its image directly from the project resources rather than
			// from an ImageList. Showing a different image therefore means replacing Image, not
			// changing an index or key.
			this.button_splitScenario.Image = global::base5.Properties.Resources.split_V0;
			this.button_splitScenario.Location = new System.Drawing.Point(2, 124);
			this.button_splitScenario.Name = "button_splitScenario";
			this.button_splitScenario.Size = new System.Drawing.Size(26, 26);
			this.button_splitScenario.TabIndex = 0;
			this.button_splitScenario.UseVisualStyleBackColor = false;
			this.button_splitScenario.MouseDown += new System.Windows.Forms.MouseEventHandler(this.toolStripButton_splitScenario_MouseDown);

			// The episode up and down buttons reuse the orange arrow lists used by the tablet
			// arrows. Up, down and delete act on Click, a left-button release, while insert, split
			// and comment act on MouseDown.
			this.button_episodeDown.BackColor = System.Drawing.Color.Transparent;
			this.button_episodeDown.FlatAppearance.BorderSize = 0;
			this.button_episodeDown.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
			this.button_episodeDown.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
			this.button_episodeDown.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.button_episodeDown.ImageIndex = 0;
			this.button_episodeDown.ImageList = this.imageList_down17orange;
			this.button_episodeDown.Location = new System.Drawing.Point(2, 88);
			this.button_episodeDown.Name = "button_episodeDown";
			this.button_episodeDown.Size = new System.Drawing.Size(26, 26);
			this.button_episodeDown.TabIndex = 0;
			this.button_episodeDown.UseVisualStyleBackColor = false;
			this.button_episodeDown.Click += new System.EventHandler(this.Button_episodeDown_Click);
			this.button_episodeDown.MouseEnter += new System.EventHandler(this.button_extras_MouseEnter);
			this.button_episodeDown.MouseLeave += new System.EventHandler(this.button_extras_MouseLeave);

			this.button_episodeUp.BackColor = System.Drawing.Color.Transparent;
			this.button_episodeUp.FlatAppearance.BorderSize = 0;
			this.button_episodeUp.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
			this.button_episodeUp.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
			this.button_episodeUp.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.button_episodeUp.ImageIndex = 0;
			this.button_episodeUp.ImageList = this.imageList_up17orange;
			this.button_episodeUp.Location = new System.Drawing.Point(2, 60);
			this.button_episodeUp.Name = "button_episodeUp";
			this.button_episodeUp.Size = new System.Drawing.Size(26, 26);
			this.button_episodeUp.TabIndex = 0;
			this.button_episodeUp.UseVisualStyleBackColor = false;
			this.button_episodeUp.Click += new System.EventHandler(this.Button_episodeUp_Click);
			this.button_episodeUp.MouseEnter += new System.EventHandler(this.button_extras_MouseEnter);
			this.button_episodeUp.MouseLeave += new System.EventHandler(this.button_extras_MouseLeave);

			// The delete button takes index 0 of imageList_del_red and shares the hover handlers
			// with the other arrow and close buttons.
			this.button_deleteEpisode.BackColor = System.Drawing.Color.Transparent;
			this.button_deleteEpisode.FlatAppearance.BorderSize = 0;
			this.button_deleteEpisode.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
			this.button_deleteEpisode.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
			this.button_deleteEpisode.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.button_deleteEpisode.ImageIndex = 0;
			this.button_deleteEpisode.ImageList = this.imageList_del_red;
			this.button_deleteEpisode.Location = new System.Drawing.Point(2, 32);
			this.button_deleteEpisode.Name = "button_deleteEpisode";
			this.button_deleteEpisode.Size = new System.Drawing.Size(26, 26);
			this.button_deleteEpisode.TabIndex = 0;
			this.button_deleteEpisode.UseVisualStyleBackColor = false;
			this.button_deleteEpisode.Click += new System.EventHandler(this.button_deleteEpisode_Click);
			this.button_deleteEpisode.MouseEnter += new System.EventHandler(this.button_extras_MouseEnter);
			this.button_deleteEpisode.MouseLeave += new System.EventHandler(this.button_extras_MouseLeave);

			// The insert button takes index 0 of imageList_add_green and acts on MouseDown, so any
			// mouse button triggers button_insertEpisode_MouseDown when pressed.
			this.button_insertEpisode.BackColor = System.Drawing.Color.Transparent;
			this.button_insertEpisode.FlatAppearance.BorderSize = 0;
			this.button_insertEpisode.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
			this.button_insertEpisode.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
			this.button_insertEpisode.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.button_insertEpisode.ImageIndex = 0;
			this.button_insertEpisode.ImageList = this.imageList_add_green;
			this.button_insertEpisode.Location = new System.Drawing.Point(2, 4);
			this.button_insertEpisode.Name = "button_insertEpisode";
			this.button_insertEpisode.Size = new System.Drawing.Size(26, 26);
			this.button_insertEpisode.TabIndex = 0;
			this.button_insertEpisode.UseVisualStyleBackColor = false;
			this.button_insertEpisode.MouseDown += new System.Windows.Forms.MouseEventHandler(this.button_insertEpisode_MouseDown);
			this.button_insertEpisode.MouseEnter += new System.EventHandler(this.button_extras_MouseEnter);
			this.button_insertEpisode.MouseLeave += new System.EventHandler(this.button_extras_MouseLeave);
		}
        #endregion
    }
}
