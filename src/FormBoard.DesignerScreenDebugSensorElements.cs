/*
 * Sets the look, position, images and event wiring for the controls of several FormBoard panels: a
 * strip of eight digit cells with a matching row of lamps, timeout and alarm buttons, arrow and
 * add/delete buttons, a debug toolbar, a sensor editor with a two-column point table, and an
 * element grid with its own button strip. The method only assigns properties and attaches
 * handlers, so every field it touches must already hold a constructed control before
 * InitializeScreenDebugSensorAndElementPanels runs; otherwise the first assignment throws a
 * NullReferenceException. Image lists are filled from FormBoard's embedded resources through one
 * resource manager. All behaviour lives in the handlers attached with +=, and this method only
 * connects them.
 */
using System;
using System.Windows.Forms;


namespace base5
{ public partial class FormBoard : libR5.eForm
{
/******************************************************************/
//                     GUI initialization
/******************************************************************/

/// <summary>
/// Advanced GUI initialization
/// </summary>
private void InitializeScreenDebugSensorAndElementPanels()
{
    // Reads the resources embedded for FormBoard. It is used only by the ImageStream loads below,
    // and each key such as "imageList_encoder.ImageStream" must match an entry stored for this
    // form, or that list gets no images.
    System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormBoard));
    // Each of the eight styles is filled further down and handed to one slot. Styles 1 to 4 go to
    // the PointsTable column headers, default cells, row headers and rows. Styles 5 and 6 go to
    // columns X and Y. Styles 7 and 8 go to the windowElements column headers and rows.
    System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
    System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
    System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
    System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
    System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
    System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
    System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
    System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
    // Flat style makes the button draw with its FlatAppearance settings instead of the system
    // theme. The 33x33 button at (546,127) sits on the same row as button_timeout, which starts at
    // x 576.
    this.button_toggleTimeout.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
    // 9.75 points is 13 pixels at 96 dpi (9.75 * 96 / 72). The last argument is the GDI character
    // set byte passed to the font, and the same value is repeated on the explicit fonts throughout
    // this method.
    this.button_toggleTimeout.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
    // The picture comes straight from the compiled Properties.Resources, not from an image list.
    // It stays fixed unless code assigns another Image.
    this.button_toggleTimeout.Image = base5.Properties.Resources.stopwatch_24_2;
    this.button_toggleTimeout.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
    this.button_toggleTimeout.Location = new System.Drawing.Point(546, 127);
    this.button_toggleTimeout.Name = "button_toggleTimeout";
    this.button_toggleTimeout.Size = new System.Drawing.Size(33, 33);
    this.button_toggleTimeout.TabIndex = 454;
    this.button_toggleTimeout.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
    this.button_toggleTimeout.UseVisualStyleBackColor = false;
    // Only MouseDown is wired, not Click. The handler therefore runs as soon as any mouse button
    // is pressed, and it gets that button and the pointer position in MouseEventArgs; keyboard
    // activation of the button does not reach it.
    this.button_toggleTimeout.MouseDown += new System.Windows.Forms.MouseEventHandler(this.button_toggleTimeout_MouseDown);
    // 
    // button_alarm
    // 
    this.button_alarm.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
    // Because of the Top|Right anchor set just above, the button keeps its distance from the
    // container's top and right edges. It slides right as the container widens instead of staying
    // at x 609.
    this.button_alarm.BackColor = System.Drawing.Color.LightGray;
    this.button_alarm.FlatAppearance.BorderSize = 0;
    this.button_alarm.FlatAppearance.MouseOverBackColor = System.Drawing.Color.WhiteSmoke;
    this.button_alarm.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
    this.button_alarm.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
    this.button_alarm.ForeColor = System.Drawing.Color.Black;
    this.button_alarm.Image = base5.Properties.Resources.warn2;
    this.button_alarm.Location = new System.Drawing.Point(609, 80);
    this.button_alarm.Name = "button_alarm";
    this.button_alarm.Size = new System.Drawing.Size(63, 33);
    this.button_alarm.TabIndex = 453;
    // The caption "alert" is drawn after the warn2 image because TextImageRelation is
    // ImageBeforeText. Both have to fit in the 63x33 button.
    this.button_alarm.Text = "alert";
    this.button_alarm.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
    this.button_alarm.UseVisualStyleBackColor = false;
    // Unlike the timeout buttons, this one uses Click. Click fires only after a left press and
    // release over the button, or on keyboard activation while the button has focus.
    this.button_alarm.Click += new System.EventHandler(this.button_alarm_Click);
    // 
    // EditBox_screenName
    // 
    this.EditBox_screenName.BackColor = System.Drawing.Color.Gainsboro;
    // No border, the default arrow cursor and ReadOnly (set below) make this text box look and act
    // like a label. The user can select its text but cannot type into it unless code clears
    // ReadOnly.
    this.EditBox_screenName.BorderStyle = System.Windows.Forms.BorderStyle.None;
    this.EditBox_screenName.Cursor = System.Windows.Forms.Cursors.Default;
    this.EditBox_screenName.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
    this.EditBox_screenName.ForeColor = System.Drawing.Color.Black;
    this.EditBox_screenName.Location = new System.Drawing.Point(32, 13);
    this.EditBox_screenName.Name = "EditBox_screenName";
    this.EditBox_screenName.ReadOnly = true;
    this.EditBox_screenName.Size = new System.Drawing.Size(146, 19);
    this.EditBox_screenName.TabIndex = 395;
    // "panel75" is shown until code assigns other text. Center alignment keeps it centred in the
    // 146-pixel width, and WordWrap off keeps it on one line.
    this.EditBox_screenName.Text = "panel75";
    this.EditBox_screenName.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
    this.EditBox_screenName.WordWrap = false;
    // Both events are wired. During a double click, MouseDown is raised for each press before
    // MouseDoubleClick, so the MouseDown handler has already run twice by the time the
    // double-click handler runs.
    this.EditBox_screenName.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.EditBox_screenName_MouseDoubleClick);
    this.EditBox_screenName.MouseDown += new System.Windows.Forms.MouseEventHandler(this.EditBox_screenName_MouseDown);
    // 
    // pictureBox_brightness
    // 
    this.pictureBox_brightness.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right))));
    // With the Bottom|Right anchor above, this 17x67 black strip follows the lower-right corner of
    // its container when it resizes.
    this.pictureBox_brightness.BackColor = System.Drawing.Color.Black;
    // The hand cursor appears while the pointer is over the strip. Presses are handled through
    // MouseDown only, because no Click handler is wired.
    this.pictureBox_brightness.Cursor = System.Windows.Forms.Cursors.Hand;
    this.pictureBox_brightness.Location = new System.Drawing.Point(553, 204);
    this.pictureBox_brightness.Name = "pictureBox_brightness";
    this.pictureBox_brightness.Size = new System.Drawing.Size(17, 67);
    this.pictureBox_brightness.TabIndex = 451;
    // TabStop false keeps the picture box out of the Tab order, so it never gets focus from the
    // keyboard.
    this.pictureBox_brightness.TabStop = false;
    this.pictureBox_brightness.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pictureBox_brightness_MouseDown);
    // 
    // button_encoder
    // 
    this.button_encoder.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
    // A transparent background, no border and flat style leave only the current image of
    // imageList_encoder visible.
    this.button_encoder.BackColor = System.Drawing.Color.Transparent;
    this.button_encoder.FlatAppearance.BorderSize = 0;
    this.button_encoder.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Gainsboro;
    this.button_encoder.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
    this.button_encoder.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
    // ImageIndex 0 picks "encod1.ico", the first of the three images loaded into imageList_encoder
    // further down. Assigning the list before it is filled still works, because the button keeps a
    // reference to the ImageList object.
    this.button_encoder.ImageIndex = 0;
    this.button_encoder.ImageList = this.imageList_encoder;
    this.button_encoder.Location = new System.Drawing.Point(626, 220);
    this.button_encoder.Name = "button_encoder";
    this.button_encoder.Size = new System.Drawing.Size(50, 50);
    this.button_encoder.TabIndex = 430;
    this.button_encoder.UseVisualStyleBackColor = false;
    // MouseDown and MouseUp are wired as a pair so that the handlers can act on press and on
    // release. The control captures the mouse on press, so MouseUp still comes to this button if
    // the pointer has moved off it.
    this.button_encoder.MouseDown += new System.Windows.Forms.MouseEventHandler(this.button_encoder_MouseDown);
    this.button_encoder.MouseUp += new System.Windows.Forms.MouseEventHandler(this.button_encoder_MouseUp);
    // 
    // imageList_encoder
    // 

    this.imageList_encoder.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList_encoder.ImageStream")));
    // With TransparentColor set to Transparent, no extra pixel colour is keyed out. The icons show
    // exactly the transparency they carry.
    this.imageList_encoder.TransparentColor = System.Drawing.Color.Transparent;
    // SetKeyName gives the images at indices 0, 1 and 2 string keys, so code can choose them by
    // ImageKey as well as by ImageIndex. An index that the loaded stream does not contain makes
    // SetKeyName throw IndexOutOfRangeException.
    this.imageList_encoder.Images.SetKeyName(0, "encod1.ico");
    this.imageList_encoder.Images.SetKeyName(1, "encod2.ico");
    this.imageList_encoder.Images.SetKeyName(2, "encod3.ico");
    // 
    // panel_screen8
    // 
    this.panel_screen8.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                | System.Windows.Forms.AnchorStyles.Right))));
    // With the Bottom|Left|Right anchor above, the panel stretches horizontally with its container
    // and stays pinned to the bottom. Its height of 165 does not change.
    this.panel_screen8.BackColor = System.Drawing.Color.Silver;
    this.panel_screen8.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
    // The eight digit cells and the lamp strip become children here. Their Locations below are
    // measured from this panel's client area, not from the form.
    this.panel_screen8.Controls.Add(this.digit_2);
    this.panel_screen8.Controls.Add(this.digit_3);
    this.panel_screen8.Controls.Add(this.digit_4);
    this.panel_screen8.Controls.Add(this.digit_5);
    this.panel_screen8.Controls.Add(this.digit_6);
    this.panel_screen8.Controls.Add(this.digit_7);
    this.panel_screen8.Controls.Add(this.digit_0);
    this.panel_screen8.Controls.Add(this.digit_1);
    this.panel_screen8.Controls.Add(this.panel_lamps8);
    // The panel is 684x165 at (3,282). Fixed3D takes a few pixels off each side for the border,
    // which leaves the client area slightly smaller than the stated size.
    this.panel_screen8.Location = new System.Drawing.Point(3, 282);
    this.panel_screen8.Name = "panel_screen8";
    this.panel_screen8.Size = new System.Drawing.Size(684, 165);
    this.panel_screen8.TabIndex = 448;
    // 
    // digit_2
    // 
    this.digit_2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
    // Every digit cell is anchored Top|Right. When panel_screen8 widens, all eight shift right
    // together and keep their spacing, and the extra width opens up on the left of digit_7.
    this.digit_2.Location = new System.Drawing.Point(421, 5);
    this.digit_2.Name = "digit_2";
    // All eight cells share the size 84x118. They are placed with an 84-pixel step, so neighbours
    // touch without a gap: digit_2 covers x 421 to 505, where digit_1 begins.
    this.digit_2.Size = new System.Drawing.Size(84, 118);
    this.digit_2.TabIndex = 458;
    // 
    // digit_3
    // 
    this.digit_3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
    this.digit_3.Location = new System.Drawing.Point(337, 5);
    this.digit_3.Name = "digit_3";
    this.digit_3.Size = new System.Drawing.Size(84, 118);
    this.digit_3.TabIndex = 457;
    // 
    // digit_4
    // 
    this.digit_4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
    this.digit_4.Location = new System.Drawing.Point(253, 5);
    this.digit_4.Name = "digit_4";
    this.digit_4.Size = new System.Drawing.Size(84, 118);
    this.digit_4.TabIndex = 456;
    // 
    // digit_5
    // 
    this.digit_5.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
    this.digit_5.Location = new System.Drawing.Point(169, 5);
    this.digit_5.Name = "digit_5";
    this.digit_5.Size = new System.Drawing.Size(84, 118);
    this.digit_5.TabIndex = 455;
    // 
    // digit_6
    // 
    this.digit_6.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
    this.digit_6.Location = new System.Drawing.Point(85, 5);
    this.digit_6.Name = "digit_6";
    this.digit_6.Size = new System.Drawing.Size(84, 118);
    this.digit_6.TabIndex = 454;
    // 
    // digit_7
    // 
    this.digit_7.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
    // digit_7 is the leftmost cell, at x 1. The eight cells together cover x 1 to 673 (589 + 84),
    // which fits inside the 684-pixel panel.
    this.digit_7.Location = new System.Drawing.Point(1, 5);
    this.digit_7.Name = "digit_7";
    this.digit_7.Size = new System.Drawing.Size(84, 118);
    this.digit_7.TabIndex = 453;
    // 
    // digit_0
    // 
    this.digit_0.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
    // Indices run right to left. digit_0 is the rightmost cell at x 589, digit_1 is at 505, and
    // each higher index is 84 pixels further left.
    this.digit_0.Location = new System.Drawing.Point(589, 5);
    this.digit_0.Name = "digit_0";
    this.digit_0.Size = new System.Drawing.Size(84, 118);
    this.digit_0.TabIndex = 452;
    // 
    // digit_1
    // 
    this.digit_1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
    this.digit_1.Location = new System.Drawing.Point(505, 5);
    this.digit_1.Name = "digit_1";
    this.digit_1.Size = new System.Drawing.Size(84, 118);
    this.digit_1.TabIndex = 452;
    // 
    // panel_lamps8
    // 
    this.panel_lamps8.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right))));
    // The lamp strip is a separate container. Moving panel_lamps8 moves all eight lamps together,
    // and lamp Locations are relative to this strip.
    this.panel_lamps8.Controls.Add(this.lamp_0);
    this.panel_lamps8.Controls.Add(this.lamp_1);
    this.panel_lamps8.Controls.Add(this.lamp_2);
    this.panel_lamps8.Controls.Add(this.lamp_3);
    this.panel_lamps8.Controls.Add(this.lamp_4);
    this.panel_lamps8.Controls.Add(this.lamp_5);
    this.panel_lamps8.Controls.Add(this.lamp_6);
    this.panel_lamps8.Controls.Add(this.lamp_7);
    // At y 125 the strip starts just below the digit cells, which end at 5 + 118 = 123. It is 676
    // pixels wide, which covers lamp_0's right edge at 591 + 75 = 666.
    this.panel_lamps8.Location = new System.Drawing.Point(1, 125);
    this.panel_lamps8.Name = "panel_lamps8";
    this.panel_lamps8.Size = new System.Drawing.Size(676, 35);
    this.panel_lamps8.TabIndex = 440;
    // 
    // lamp_0
    // 
    this.lamp_0.ForeColor = System.Drawing.Color.Black;
    // lamp_0 is at x 591 inside the strip, and the strip is at x 1, so the lamp starts at 592 in
    // panel_screen8. That puts it under digit_0, which spans 589 to 673, inset by 3 pixels.
    this.lamp_0.Location = new System.Drawing.Point(591, 2);
    this.lamp_0.Name = "lamp_0";
    this.lamp_0.Size = new System.Drawing.Size(75, 30);
    this.lamp_0.TabIndex = 459;
    // 
    // lamp_1
    // 
    this.lamp_1.ForeColor = System.Drawing.Color.Black;
    // Lamps follow the same 84-pixel step as the digits (591, 507, 423 and so on down to 3), so
    // lamp n sits under digit n. Each lamp is 75 wide, which leaves a 9-pixel gap between
    // neighbours.
    this.lamp_1.Location = new System.Drawing.Point(507, 3);
    this.lamp_1.Name = "lamp_1";
    this.lamp_1.Size = new System.Drawing.Size(75, 30);
    this.lamp_1.TabIndex = 458;
    // 
    // lamp_2
    // 
    this.lamp_2.ForeColor = System.Drawing.Color.Black;
    this.lamp_2.Location = new System.Drawing.Point(423, 3);
    this.lamp_2.Name = "lamp_2";
    this.lamp_2.Size = new System.Drawing.Size(75, 30);
    this.lamp_2.TabIndex = 457;
    // 
    // lamp_3
    // 
    this.lamp_3.ForeColor = System.Drawing.Color.Black;
    this.lamp_3.Location = new System.Drawing.Point(339, 3);
    this.lamp_3.Name = "lamp_3";
    this.lamp_3.Size = new System.Drawing.Size(75, 30);
    this.lamp_3.TabIndex = 456;
    // 
    // lamp_4
    // 
    this.lamp_4.ForeColor = System.Drawing.Color.Black;
    this.lamp_4.Location = new System.Drawing.Point(255, 3);
    this.lamp_4.Name = "lamp_4";
    this.lamp_4.Size = new System.Drawing.Size(75, 30);
    this.lamp_4.TabIndex = 455;
    // 
    // lamp_5
    // 
    this.lamp_5.ForeColor = System.Drawing.Color.Black;
    this.lamp_5.Location = new System.Drawing.Point(171, 3);
    this.lamp_5.Name = "lamp_5";
    this.lamp_5.Size = new System.Drawing.Size(75, 30);
    this.lamp_5.TabIndex = 454;
    // 
    // lamp_6
    // 
    this.lamp_6.ForeColor = System.Drawing.Color.Black;
    this.lamp_6.Location = new System.Drawing.Point(87, 3);
    this.lamp_6.Name = "lamp_6";
    this.lamp_6.Size = new System.Drawing.Size(75, 30);
    this.lamp_6.TabIndex = 453;
    // 
    // lamp_7
    // 
    this.lamp_7.ForeColor = System.Drawing.Color.Black;
    // lamp_7 at x 3 is the leftmost lamp and lies under digit_7, which starts at x 1.
    this.lamp_7.Location = new System.Drawing.Point(3, 3);
    this.lamp_7.Name = "lamp_7";
    this.lamp_7.Size = new System.Drawing.Size(75, 30);
    this.lamp_7.TabIndex = 452;
    // 
    // button_timeout
    // 
    this.button_timeout.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
    // Light grey face with WhiteSmoke on hover. The Top|Right anchor above keeps the button beside
    // button_toggleTimeout when the container resizes.
    this.button_timeout.BackColor = System.Drawing.Color.LightGray;
    this.button_timeout.FlatAppearance.BorderSize = 0;
    this.button_timeout.FlatAppearance.MouseOverBackColor = System.Drawing.Color.WhiteSmoke;
    this.button_timeout.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
    this.button_timeout.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
    this.button_timeout.ForeColor = System.Drawing.Color.Black;
    this.button_timeout.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
    this.button_timeout.ImageIndex = 1;
    this.button_timeout.Location = new System.Drawing.Point(576, 127);
    this.button_timeout.Name = "button_timeout";
    this.button_timeout.Size = new System.Drawing.Size(96, 33);
    this.button_timeout.TabIndex = 420;
    // "120 sec" is a fixed starting caption. Nothing in this method ties it to a timer value, so
    // any live value has to be written by other code.
    this.button_timeout.Text = "120 sec";
    this.button_timeout.UseVisualStyleBackColor = false;
    // Like button_toggleTimeout, this button acts on mouse press through MouseDown rather than on
    // Click.
    this.button_timeout.MouseDown += new System.Windows.Forms.MouseEventHandler(this.button_timeout_MouseDown);
    // 
    // button_addScreenItem
    // 
    this.button_addScreenItem.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
    // A transparent background, no border and a transparent hover colour leave only the image
    // visible. Any hover feedback has to come from the MouseEnter and MouseLeave handlers wired
    // below.
    this.button_addScreenItem.BackColor = System.Drawing.Color.Transparent;
    this.button_addScreenItem.FlatAppearance.BorderColor = System.Drawing.Color.Black;
    this.button_addScreenItem.FlatAppearance.BorderSize = 0;
    this.button_addScreenItem.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
    this.button_addScreenItem.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
    this.button_addScreenItem.ImageIndex = 0;
    // The button starts on image 0 of imageList_add_green. It holds a reference to that list, so
    // any change to the list also changes this button.
    this.button_addScreenItem.ImageList = this.imageList_add_green;
    this.button_addScreenItem.Location = new System.Drawing.Point(335, 9);
    this.button_addScreenItem.Name = "button_addScreenItem";
    this.button_addScreenItem.Size = new System.Drawing.Size(26, 26);
    this.button_addScreenItem.TabIndex = 339;
    this.button_addScreenItem.UseVisualStyleBackColor = false;
    // Add acts on MouseDown, while the neighbouring button_deleteScreenItem acts on Click, so
    // adding fires on press and deleting fires only after a full left click.
    this.button_addScreenItem.MouseDown += new System.Windows.Forms.MouseEventHandler(this.button_add_MouseDown);
    // button_extras_MouseEnter and button_extras_MouseLeave are attached to many buttons in these
    // panels. One method pair serves them all, so a change there affects every button wired to it.
    this.button_addScreenItem.MouseEnter += new System.EventHandler(this.button_extras_MouseEnter);
    this.button_addScreenItem.MouseLeave += new System.EventHandler(this.button_extras_MouseLeave);
    // 
    // button_deleteScreenItem
    // 
    this.button_deleteScreenItem.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
    this.button_deleteScreenItem.BackColor = System.Drawing.Color.Transparent;
    this.button_deleteScreenItem.FlatAppearance.BorderColor = System.Drawing.Color.Black;
    this.button_deleteScreenItem.FlatAppearance.BorderSize = 0;
    this.button_deleteScreenItem.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
    this.button_deleteScreenItem.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
    this.button_deleteScreenItem.ImageIndex = 0;
    this.button_deleteScreenItem.ImageList = this.imageList_del_red;
    // Delete sits at x 300, just left of add at x 335. Both are 26x26 and share the row at y 9.
    this.button_deleteScreenItem.Location = new System.Drawing.Point(300, 9);
    this.button_deleteScreenItem.Name = "button_deleteScreenItem";
    this.button_deleteScreenItem.Size = new System.Drawing.Size(26, 26);
    this.button_deleteScreenItem.TabIndex = 395;
    this.button_deleteScreenItem.UseVisualStyleBackColor = false;
    this.button_deleteScreenItem.Click += new System.EventHandler(this.button_delete_Click);
    this.button_deleteScreenItem.MouseEnter += new System.EventHandler(this.button_extras_MouseEnter);
    this.button_deleteScreenItem.MouseLeave += new System.EventHandler(this.button_extras_MouseLeave);
    // 
    // imageList_del_red
    // 

    this.imageList_del_red.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList_del_red.ImageStream")));
    // imageList_del_red is shared by button_deleteScreenItem, button_delPoints and
    // button_deleteElement. Changing its images changes all three buttons.
    this.imageList_del_red.TransparentColor = System.Drawing.Color.Transparent;
    // Key "addDel_242w.ico" is index 0, the image every button using this list starts on.
    // "addDel_242red.ico" is index 1.
    this.imageList_del_red.Images.SetKeyName(0, "addDel_242w.ico");
    this.imageList_del_red.Images.SetKeyName(1, "addDel_242red.ico");
    // 
    // button_screenItemRight
    // 
    this.button_screenItemRight.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
    this.button_screenItemRight.BackColor = System.Drawing.Color.Transparent;
    this.button_screenItemRight.FlatAppearance.BorderColor = System.Drawing.Color.Black;
    this.button_screenItemRight.FlatAppearance.BorderSize = 0;
    this.button_screenItemRight.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
    this.button_screenItemRight.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
    this.button_screenItemRight.ImageIndex = 0;
    this.button_screenItemRight.ImageList = this.imageList_right17orange;
    // The four arrow buttons form a cluster. Left is at x 474 and right at x 513 on the top row,
    // and up and down are stacked at x 548 (y 46 and 77, so 46 + 26 = 72 leaves a 5-pixel gap).
    this.button_screenItemRight.Location = new System.Drawing.Point(513, 9);
    this.button_screenItemRight.Name = "button_screenItemRight";
    this.button_screenItemRight.Size = new System.Drawing.Size(26, 26);
    this.button_screenItemRight.TabIndex = 443;
    this.button_screenItemRight.UseVisualStyleBackColor = false;
    // Each arrow acts on MouseDown, so a press moves at once instead of waiting for release. Each
    // arrow also shares the hover handler pair.
    this.button_screenItemRight.MouseDown += new System.Windows.Forms.MouseEventHandler(this.button_screenItemRight_MouseDown);
    this.button_screenItemRight.MouseEnter += new System.EventHandler(this.button_extras_MouseEnter);
    this.button_screenItemRight.MouseLeave += new System.EventHandler(this.button_extras_MouseLeave);
    // 
    // imageList_right17orange
    // 

    this.imageList_right17orange.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList_right17orange.ImageStream")));
    // Each orange arrow list holds two images, index 0 and index 1. Its button starts on index 0.
    this.imageList_right17orange.TransparentColor = System.Drawing.Color.Transparent;
    this.imageList_right17orange.Images.SetKeyName(0, "arrow_triangleOrannge17_right0.ico");
    this.imageList_right17orange.Images.SetKeyName(1, "arrow_triangleOrannge17_right1.ico");
    // 
    // button_screenItemLeft
    // 
    this.button_screenItemLeft.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
    this.button_screenItemLeft.BackColor = System.Drawing.Color.Transparent;
    this.button_screenItemLeft.FlatAppearance.BorderColor = System.Drawing.Color.Black;
    this.button_screenItemLeft.FlatAppearance.BorderSize = 0;
    this.button_screenItemLeft.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
    this.button_screenItemLeft.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
    this.button_screenItemLeft.ImageIndex = 0;
    this.button_screenItemLeft.ImageList = this.imageList_left17orange;
    this.button_screenItemLeft.Location = new System.Drawing.Point(474, 9);
    this.button_screenItemLeft.Name = "button_screenItemLeft";
    this.button_screenItemLeft.Size = new System.Drawing.Size(26, 26);
    this.button_screenItemLeft.TabIndex = 443;
    this.button_screenItemLeft.UseVisualStyleBackColor = false;
    this.button_screenItemLeft.MouseDown += new System.Windows.Forms.MouseEventHandler(this.button_screenItemLeft_MouseDown);
    this.button_screenItemLeft.MouseEnter += new System.EventHandler(this.button_extras_MouseEnter);
    this.button_screenItemLeft.MouseLeave += new System.EventHandler(this.button_extras_MouseLeave);
    // 
    // imageList_left17orange
    // 

    this.imageList_left17orange.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList_left17orange.ImageStream")));
    this.imageList_left17orange.TransparentColor = System.Drawing.Color.Transparent;
    this.imageList_left17orange.Images.SetKeyName(0, "arrow_triangleOrannge17_left0.ico");
    this.imageList_left17orange.Images.SetKeyName(1, "arrow_triangleOrannge17_left1.ico");
    // 
    // button_screenItemUp
    // 
    this.button_screenItemUp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
    this.button_screenItemUp.BackColor = System.Drawing.Color.Transparent;
    this.button_screenItemUp.FlatAppearance.BorderColor = System.Drawing.Color.Black;
    this.button_screenItemUp.FlatAppearance.BorderSize = 0;
    this.button_screenItemUp.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
    this.button_screenItemUp.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
    this.button_screenItemUp.ImageIndex = 0;
    this.button_screenItemUp.ImageList = this.imageList_up17orange;
    this.button_screenItemUp.Location = new System.Drawing.Point(548, 46);
    this.button_screenItemUp.Name = "button_screenItemUp";
    this.button_screenItemUp.Size = new System.Drawing.Size(26, 26);
    this.button_screenItemUp.TabIndex = 443;
    this.button_screenItemUp.UseVisualStyleBackColor = false;
    // The up and down handlers are named with a capital B (Button_up_MouseDown and
    // Button_down_MouseDown), unlike their left and right siblings, so search for that exact
    // spelling.
    this.button_screenItemUp.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Button_up_MouseDown);
    this.button_screenItemUp.MouseEnter += new System.EventHandler(this.button_extras_MouseEnter);
    this.button_screenItemUp.MouseLeave += new System.EventHandler(this.button_extras_MouseLeave);
    // 
    // imageList_up17orange
    // 

    this.imageList_up17orange.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList_up17orange.ImageStream")));
    this.imageList_up17orange.TransparentColor = System.Drawing.Color.Transparent;
    this.imageList_up17orange.Images.SetKeyName(0, "arrow_triangleOrannge17_up0.ico");
    this.imageList_up17orange.Images.SetKeyName(1, "arrow_triangleOrannge17_up1.ico");
    // 
    // button_screenItemDown
    // 
    this.button_screenItemDown.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
    this.button_screenItemDown.BackColor = System.Drawing.Color.Transparent;
    this.button_screenItemDown.FlatAppearance.BorderColor = System.Drawing.Color.Black;
    this.button_screenItemDown.FlatAppearance.BorderSize = 0;
    this.button_screenItemDown.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
    this.button_screenItemDown.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
    this.button_screenItemDown.ImageIndex = 0;
    this.button_screenItemDown.ImageList = this.imageList_down17orange;
    this.button_screenItemDown.Location = new System.Drawing.Point(548, 77);
    this.button_screenItemDown.Name = "button_screenItemDown";
    this.button_screenItemDown.Size = new System.Drawing.Size(26, 26);
    this.button_screenItemDown.TabIndex = 443;
    this.button_screenItemDown.UseVisualStyleBackColor = false;
    this.button_screenItemDown.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Button_down_MouseDown);
    this.button_screenItemDown.MouseEnter += new System.EventHandler(this.button_extras_MouseEnter);
    this.button_screenItemDown.MouseLeave += new System.EventHandler(this.button_extras_MouseLeave);
    // 
    // imageList_down17orange
    // 

    this.imageList_down17orange.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList_down17orange.ImageStream")));
    this.imageList_down17orange.TransparentColor = System.Drawing.Color.Transparent;
    this.imageList_down17orange.Images.SetKeyName(0, "arrow_triangleOrannge17_down0.ico");
    this.imageList_down17orange.Images.SetKeyName(1, "arrow_triangleOrannge17_down1.ico");
    // 
    // button_collapse
    // 
    this.button_collapse.BackColor = System.Drawing.Color.Transparent;
    // No Anchor is set, so the button keeps the default Top|Left anchor. It stays at (549,11) when
    // the container resizes, while the Top|Right arrow buttons move.
    this.button_collapse.FlatAppearance.BorderColor = System.Drawing.Color.Black;
    this.button_collapse.FlatAppearance.BorderSize = 0;
    this.button_collapse.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
    this.button_collapse.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
    // Index 0 is "tree_collapse.ico" and index 1 is "tree_expand.ico". The button starts showing
    // the collapse image.
    this.button_collapse.ImageIndex = 0;
    this.button_collapse.ImageList = this.imageList_collapse;
    this.button_collapse.Location = new System.Drawing.Point(549, 11);
    this.button_collapse.Name = "button_collapse";
    this.button_collapse.Size = new System.Drawing.Size(25, 25);
    this.button_collapse.TabIndex = 447;
    this.button_collapse.UseVisualStyleBackColor = false;
    this.button_collapse.Click += new System.EventHandler(this.Button_collapse_Click);
    // 
    // imageList_collapse
    // 

    this.imageList_collapse.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList_collapse.ImageStream")));
    this.imageList_collapse.TransparentColor = System.Drawing.Color.Transparent;
    this.imageList_collapse.Images.SetKeyName(0, "tree_collapse.ico");
    this.imageList_collapse.Images.SetKeyName(1, "tree_expand.ico");
    // 
    // imageList_changeEnable
    // 
    this.imageList_changeEnable.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList_changeEnable.ImageStream")));
    // imageList_changeEnable is loaded here but is not assigned to any control in this method. Its
    // two images, "change_enabled.ico" at 0 and "change_disable1.ico" at 1, are available to other
    // code.
    this.imageList_changeEnable.TransparentColor = System.Drawing.Color.Transparent;
    this.imageList_changeEnable.Images.SetKeyName(0, "change_enabled.ico");
    this.imageList_changeEnable.Images.SetKeyName(1, "change_disable1.ico");

    // 
    // imageList_RGB_big
    // 
    this.imageList_RGB_big.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList_RGB_big.ImageStream")));
    // imageList_RGB_big is also only loaded here. It holds nine images: circles 0 to 7 at indices
    // 0 to 7, and a blank circle at index 8.
    this.imageList_RGB_big.TransparentColor = System.Drawing.Color.Transparent;
    this.imageList_RGB_big.Images.SetKeyName(0, "circle_20_0.ico");
    this.imageList_RGB_big.Images.SetKeyName(1, "circle_20_1.ico");
    this.imageList_RGB_big.Images.SetKeyName(2, "circle_20_2.ico");
    this.imageList_RGB_big.Images.SetKeyName(3, "circle_20_3.ico");
    this.imageList_RGB_big.Images.SetKeyName(4, "circle_20_4.ico");
    this.imageList_RGB_big.Images.SetKeyName(5, "circle_20_5.ico");
    this.imageList_RGB_big.Images.SetKeyName(6, "circle_20_6.ico");
    this.imageList_RGB_big.Images.SetKeyName(7, "circle_20_7.ico");
    this.imageList_RGB_big.Images.SetKeyName(8, "circle_20_blank.ico");
    // 
    // panel_debug
    // 
    this.panel_debug.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                | System.Windows.Forms.AnchorStyles.Right)));
    // With the Bottom|Left|Right anchor above, the toolbar stretches horizontally and stays at the
    // bottom, and the Resize handler wired below runs whenever that stretching changes its size.
    this.panel_debug.BackColor = System.Drawing.Color.Cornsilk;
    this.panel_debug.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
    // Controls added earlier sit higher in the z-order. label_asmStatus is added first, so it is
    // drawn over any sibling it overlaps.
    this.panel_debug.Controls.Add(this.label_asmStatus);
    this.panel_debug.Controls.Add(this.button_stack);
    this.panel_debug.Controls.Add(this.button_reset);
    this.panel_debug.Controls.Add(this.button_setAsm);
    this.panel_debug.Controls.Add(this.button_playScenario);
    this.panel_debug.Controls.Add(this.button_stepOperation);
    this.panel_debug.Controls.Add(this.button_stepEpisode);
    // Left to right the toolbar holds: reset 4 to 24, play 31 to 96, episode step 102 to 135,
    // operation step 139 to 172, set 179 to 212, the status label from 227, and stack 314 to 356.
    this.panel_debug.Location = new System.Drawing.Point(820, 24);
    this.panel_debug.Name = "panel_debug";
    this.panel_debug.Size = new System.Drawing.Size(363, 31);
    this.panel_debug.TabIndex = 441;
    // panel_debug_Resize runs whenever the panel's size changes, including the changes caused by
    // its anchors when the form is resized.
    this.panel_debug.Resize += new System.EventHandler(this.panel_debug_Resize);
    // 
    // label_asmStatus
    // 
    this.label_asmStatus.AutoSize = true;
    this.label_asmStatus.ForeColor = System.Drawing.Color.Chocolate;
    this.label_asmStatus.Location = new System.Drawing.Point(227, 8);
    this.label_asmStatus.Name = "label_asmStatus";
    this.label_asmStatus.Size = new System.Drawing.Size(57, 13);
    this.label_asmStatus.TabIndex = 408;
    this.label_asmStatus.Text = "breakpoint";
    // A Click handler on a label fires only on a mouse click, because labels do not take focus.
    this.label_asmStatus.Click += new System.EventHandler(this.label_asmStatus_Click);
    // 
    // button_stack
    // 
    this.button_stack.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
    // The Top|Right anchor above keeps the stack button at the toolbar's right edge as the toolbar
    // stretches. It starts at x 314 with width 42, ending 7 pixels short of the 363-pixel width.
    this.button_stack.BackColor = System.Drawing.Color.Transparent;
    this.button_stack.FlatAppearance.BorderColor = System.Drawing.Color.Gray;
    this.button_stack.FlatAppearance.BorderSize = 0;
    this.button_stack.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
    this.button_stack.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
    this.button_stack.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
    this.button_stack.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
    this.button_stack.ForeColor = System.Drawing.Color.DarkGray;
    this.button_stack.Location = new System.Drawing.Point(314, 3);
    this.button_stack.Name = "button_stack";
    this.button_stack.Size = new System.Drawing.Size(42, 20);
    this.button_stack.TabIndex = 407;
    // Tag holds the string "1", not a number, so code that reads it gets a string and has to
    // compare or parse it as such. button_reset carries the same Tag.
    this.button_stack.Tag = "1";
    this.button_stack.Text = "stack";
    this.button_stack.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
    this.button_stack.UseVisualStyleBackColor = false;
    // VisibleChanged fires when the button is shown or hidden. It is wired before Click, but the
    // two events do not depend on each other.
    this.button_stack.VisibleChanged += new System.EventHandler(this.button_stack_VisibleChanged);
    this.button_stack.Click += new System.EventHandler(this.button_stack_Click);
    // 
    // button_reset
    // 
    this.button_reset.BackColor = System.Drawing.Color.Transparent;
    this.button_reset.FlatAppearance.BorderColor = System.Drawing.Color.Gray;
    this.button_reset.FlatAppearance.BorderSize = 0;
    // FromArgb with three arguments builds an opaque colour from red 128, green 255 and blue 128.
    // It shows only while the mouse is held down on the button.
    this.button_reset.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
    this.button_reset.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
    this.button_reset.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
    // The 20x20 button shows the anim_R0 picture from Properties.Resources. It has no text.
    this.button_reset.Image = base5.Properties.Resources.anima_R0;
    this.button_reset.Location = new System.Drawing.Point(4, 4);
    this.button_reset.Name = "button_reset";
    this.button_reset.Size = new System.Drawing.Size(20, 20);
    this.button_reset.TabIndex = 404;
    this.button_reset.Tag = "1";
    this.button_reset.UseVisualStyleBackColor = false;
    // The reset button uses Click, so it acts only after a full left click or keyboard activation.
    this.button_reset.Click += new System.EventHandler(this.button_resetDebug_Click);
    // 
    // button_setAsm
    // 
    this.button_setAsm.BackColor = System.Drawing.Color.Gainsboro;
    // With four arguments the first one is alpha. Alpha 0 makes this checked colour fully
    // transparent whatever the other three values are.
    this.button_setAsm.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(1)))));
    this.button_setAsm.FlatAppearance.MouseDownBackColor = System.Drawing.Color.MediumSeaGreen;
    this.button_setAsm.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Gainsboro;
    this.button_setAsm.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
    this.button_setAsm.ForeColor = System.Drawing.Color.Black;
    // The step, set and play buttons all draw from imageList_debug, which is not filled in this
    // method. They pick indices 6, 4, 3 and 0, so that list must hold at least seven images for
    // index 6 to resolve.
    this.button_setAsm.ImageIndex = 6;
    this.button_setAsm.ImageList = this.imageList_debug;
    this.button_setAsm.Location = new System.Drawing.Point(179, 3);
    this.button_setAsm.Name = "button_setAsm";
    this.button_setAsm.Size = new System.Drawing.Size(33, 23);
    this.button_setAsm.TabIndex = 406;
    this.button_setAsm.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
    this.button_setAsm.UseVisualStyleBackColor = false;
    // The set button acts on press through MouseDown, while the play and step buttons act through
    // Click.
    this.button_setAsm.MouseDown += new System.Windows.Forms.MouseEventHandler(this.button_setAsmPos_MouseDown);
    // 
    // button_playScenario
    // 
    this.button_playScenario.BackColor = System.Drawing.Color.Gainsboro;
    this.button_playScenario.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
    // The two-argument Font constructor uses the regular style and point units without the
    // explicit character set byte given to the other fonts here.
    this.button_playScenario.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
    this.button_playScenario.ForeColor = System.Drawing.Color.Black;
    this.button_playScenario.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
    this.button_playScenario.ImageIndex = 0;
    this.button_playScenario.ImageList = this.imageList_debug;
    this.button_playScenario.Location = new System.Drawing.Point(31, 3);
    this.button_playScenario.Name = "button_playScenario";
    this.button_playScenario.Size = new System.Drawing.Size(65, 23);
    this.button_playScenario.TabIndex = 402;
    this.button_playScenario.Text = "play";
    this.button_playScenario.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
    this.button_playScenario.UseVisualStyleBackColor = false;
    // Play wires to button_play_Click, and the two step buttons below wire to button_execAsm_Click
    // and button_execEpisode_Click. Each button has its own handler.
    this.button_playScenario.Click += new System.EventHandler(this.button_play_Click);
    // 
    // button_stepOperation
    // 
    this.button_stepOperation.BackColor = System.Drawing.Color.Gainsboro;
    this.button_stepOperation.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(1)))));
    this.button_stepOperation.FlatAppearance.MouseDownBackColor = System.Drawing.Color.MediumSeaGreen;
    this.button_stepOperation.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Gainsboro;
    this.button_stepOperation.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
    this.button_stepOperation.ForeColor = System.Drawing.Color.Black;
    this.button_stepOperation.ImageIndex = 4;
    this.button_stepOperation.ImageList = this.imageList_debug;
    this.button_stepOperation.Location = new System.Drawing.Point(139, 3);
    this.button_stepOperation.Name = "button_stepOperation";
    this.button_stepOperation.Size = new System.Drawing.Size(33, 23);
    this.button_stepOperation.TabIndex = 405;
    this.button_stepOperation.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
    this.button_stepOperation.UseVisualStyleBackColor = false;
    this.button_stepOperation.Click += new System.EventHandler(this.button_execAsm_Click);
    // 
    // button_stepEpisode
    // 
    this.button_stepEpisode.BackColor = System.Drawing.Color.Gainsboro;
    this.button_stepEpisode.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(1)))));
    this.button_stepEpisode.FlatAppearance.MouseDownBackColor = System.Drawing.Color.MediumSeaGreen;
    this.button_stepEpisode.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Gainsboro;
    this.button_stepEpisode.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
    this.button_stepEpisode.ForeColor = System.Drawing.Color.Black;
    this.button_stepEpisode.ImageIndex = 3;
    this.button_stepEpisode.ImageList = this.imageList_debug;
    this.button_stepEpisode.Location = new System.Drawing.Point(102, 3);
    this.button_stepEpisode.Name = "button_stepEpisode";
    this.button_stepEpisode.Size = new System.Drawing.Size(33, 23);
    this.button_stepEpisode.TabIndex = 403;
    this.button_stepEpisode.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
    this.button_stepEpisode.UseVisualStyleBackColor = false;
    this.button_stepEpisode.Click += new System.EventHandler(this.button_execEpisode_Click);
    // 
    // panel_sensorEditor
    // 
    this.panel_sensorEditor.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                | System.Windows.Forms.AnchorStyles.Left)
                | System.Windows.Forms.AnchorStyles.Right)));
    // Anchored on all four sides (above), the sensor editor grows in both directions with its
    // container, starting from 384x200 at (837,185).
    this.panel_sensorEditor.BackColor = System.Drawing.Color.LightSteelBlue;
    // Nine children are added. Each child's anchor below decides whether it stretches or moves
    // when this panel resizes.
    this.panel_sensorEditor.Controls.Add(this.pictureBox_sensor);
    this.panel_sensorEditor.Controls.Add(this.button_delPoints);
    this.panel_sensorEditor.Controls.Add(this.button_addPoints);
    this.panel_sensorEditor.Controls.Add(this.button_exell);
    this.panel_sensorEditor.Controls.Add(this.editBox_sensorName);
    this.panel_sensorEditor.Controls.Add(this.button_sensorSave);
    this.panel_sensorEditor.Controls.Add(this.button2);
    this.panel_sensorEditor.Controls.Add(this.PointsTable);
    this.panel_sensorEditor.Controls.Add(this.button_units);
    this.panel_sensorEditor.Location = new System.Drawing.Point(837, 185);
    this.panel_sensorEditor.Name = "panel_sensorEditor";
    this.panel_sensorEditor.Size = new System.Drawing.Size(384, 200);
    this.panel_sensorEditor.TabIndex = 434;
    // 
    // pictureBox_sensor
    // 
    this.pictureBox_sensor.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                | System.Windows.Forms.AnchorStyles.Left)
                | System.Windows.Forms.AnchorStyles.Right)));
    // The picture box is also anchored on all sides, so it keeps a 13-pixel margin to the panel's
    // right edge (384 − 262 − 109) and grows in both directions with the panel.
    this.pictureBox_sensor.BackColor = System.Drawing.Color.SteelBlue;
    this.pictureBox_sensor.Location = new System.Drawing.Point(262, 71);
    this.pictureBox_sensor.Name = "pictureBox_sensor";
    this.pictureBox_sensor.Size = new System.Drawing.Size(109, 116);
    this.pictureBox_sensor.TabIndex = 435;
    this.pictureBox_sensor.TabStop = false;
    // 
    // button_delPoints
    // 
    this.button_delPoints.BackColor = System.Drawing.Color.Transparent;
    this.button_delPoints.FlatAppearance.BorderSize = 0;
    this.button_delPoints.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
    this.button_delPoints.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
    this.button_delPoints.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
    this.button_delPoints.ImageIndex = 0;
    this.button_delPoints.ImageList = this.imageList_del_red;
    // button_delPoints at x 185 and button_addPoints at x 225 sit on the row y 40, above the point
    // table.
    this.button_delPoints.Location = new System.Drawing.Point(185, 40);
    this.button_delPoints.Name = "button_delPoints";
    this.button_delPoints.Size = new System.Drawing.Size(26, 26);
    this.button_delPoints.TabIndex = 463;
    this.button_delPoints.UseVisualStyleBackColor = false;
    this.button_delPoints.Click += new System.EventHandler(this.button_delPoints_Click);
    this.button_delPoints.MouseEnter += new System.EventHandler(this.button_extras_MouseEnter);
    this.button_delPoints.MouseLeave += new System.EventHandler(this.button_extras_MouseLeave);
    // 
    // button_addPoints
    // 
    this.button_addPoints.BackColor = System.Drawing.Color.Transparent;
    this.button_addPoints.FlatAppearance.BorderSize = 0;
    this.button_addPoints.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
    this.button_addPoints.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
    this.button_addPoints.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
    // ImageKey selects the image by name, not by position. Setting it replaces any ImageIndex, and
    // if imageList_add_green has no image with that key the button shows nothing.
    this.button_addPoints.ImageKey = "addDel_24w.ico";
    this.button_addPoints.ImageList = this.imageList_add_green;
    this.button_addPoints.Location = new System.Drawing.Point(225, 40);
    this.button_addPoints.Name = "button_addPoints";
    this.button_addPoints.Size = new System.Drawing.Size(26, 26);
    this.button_addPoints.TabIndex = 462;
    this.button_addPoints.UseVisualStyleBackColor = false;
    // Adding points acts on MouseDown, while deleting points acts on Click.
    this.button_addPoints.MouseDown += new System.Windows.Forms.MouseEventHandler(this.addPoints_MouseDown);
    this.button_addPoints.MouseEnter += new System.EventHandler(this.button_extras_MouseEnter);
    this.button_addPoints.MouseLeave += new System.EventHandler(this.button_extras_MouseLeave);
    // 
    // button_exell
    // 
    this.button_exell.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
    // AutoEllipsis cuts "Exell:1024" with an ellipsis when it does not fit in the 58-pixel width,
    // and shows the full text as a tooltip.
    this.button_exell.AutoEllipsis = true;
    this.button_exell.BackColor = System.Drawing.Color.MediumTurquoise;
    this.button_exell.FlatAppearance.MouseDownBackColor = System.Drawing.Color.DarkOrange;
    this.button_exell.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
    this.button_exell.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
    this.button_exell.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
    this.button_exell.ImageIndex = 0;
    this.button_exell.Location = new System.Drawing.Point(272, 13);
    this.button_exell.Name = "button_exell";
    this.button_exell.Size = new System.Drawing.Size(58, 25);
    this.button_exell.TabIndex = 399;
    this.button_exell.Text = "Exell:1024";
    this.button_exell.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
    this.button_exell.UseVisualStyleBackColor = false;
    // The button starts hidden, so it takes no clicks and draws nothing until code sets Visible to
    // true.
    this.button_exell.Visible = false;
    this.button_exell.MouseDown += new System.Windows.Forms.MouseEventHandler(this.button_exell_MouseDown);
    // 
    // editBox_sensorName
    // 
    this.editBox_sensorName.BackColor = System.Drawing.Color.Gainsboro;
    this.editBox_sensorName.BorderStyle = System.Windows.Forms.BorderStyle.None;
    this.editBox_sensorName.Cursor = System.Windows.Forms.Cursors.Default;
    this.editBox_sensorName.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
    this.editBox_sensorName.ForeColor = System.Drawing.Color.Black;
    this.editBox_sensorName.Location = new System.Drawing.Point(43, 13);
    this.editBox_sensorName.Name = "editBox_sensorName";
    // ReadOnly with no border makes the sensor name behave like a label, as EditBox_screenName
    // does. "sensor23" is only the initial text.
    this.editBox_sensorName.ReadOnly = true;
    this.editBox_sensorName.Size = new System.Drawing.Size(209, 19);
    this.editBox_sensorName.TabIndex = 461;
    this.editBox_sensorName.Text = "sensor23";
    this.editBox_sensorName.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
    this.editBox_sensorName.WordWrap = false;
    // Only MouseDown is wired here, while EditBox_screenName also reacts to a double click.
    this.editBox_sensorName.MouseDown += new System.Windows.Forms.MouseEventHandler(this.editBox_sensorName_MouseDown);
    // 
    // button_sensorSave
    // 
    this.button_sensorSave.BackColor = System.Drawing.Color.Transparent;
    this.button_sensorSave.FlatAppearance.BorderColor = System.Drawing.Color.Black;
    this.button_sensorSave.FlatAppearance.BorderSize = 0;
    this.button_sensorSave.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
    this.button_sensorSave.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
    this.button_sensorSave.ImageIndex = 0;
    // The save button starts on image 0 of imageList_saveButton, which is not filled in this
    // method.
    this.button_sensorSave.ImageList = this.imageList_saveButton;
    this.button_sensorSave.Location = new System.Drawing.Point(11, 11);
    this.button_sensorSave.Name = "button_sensorSave";
    this.button_sensorSave.Size = new System.Drawing.Size(26, 26);
    this.button_sensorSave.TabIndex = 460;
    this.button_sensorSave.UseVisualStyleBackColor = false;
    this.button_sensorSave.MouseDown += new System.Windows.Forms.MouseEventHandler(this.button_sensorSave_MouseDown);
    // 
    // button2
    // 
    this.button2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
    // The Top|Right anchor above keeps this 29x29 button in the panel's top-right corner, at 352
    // to 381 in a 384-pixel width, as the editor resizes.
    this.button2.BackColor = System.Drawing.Color.Transparent;
    this.button2.FlatAppearance.BorderSize = 0;
    this.button2.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
    this.button2.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
    this.button2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
    this.button2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
    this.button2.ForeColor = System.Drawing.Color.Black;
    this.button2.ImageIndex = 0;
    this.button2.ImageList = this.imageList_exitButton;
    this.button2.Location = new System.Drawing.Point(352, 4);
    this.button2.Name = "button2";
    this.button2.Size = new System.Drawing.Size(29, 29);
    this.button2.TabIndex = 459;
    this.button2.Tag = "";
    this.button2.UseVisualStyleBackColor = false;
    // button2 closes through button_closeAdj_Click on Click, and it shares the hover handler pair
    // with the other image buttons.
    this.button2.Click += new System.EventHandler(this.button_closeAdj_Click);
    this.button2.MouseEnter += new System.EventHandler(this.button_extras_MouseEnter);
    this.button2.MouseLeave += new System.EventHandler(this.button_extras_MouseLeave);
    // 
    // PointsTable
    // 
    this.PointsTable.AllowUserToAddRows = false;
    this.PointsTable.AllowUserToDeleteRows = false;
    this.PointsTable.AllowUserToResizeColumns = false;
    this.PointsTable.AllowUserToResizeRows = false;
    this.PointsTable.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                | System.Windows.Forms.AnchorStyles.Left))));
    // With the Top|Bottom|Left anchor above, the table grows taller with the editor but keeps its
    // 241-pixel width.
    this.PointsTable.BackgroundColor = System.Drawing.Color.Silver;
    this.PointsTable.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
    this.PointsTable.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.Raised;
    // Header text may wrap. Because ColumnHeadersHeightSizeMode is AutoSize, the header row grows
    // taller to fit wrapped text instead of cutting it off.
    dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
    dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
    dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
    dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
    dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
    dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
    dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
    this.PointsTable.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
    this.PointsTable.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
    // Columns are added in the order X, Y, so X gets index 0 and Y gets index 1.
    this.PointsTable.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.X,
            this.Y});
    dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
    dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
    dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
    // DimGray is the grid-wide fallback fore colour. Both columns set Black in their own styles,
    // and a column style wins over the grid default, so DimGray applies only where a column leaves
    // ForeColor unset.
    dataGridViewCellStyle2.ForeColor = System.Drawing.Color.DimGray;
    dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
    dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
    dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
    this.PointsTable.DefaultCellStyle = dataGridViewCellStyle2;
    // EditProgrammatically means a cell opens for editing only when code calls BeginEdit. Typing
    // into a selected cell does nothing by itself, so CellEndEdit and EditingControlShowing fire
    // only after such a call.
    this.PointsTable.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
    this.PointsTable.GridColor = System.Drawing.Color.Silver;
    this.PointsTable.Location = new System.Drawing.Point(11, 71);
    this.PointsTable.Name = "PointsTable";
    dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
    dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
    dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
    dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
    dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
    dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
    dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
    this.PointsTable.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
    // Row headers are hidden, so the X column starts at the table's left edge and the row-header
    // style above does not show.
    this.PointsTable.RowHeadersVisible = false;
    // Style 4 sets only SelectionBackColor, so every other value is inherited. A selected X cell
    // gets a PaleVioletRed background from style 4 and a Black fore colour and 9.75-point font
    // from style 5, which takes precedence over style 2.
    dataGridViewCellStyle4.SelectionBackColor = System.Drawing.Color.PaleVioletRed;
    this.PointsTable.RowsDefaultCellStyle = dataGridViewCellStyle4;
    this.PointsTable.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
    // FullRowSelect selects whole rows on click, so a selection always covers both the X and the Y
    // cell of a row.
    this.PointsTable.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
    this.PointsTable.ShowCellToolTips = false;
    this.PointsTable.Size = new System.Drawing.Size(241, 116);
    this.PointsTable.TabIndex = 291;
    this.PointsTable.Tag = "";
    // A double click on a cell goes to Points_CellDoubleClick. With EditProgrammatically set
    // above, that handler or other code must start any edit.
    this.PointsTable.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.Points_CellDoubleClick);
    this.PointsTable.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.pointsList_CellEndEdit);
    this.PointsTable.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.PointTable_EditingControlShowing);
    // The grid raises SortCompare for each pair of cells when it sorts its own rows, letting
    // PointsTable_SortCompare choose the order. Sorted fires once the sort has finished.
    this.PointsTable.SortCompare += new System.Windows.Forms.DataGridViewSortCompareEventHandler(this.PointsTable_SortCompare);
    this.PointsTable.Sorted += new System.EventHandler(this.PointsTable_Sorted);
    // 
    // X
    // 
    dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
    // The two-argument Font constructor gives a regular 9.75-point font, 13 pixels at 96 dpi.
    dataGridViewCellStyle5.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
    dataGridViewCellStyle5.ForeColor = System.Drawing.Color.Black;
    dataGridViewCellStyle5.SelectionForeColor = System.Drawing.Color.Black;
    this.X.DefaultCellStyle = dataGridViewCellStyle5;
    // "mkV" is only the header caption. Code that reaches the column by Name uses "X".
    this.X.HeaderText = "mkV";
    this.X.Name = "X";
    this.X.Resizable = System.Windows.Forms.DataGridViewTriState.False;
    // X is fixed at 80 pixels and cannot be resized.
    this.X.Width = 80;
    // 
    // Y
    // 
    this.Y.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
    dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
    dataGridViewCellStyle6.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
    dataGridViewCellStyle6.ForeColor = System.Drawing.Color.Black;
    dataGridViewCellStyle6.SelectionForeColor = System.Drawing.Color.Black;
    this.Y.DefaultCellStyle = dataGridViewCellStyle6;
    this.Y.HeaderText = "value";
    this.Y.Name = "Y";
    this.Y.Resizable = System.Windows.Forms.DataGridViewTriState.False;
    // 
    // button_units
    // 
    this.button_units.AutoEllipsis = true;
    this.button_units.BackColor = System.Drawing.Color.Transparent;
    this.button_units.FlatAppearance.MouseDownBackColor = System.Drawing.Color.DarkSeaGreen;
    this.button_units.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
    this.button_units.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
    this.button_units.Image = base5.Properties.Resources.sens_U1;
    this.button_units.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
    this.button_units.Location = new System.Drawing.Point(11, 40);
    this.button_units.Name = "button_units";
    this.button_units.Size = new System.Drawing.Size(29, 29);
    this.button_units.TabIndex = 333;
    this.button_units.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
    this.button_units.UseVisualStyleBackColor = false;
    // button_units_Click runs after a full left click or keyboard activation.
    this.button_units.Click += new System.EventHandler(this.button_units_Click);
    // 
    // panel_elements
    // 
    this.panel_elements.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                | System.Windows.Forms.AnchorStyles.Left)
                | System.Windows.Forms.AnchorStyles.Right)));
    // panel_elementButtons is added before windowElements and so sits above it in the z-order.
    // Both start at (0,0), so the 31-pixel button strip is drawn over the top of the grid.
    this.panel_elements.Controls.Add(this.panel_elementButtons);
    this.panel_elements.Controls.Add(this.windowElements);
    this.panel_elements.Location = new System.Drawing.Point(18, 56);
    // A zero margin keeps the panel tight against neighbouring controls in containers that use
    // margins.
    this.panel_elements.Margin = new System.Windows.Forms.Padding(0);
    this.panel_elements.Name = "panel_elements";
    this.panel_elements.Size = new System.Drawing.Size(195, 99);
    this.panel_elements.TabIndex = 429;
    // 
    // panel_elementButtons
    // 
    this.panel_elementButtons.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                | System.Windows.Forms.AnchorStyles.Right)));
    // With the Top|Left|Right anchor above, the button strip widens with panel_elements but keeps
    // its 31-pixel height at the top.
    this.panel_elementButtons.BackColor = System.Drawing.Color.Cornsilk;
    this.panel_elementButtons.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
    this.panel_elementButtons.Controls.Add(this.button_typeVK);
    this.panel_elementButtons.Controls.Add(this.button_deleteElement);
    this.panel_elementButtons.Controls.Add(this.button_addElement);
    this.panel_elementButtons.Location = new System.Drawing.Point(0, 0);
    this.panel_elementButtons.Name = "panel_elementButtons";
    this.panel_elementButtons.Size = new System.Drawing.Size(196, 31);
    this.panel_elementButtons.TabIndex = 287;
    // 
    // button_typeVK
    // 
    this.button_typeVK.BackColor = System.Drawing.Color.White;
    this.button_typeVK.FlatAppearance.BorderSize = 0;
    this.button_typeVK.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
    this.button_typeVK.FlatAppearance.MouseOverBackColor = System.Drawing.Color.YellowGreen;
    this.button_typeVK.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
    // The button shows the mnemonic_R image on the left and "ADC" on the right. Both are set here,
    // and code can change either.
    this.button_typeVK.Image = base5.Properties.Resources.mnemonic_R;
    this.button_typeVK.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
    this.button_typeVK.Location = new System.Drawing.Point(84, 1);
    this.button_typeVK.Name = "button_typeVK";
    this.button_typeVK.Size = new System.Drawing.Size(68, 25);
    this.button_typeVK.TabIndex = 2;
    this.button_typeVK.Text = "ADC";
    this.button_typeVK.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
    this.button_typeVK.UseVisualStyleBackColor = false;
    // The type button acts on press through MouseDown, while the add and delete element buttons
    // act on Click.
    this.button_typeVK.MouseDown += new System.Windows.Forms.MouseEventHandler(this.button_typeVK_MouseDown);
    // 
    // button_deleteElement
    // 
    this.button_deleteElement.BackColor = System.Drawing.Color.Transparent;
    this.button_deleteElement.FlatAppearance.BorderSize = 0;
    this.button_deleteElement.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
    this.button_deleteElement.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
    this.button_deleteElement.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
    // The delete element button starts on image 0 of the shared imageList_del_red, like the other
    // delete buttons.
    this.button_deleteElement.ImageIndex = 0;
    this.button_deleteElement.ImageList = this.imageList_del_red;
    this.button_deleteElement.Location = new System.Drawing.Point(34, 0);
    this.button_deleteElement.Name = "button_deleteElement";
    this.button_deleteElement.Size = new System.Drawing.Size(26, 26);
    this.button_deleteElement.TabIndex = 2;
    this.button_deleteElement.UseVisualStyleBackColor = false;
    this.button_deleteElement.Click += new System.EventHandler(this.button_deleteElement_Click);
    this.button_deleteElement.MouseEnter += new System.EventHandler(this.button_extras_MouseEnter);
    this.button_deleteElement.MouseLeave += new System.EventHandler(this.button_extras_MouseLeave);
    // 
    // button_addElement
    // 
    this.button_addElement.BackColor = System.Drawing.Color.Transparent;
    this.button_addElement.FlatAppearance.BorderSize = 0;
    this.button_addElement.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
    this.button_addElement.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
    this.button_addElement.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
    // The add element button chooses its image by key, as button_addPoints does. Without an image
    // of that key it shows nothing.
    this.button_addElement.ImageKey = "addDel_24w.ico";
    this.button_addElement.ImageList = this.imageList_add_green;
    this.button_addElement.Location = new System.Drawing.Point(2, 0);
    this.button_addElement.Name = "button_addElement";
    this.button_addElement.Size = new System.Drawing.Size(26, 26);
    this.button_addElement.TabIndex = 1;
    this.button_addElement.UseVisualStyleBackColor = false;
    this.button_addElement.Click += new System.EventHandler(this.button_addElement_Click);
    this.button_addElement.MouseEnter += new System.EventHandler(this.button_extras_MouseEnter);
    this.button_addElement.MouseLeave += new System.EventHandler(this.button_extras_MouseLeave);
    // 
    // windowElements
    // 
    this.windowElements.AllowDrop = true;
    this.windowElements.AllowUserToAddRows = false;
    this.windowElements.AllowUserToDeleteRows = false;
    this.windowElements.AllowUserToResizeColumns = false;
    this.windowElements.AllowUserToResizeRows = false;
    this.windowElements.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                | System.Windows.Forms.AnchorStyles.Left)
                | System.Windows.Forms.AnchorStyles.Right)));
    // AllCells sizes each row to the tallest content of every cell in it. Row heights follow cell
    // content such as wrapped text, and the work grows with the number of rows.
    this.windowElements.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
    this.windowElements.BackgroundColor = System.Drawing.Color.Silver;
    this.windowElements.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.SingleHorizontal;
    this.windowElements.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Sunken;
    // The header selection colours match the normal ones, Gainsboro and Gray, so headers look the
    // same whether or not their column is selected.
    dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
    dataGridViewCellStyle7.BackColor = System.Drawing.Color.Gainsboro;
    dataGridViewCellStyle7.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
    dataGridViewCellStyle7.ForeColor = System.Drawing.Color.Gray;
    dataGridViewCellStyle7.SelectionBackColor = System.Drawing.Color.Gainsboro;
    dataGridViewCellStyle7.SelectionForeColor = System.Drawing.Color.Gray;
    dataGridViewCellStyle7.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
    this.windowElements.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle7;
    // With a fixed 24-pixel header height and DisableResizing, neither the user nor the content
    // changes the header row's height.
    this.windowElements.ColumnHeadersHeight = 24;
    this.windowElements.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
    // The nine columns get indices 0 to 8 in this order: icon, devnum, brief, comment, unit,
    // watch, past, value, port. Reordering this list changes every column index.
    this.windowElements.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.icon,
            this.devnum,
            this.brief,
            this.comment,
            this.unit,
            this.watch,
            this.past,
            this.value,
            this.port});
    // As with PointsTable, cells open for editing only when code calls BeginEdit.
    // windowElements_CellEndEdit runs only after such a call.
    this.windowElements.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
    // With visual styles off, the grid draws its headers with style 7's colours. With them on, the
    // theme draws the headers and those colours do not show.
    this.windowElements.EnableHeadersVisualStyles = false;
    this.windowElements.GridColor = System.Drawing.Color.LightGray;
    this.windowElements.Location = new System.Drawing.Point(0, 0);
    this.windowElements.Margin = new System.Windows.Forms.Padding(0);
    this.windowElements.Name = "windowElements";
    this.windowElements.RowHeadersVisible = false;
    dataGridViewCellStyle8.BackColor = System.Drawing.Color.White;
    dataGridViewCellStyle8.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
    dataGridViewCellStyle8.ForeColor = System.Drawing.Color.Black;
    // Selected rows show LightGreen with black text. The grid has FullRowSelect, so the whole row
    // is highlighted.
    dataGridViewCellStyle8.SelectionBackColor = System.Drawing.Color.LightGreen;
    dataGridViewCellStyle8.SelectionForeColor = System.Drawing.Color.Black;
    this.windowElements.RowsDefaultCellStyle = dataGridViewCellStyle8;
    this.windowElements.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
    this.windowElements.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
    this.windowElements.Size = new System.Drawing.Size(196, 99);
    // StandardTab makes Tab move focus out of the grid to the next control, instead of moving
    // between cells.
    this.windowElements.StandardTab = true;
    this.windowElements.TabIndex = 285;
    this.windowElements.Tag = "";
    this.windowElements.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.windowElements_CellDoubleClick);
    this.windowElements.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.windowElements_CellEndEdit);
    // Both CellMouseDown and the control-level MouseDown are wired, so a press on a cell reaches
    // two handlers. CellMouseDown carries the row and column indices, and MouseDown carries only
    // the coordinates.
    this.windowElements.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.windowElements_CellMouseDown);
    this.windowElements.CellMouseEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.windowElements_CellMouseEnter);
    this.windowElements.CellMouseLeave += new System.Windows.Forms.DataGridViewCellEventHandler(this.windowElements_CellMouseLeave);
    // CellPainting is raised for every cell drawn, headers included, where the row index is −1.
    // The handler can set Handled to replace the default drawing of that cell.
    this.windowElements.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.windowElements_CellPainting);
    // Scroll and SelectionChanged let the handlers follow the visible rows and the selected row.
    this.windowElements.Scroll += new System.Windows.Forms.ScrollEventHandler(this.windowElements_Scroll);
    this.windowElements.SelectionChanged += new System.EventHandler(this.windowElements_SelectionChanged);
    // windowElements_SortCompare decides the order whenever the grid sorts its own rows.
    this.windowElements.SortCompare += new System.Windows.Forms.DataGridViewSortCompareEventHandler(this.windowElements_SortCompare);
    this.windowElements.KeyDown += new System.Windows.Forms.KeyEventHandler(this.windowElements_KeyDown);
    // Both MouseDoubleClick and CellDoubleClick are wired, so a double click on a cell reaches two
    // handlers.
    this.windowElements.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.WindowElements_MouseDoubleClick);
    this.windowElements.MouseDown += new System.Windows.Forms.MouseEventHandler(this.windowElements_MouseDown);
    // The grid uses the handlers dgvX_MouseEnter and dgvX_MouseLeave rather than the button_extras
    // pair shared by the image buttons.
    this.windowElements.MouseEnter += new System.EventHandler(this.dgvX_MouseEnter);
    this.windowElements.MouseLeave += new System.EventHandler(this.dgvX_MouseLeave);
    // 
    // icon
    // 
    this.icon.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
}
}}
