/*
 * Configures the main board form's controls in one straight pass: a splitter and stack grid, a
 * tips box, image lists keyed by position, the main menu strip with its settings, mode and project
 * menus, the filter tool strip, timers, eight image buttons and the form itself. Only handlers are
 * wired here; behavior lives in the handler methods, several of which are shared, such as one
 * Click handler for both save entries and one MouseDown handler for all seven filter buttons.
 * Every line dereferences form fields, so those controls must exist before this runs.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using libR5;
using System.Windows.Forms;
using System.Resources;
using System.IO.Ports;

namespace base5
{
    public partial class FormBoard : eForm
    {
        /// <summary>
        /// Has no branches and no checks; each block sets one control's properties and attaches its
        /// handlers with +=, so running it a second time would attach every handler again and each
        /// event would then call its handler twice.
        /// </summary>
        void InitializeMenusFiltersAndForm()
        {
            // Reads the images and icon serialized with this form's resources; every GetObject key
            // below must name an entry in the FormBoard resources.
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormBoard));
            // One style object, filled in under Column1 and then made that column's default cell
            // style.
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            // Anchored to all four edges, the splitter keeps its distance to each edge of its
            // parent, so it stretches in both directions when the parent is resized.
            this.splitter_V2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.splitter_V2.Location = new System.Drawing.Point(0, 0);
            this.splitter_V2.Name = "splitter_V2";
            // 
            // splitter_V2.Panel2
            // 
            this.splitter_V2.Panel2.Controls.Add(this.panel_elements);
            // SplitterDistance is the distance in pixels from the left or top edge to the splitter
            // bar, depending on orientation, so the first panel gets 59 pixels and Panel2, which
            // holds panel_elements, gets what is left of the 180 by 246 area after the bar.
            this.splitter_V2.Size = new System.Drawing.Size(180, 246);
            this.splitter_V2.SplitterDistance = 59;
            this.splitter_V2.TabIndex = 4;
            // 
            // stackWindow
            // 
            this.stackWindow.AllowUserToAddRows = false;
            // The user cannot add, delete or resize rows or columns, and with EditProgrammatically
            // an edit starts only when code begins one, so the grid acts as a display that code
            // fills.
            this.stackWindow.AllowUserToDeleteRows = false;
            this.stackWindow.AllowUserToResizeColumns = false;
            this.stackWindow.AllowUserToResizeRows = false;
            // Anchored only to Top and Right, the grid keeps its gap to the form's right edge and
            // moves right as the form widens, instead of staying at its initial x of 820.
            this.stackWindow.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right));
            this.stackWindow.BackgroundColor = System.Drawing.Color.WhiteSmoke;
            this.stackWindow.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.stackWindow.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            // With no column headers, no row headers and no scroll bars, the 78 by 31 grid shows
            // only the cells of its single column that fit inside that area.
            this.stackWindow.ColumnHeadersVisible = false;
            this.stackWindow.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column1});
            this.stackWindow.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.stackWindow.Location = new System.Drawing.Point(820, 12);
            this.stackWindow.Name = "stackWindow";
            this.stackWindow.RowHeadersVisible = false;
            this.stackWindow.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.stackWindow.Size = new System.Drawing.Size(78, 31);
            this.stackWindow.TabIndex = 440;
            // 
            // Column1
            // 
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            // Selection colors equal the normal colors, so a selected cell looks unselected; with
            // MiddleRight alignment values sit at the right of the cell, centered vertically.
            dataGridViewCellStyle4.BackColor = System.Drawing.Color.WhiteSmoke;
            dataGridViewCellStyle4.ForeColor = Color.Black;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.Color.WhiteSmoke;
            dataGridViewCellStyle4.SelectionForeColor = Color.Black;
            // Assigning the style makes it the default for every cell of Column1, the grid's only
            // column.
            this.Column1.DefaultCellStyle = dataGridViewCellStyle4;
            this.Column1.HeaderText = "Column1";
            this.Column1.Name = "Column1";
            // Anchored to all four edges, the tips box grows and shrinks with its parent.
            this.richTextBox_tips.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
                | System.Windows.Forms.AnchorStyles.Right));
            this.richTextBox_tips.BackColor = System.Drawing.Color.Silver;
            // Disabled and read-only, the box takes no focus and no typing, so its text changes
            // only when code sets it.
            this.richTextBox_tips.Enabled = false;
            this.richTextBox_tips.ForeColor = System.Drawing.Color.Black;
            // A y of -2 puts the top of the tips box two pixels above its parent's client area.
            this.richTextBox_tips.Location = new System.Drawing.Point(315, -2);
            this.richTextBox_tips.Name = "richTextBox_tips";
            this.richTextBox_tips.ReadOnly = true;
            this.richTextBox_tips.Size = new System.Drawing.Size(99, 52);
            this.richTextBox_tips.TabIndex = 0;
            this.richTextBox_tips.Text = "tips";
            // 
            // imageList_delOrange
            // 
            this.imageList_delOrange.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList_delOrange.ImageStream")));
            // The images come from the serialized stream; SetKeyName only attaches a name to the
            // image already at that index, so these two keys label images 0 and 1 in stream order.
            this.imageList_delOrange.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList_delOrange.Images.SetKeyName(0, "addCrist_18w1.ico");
            this.imageList_delOrange.Images.SetKeyName(1, "addCrist_18r1.ico");
            // 
            // imageList_addOrange
            // 
            this.imageList_addOrange.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList_addOrange.ImageStream")));
            // Same scheme as the list above: the stream supplies the images and the keys name
            // images 0 and 1.
            this.imageList_addOrange.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList_addOrange.Images.SetKeyName(0, "addCrist_18w0.ico");
            this.imageList_addOrange.Images.SetKeyName(1, "addCrist_18r0.ico");
            // 
            // imageList_stopwatch
            // 
            this.imageList_stopwatch.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList_stopwatch.ImageStream")));
            // Three stopwatch images, named at indexes 0 to 2 in stream order.
            this.imageList_stopwatch.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList_stopwatch.Images.SetKeyName(0, "stopwatch_24_n.ico");
            this.imageList_stopwatch.Images.SetKeyName(1, "stopwatch_24_2.ico");
            this.imageList_stopwatch.Images.SetKeyName(2, "stopwatch_24.ico");
            // 
            // imageList6
            // 
            this.imageList6.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList6.ImageStream")));
            // Two images, named at indexes 0 and 1.
            this.imageList6.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList6.Images.SetKeyName(0, "button20_cyan0.ico");
            this.imageList6.Images.SetKeyName(1, "button20_cyan1.ico");
            // 
            // menuStrip_main
            // 
            this.menuStrip_main.BackColor = System.Drawing.Color.LightSteelBlue;
            // Items follow this collection order from the left, except the two right-aligned ones,
            // the save button and the project menu, which are laid out from the strip's right edge
            // with the first of them outermost.
            this.menuStrip_main.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolStripMenuItem_settings,
            this.toolStripMenuItem_Dmode,
            this.toolStripButton_saveRequest,
            this.toolStripMenuItem_Pname,
            this.toolStripButton_showFilters,
            this.toolStripButton_chronology,
            this.toolStripButton_portsPanel
            });
            // At 0,0 and 26 pixels high, the menu strip ends exactly where the filter strip begins
            // at y 26.
            this.menuStrip_main.Location = new System.Drawing.Point(0, 0);
            this.menuStrip_main.Name = "menuStrip_main";
            this.menuStrip_main.Size = new System.Drawing.Size(936, 26);
            this.menuStrip_main.TabIndex = 442;
            this.menuStrip_main.Text = "menuStrip1";
            // 
            // ToolStripMenuItem_settings
            // 
            this.ToolStripMenuItem_settings.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolStripMenuItem_language,
            this.ToolStripMenuItem_sound,
            this.ToolStripMenuItem_tips});
            // The settings item shows only its image; no Text is set, and 28 by 22 fits the icon.
            this.ToolStripMenuItem_settings.Image = global::base5.Properties.Resources.settings242;
            this.ToolStripMenuItem_settings.Name = "ToolStripMenuItem_settings";
            this.ToolStripMenuItem_settings.Size = new System.Drawing.Size(28, 22);
            // DropDownOpening runs every time the menu is about to open, before its items appear,
            // so the handler can update them first; of the three items, only sound and tips get
            // Click handlers here.
            this.ToolStripMenuItem_settings.DropDownOpening += new System.EventHandler(this.ToolStripMenuItem_settings_DropDownOpening);
            // 
            // ToolStripMenuItem_language
            // 
            this.ToolStripMenuItem_language.Name = "ToolStripMenuItem_language";
            // The three settings items share the same 124 by 22 size.
            this.ToolStripMenuItem_language.Size = new System.Drawing.Size(124, 22);
            this.ToolStripMenuItem_language.Text = "language";
            // 
            // ToolStripMenuItem_sound
            // 
            this.ToolStripMenuItem_sound.Name = "ToolStripMenuItem_sound";
            this.ToolStripMenuItem_sound.Size = new System.Drawing.Size(124, 22);
            this.ToolStripMenuItem_sound.Text = "sound";
            this.ToolStripMenuItem_sound.Click += new System.EventHandler(this.ToolStripMenuItem_sound_Click);
            // 
            // ToolStripMenuItem_tips
            // 
            this.ToolStripMenuItem_tips.Name = "ToolStripMenuItem_tips";
            this.ToolStripMenuItem_tips.Size = new System.Drawing.Size(124, 22);
            this.ToolStripMenuItem_tips.Text = "show tips";
            this.ToolStripMenuItem_tips.Click += new System.EventHandler(this.ToolStripMenuItem_tips_Click);
            // 
            // toolStripMenuItem_Dmode
            // 
            this.toolStripMenuItem_Dmode.AutoSize = false;
            // With AutoSize off, the mode menu keeps its fixed 122 by 21 size whatever text it
            // shows.
            this.toolStripMenuItem_Dmode.BackColor = Color.DodgerBlue;
            this.toolStripMenuItem_Dmode.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem_design,
            this.toolStripMenuItem_debug,
            this.toolStripMenuItem_programing,
            this.toolStripMenuItem_sensorEditor,
            this.ToolStripMenuItem_tabletConstructor,
            this.ToolStripMenuItem_embededScreen});
            this.toolStripMenuItem_Dmode.ForeColor = Color.White;
            // ImageScaling None keeps the arrow at its native size, ImageAlign MiddleRight puts it
            // at the right end, and Overlay draws it over the same area as the text rather than
            // beside it.
            this.toolStripMenuItem_Dmode.Image = global::base5.Properties.Resources.arrow15_down21;
            this.toolStripMenuItem_Dmode.ImageAlign = ContentAlignment.MiddleRight;
            this.toolStripMenuItem_Dmode.ImageScaling = ToolStripItemImageScaling.None;
            this.toolStripMenuItem_Dmode.Name = "toolStripMenuItem_Dmode";
            this.toolStripMenuItem_Dmode.Size = new System.Drawing.Size(122, 21);
            this.toolStripMenuItem_Dmode.Text = "creation";
            this.toolStripMenuItem_Dmode.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
            this.toolStripMenuItem_Dmode.DropDownOpening += new System.EventHandler(this.toolStripMenuItem_Dmode_DropDownOpening);
            // One DropDownItemClicked handler serves all six mode items, none of which has a Click
            // handler of its own; the clicked item arrives in the event arguments, and MouseDown
            // fires on the top item itself for any mouse button.
            this.toolStripMenuItem_Dmode.DropDownItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.toolStripMenuItem_Dmode_DropDownItemClicked);
            this.toolStripMenuItem_Dmode.MouseDown += new System.Windows.Forms.MouseEventHandler(this.toolStripMenuItem_Dmode_MouseDown);
            // 
            // toolStripMenuItem_design
            // 
            this.toolStripMenuItem_design.BackColor = Color.DodgerBlue;
            // Design, debug and programing each carry their own background with white text; sensor
            // editor, tablet constructor and embeded screen keep the default colors.
            this.toolStripMenuItem_design.ForeColor = Color.White;
            this.toolStripMenuItem_design.Image = global::base5.Properties.Resources.settings_T19;
            this.toolStripMenuItem_design.Name = "toolStripMenuItem_design";
            // All six mode items share the same 180 by 22 size.
            this.toolStripMenuItem_design.Size = new System.Drawing.Size(180, 22);
            this.toolStripMenuItem_design.Text = "constructor";
            // 
            // toolStripMenuItem_debug
            // 
            this.toolStripMenuItem_debug.BackColor = Color.IndianRed;
            this.toolStripMenuItem_debug.ForeColor = Color.White;
            this.toolStripMenuItem_debug.Image = global::base5.Properties.Resources.play_w1;
            this.toolStripMenuItem_debug.Name = "toolStripMenuItem_debug";
            this.toolStripMenuItem_debug.Size = new System.Drawing.Size(180, 22);
            this.toolStripMenuItem_debug.Text = "debug";
            // 
            // toolStripMenuItem_programing
            // 
            this.toolStripMenuItem_programing.BackColor = Color.Green;
            this.toolStripMenuItem_programing.ForeColor = Color.White;
            this.toolStripMenuItem_programing.Image = global::base5.Properties.Resources.flash16w;
            this.toolStripMenuItem_programing.Name = "toolStripMenuItem_programing";
            this.toolStripMenuItem_programing.Size = new System.Drawing.Size(180, 22);
            this.toolStripMenuItem_programing.Text = "programing3";
            // 
            // toolStripMenuItem_sensorEditor
            // 
            this.toolStripMenuItem_sensorEditor.Image = global::base5.Properties.Resources.sensor_graph;
            this.toolStripMenuItem_sensorEditor.Name = "toolStripMenuItem_sensorEditor";
            this.toolStripMenuItem_sensorEditor.Size = new System.Drawing.Size(180, 22);
            this.toolStripMenuItem_sensorEditor.Text = "sensor editor";
            // 
            // ToolStripMenuItem_tabletConstructor
            // 
            this.ToolStripMenuItem_tabletConstructor.Image = global::base5.Properties.Resources.tablet24;
            this.ToolStripMenuItem_tabletConstructor.Name = "ToolStripMenuItem_tabletConstructor";
            this.ToolStripMenuItem_tabletConstructor.Size = new System.Drawing.Size(180, 22);
            this.ToolStripMenuItem_tabletConstructor.Text = "tablet constructor";
            // 
            // ToolStripMenuItem_embededScreen
            // 
            this.ToolStripMenuItem_embededScreen.Image = global::base5.Properties.Resources._7seg;
            this.ToolStripMenuItem_embededScreen.Name = "ToolStripMenuItem_embededScreen";
            this.ToolStripMenuItem_embededScreen.Size = new System.Drawing.Size(180, 22);
            this.ToolStripMenuItem_embededScreen.Text = "embeded screen";
            // 
            // toolStripButton_saveRequest
            // 
            this.toolStripButton_saveRequest.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            // Fixed at 20 by 20 and showing only its image, the button is placed from the strip's
            // right edge, with margins of 5 pixels on its left and 6 on its right.
            this.toolStripButton_saveRequest.AutoSize = false;
            // With AutoToolTip off, no tooltip is built from the item's text.
            this.toolStripButton_saveRequest.AutoToolTip = false;
            this.toolStripButton_saveRequest.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton_saveRequest.Image = global::base5.Properties.Resources.save16_red;
            this.toolStripButton_saveRequest.Margin = new System.Windows.Forms.Padding(5, 0, 6, 0);
            this.toolStripButton_saveRequest.Name = "toolStripButton_saveRequest";
            this.toolStripButton_saveRequest.Size = new System.Drawing.Size(20, 20);
            // This Click handler is also attached to the save entry in the project menu, so the
            // strip button, that entry and its Ctrl+S shortcut all end in the same method.
            this.toolStripButton_saveRequest.Click += new System.EventHandler(this.toolStripMenuItem_saveRequest_Click);
            // 
            // toolStripMenuItem_Pname
            // 
            this.toolStripMenuItem_Pname.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            // Display order of the project menu; the two separators split it into three groups:
            // new, clone and delete; save and rename; autosaved, location and exit.
            this.toolStripMenuItem_Pname.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolStripMenuItem_newProject,
            this.ToolStripMenuItem_cloneProject,
            this.ToolStripMenuItem_deleteProject,
            this.toolStripSeparator,
            this.ToolStripMenuItem_save,
            this.ToolStripMenuItem_rename,
            this.toolStripSeparator3,
            this.ToolStripMenuItem_autosaved,
            this.ToolStripMenuItem_openFile,
            this.ToolStripMenuItem_exit});
            // The top-level project item uses a bold italic 9.75-point font; each dropdown item
            // sets a regular 9-point font of its own.
            this.toolStripMenuItem_Pname.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))));
            this.toolStripMenuItem_Pname.ForeColor = System.Drawing.Color.SteelBlue;
            this.toolStripMenuItem_Pname.Name = "toolStripMenuItem_Pname";
            this.toolStripMenuItem_Pname.Size = new System.Drawing.Size(61, 22);
            this.toolStripMenuItem_Pname.Text = "Project";
            this.toolStripMenuItem_Pname.DropDownOpening += new System.EventHandler(this.toolStripMenuItem_Pname_DropDownOpening);
            // DropDownOpening lets the handler prepare the items before they appear; MouseDown
            // fires for any mouse button and reports which one was pressed.
            this.toolStripMenuItem_Pname.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ToolStripMenuItem_project_MouseDown);
            // 
            // ToolStripMenuItem_newProject
            // 
            this.ToolStripMenuItem_newProject.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.ToolStripMenuItem_newProject.Image = global::base5.Properties.Resources.addFile16;
            // Magenta pixels in the image are drawn as transparent.
            this.ToolStripMenuItem_newProject.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ToolStripMenuItem_newProject.Name = "ToolStripMenuItem_newProject";
            // The form handles menu shortcut keys, so Ctrl+N raises this item's Click even while
            // the project menu is closed.
            this.ToolStripMenuItem_newProject.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.N)));
            this.ToolStripMenuItem_newProject.Size = new System.Drawing.Size(180, 22);
            this.ToolStripMenuItem_newProject.Text = "new project";
            this.ToolStripMenuItem_newProject.Click += new System.EventHandler(this.ProjectNew_DropDownItemClicked);
            // 
            // ToolStripMenuItem_cloneProject
            // 
            this.ToolStripMenuItem_cloneProject.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.ToolStripMenuItem_cloneProject.Image = global::base5.Properties.Resources.addFile16_clone;
            this.ToolStripMenuItem_cloneProject.Name = "ToolStripMenuItem_cloneProject";
            this.ToolStripMenuItem_cloneProject.Size = new System.Drawing.Size(180, 22);
            this.ToolStripMenuItem_cloneProject.Text = "clone project";
            this.ToolStripMenuItem_cloneProject.Click += new System.EventHandler(this.ToolStripMenuItem_cloneProject_Click);
            // 
            // ToolStripMenuItem_deleteProject
            // 
            this.ToolStripMenuItem_deleteProject.Font = new System.Drawing.Font("Segoe UI", 9F);
            // Only the delete entry gets its own text color, Firebrick.
            this.ToolStripMenuItem_deleteProject.ForeColor = System.Drawing.Color.Firebrick;
            this.ToolStripMenuItem_deleteProject.Image = global::base5.Properties.Resources.delete_16;
            this.ToolStripMenuItem_deleteProject.Name = "ToolStripMenuItem_deleteProject";
            this.ToolStripMenuItem_deleteProject.Size = new System.Drawing.Size(180, 22);
            this.ToolStripMenuItem_deleteProject.Text = "delete project";
            this.ToolStripMenuItem_deleteProject.Click += new System.EventHandler(this.ProjectDelete_DropDownItemClicked);
            // 
            // toolStripSeparator
            // 
            this.toolStripSeparator.Name = "toolStripSeparator";
            // Both separators are 177 by 6.
            this.toolStripSeparator.Size = new System.Drawing.Size(177, 6);
            // 
            // ToolStripMenuItem_save
            // 
            this.ToolStripMenuItem_save.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.ToolStripMenuItem_save.Image = global::base5.Properties.Resources.addFile16_save;
            this.ToolStripMenuItem_save.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ToolStripMenuItem_save.Name = "ToolStripMenuItem_save";
            // Ctrl+S raises this item's Click, which goes to the same handler as the save button
            // on the strip.
            this.ToolStripMenuItem_save.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S)));
            this.ToolStripMenuItem_save.Size = new System.Drawing.Size(180, 22);
            this.ToolStripMenuItem_save.Text = "save";
            this.ToolStripMenuItem_save.Click += new System.EventHandler(this.toolStripMenuItem_saveRequest_Click);
            // 
            // ToolStripMenuItem_rename
            // 
            this.ToolStripMenuItem_rename.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripTextBox_rename});
            this.ToolStripMenuItem_rename.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.ToolStripMenuItem_rename.Image = global::base5.Properties.Resources.addFile16_rename;
            this.ToolStripMenuItem_rename.Name = "ToolStripMenuItem_rename";
            this.ToolStripMenuItem_rename.Size = new System.Drawing.Size(180, 22);
            this.ToolStripMenuItem_rename.Text = "rename";
            // Opening the rename submenu raises DropDownOpening first, so the handler can set the
            // text box before it appears.
            this.ToolStripMenuItem_rename.DropDownOpening += new System.EventHandler(this.ToolStripMenuItem_rename_DropDownOpening);
            // 
            // toolStripTextBox_rename
            // 
            this.toolStripTextBox_rename.AutoSize = false;
            // With AutoSize off, the rename box keeps a fixed 200 by 25 size; it starts with the
            // text Project, the same as the project menu's initial text, and centers what is
            // typed.
            this.toolStripTextBox_rename.BackColor = System.Drawing.Color.Yellow;
            this.toolStripTextBox_rename.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point,((byte)(204)));
            this.toolStripTextBox_rename.ForeColor = System.Drawing.Color.SteelBlue;
            this.toolStripTextBox_rename.Name = "toolStripTextBox_rename";
            this.toolStripTextBox_rename.Size = new System.Drawing.Size(200, 25);
            this.toolStripTextBox_rename.Text = "Project";
            this.toolStripTextBox_rename.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.toolStripTextBox_rename.Enter += new System.EventHandler(this.toolStripTextBox_rename_Enter);
            // KeyPress arrives before the typed character is inserted, so its handler can act on a
            // key or suppress it; Enter and Click are handled as well.
            this.toolStripTextBox_rename.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.toolStripTextBox_rename_KeyPress);
            this.toolStripTextBox_rename.Click += new System.EventHandler(this.toolStripTextBox_rename_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(177, 6);
            // 
            // ToolStripMenuItem_autosaved
            // 
            this.ToolStripMenuItem_autosaved.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.ToolStripMenuItem_autosaved.Image = global::base5.Properties.Resources.addFile16_autosave;
            this.ToolStripMenuItem_autosaved.Name = "ToolStripMenuItem_autosaved";
            this.ToolStripMenuItem_autosaved.Size = new System.Drawing.Size(180, 22);
            this.ToolStripMenuItem_autosaved.Text = "autosaved";
            // Only DropDownItemClicked is wired, so clicking the autosaved entry itself does
            // nothing here, while every item in its dropdown, including ones added later, reaches
            // this one handler.
            this.ToolStripMenuItem_autosaved.DropDownItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.ToolStripMenuItem_autosaved_DropDownItemClicked);
            // 
            // ToolStripMenuItem_openFile
            // 
            this.ToolStripMenuItem_openFile.Font = new System.Drawing.Font("Segoe UI", 9F);
            // The image is read from the form resources under this item's key rather than from the
            // project resources.
            this.ToolStripMenuItem_openFile.Image = ((System.Drawing.Image)(resources.GetObject("ToolStripMenuItem_openFile.Image")));
            this.ToolStripMenuItem_openFile.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ToolStripMenuItem_openFile.Name = "ToolStripMenuItem_openFile";
            // Ctrl+O raises this item's Click even while the menu is closed.
            this.ToolStripMenuItem_openFile.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.O)));
            this.ToolStripMenuItem_openFile.Size = new System.Drawing.Size(180, 22);
            this.ToolStripMenuItem_openFile.Text = "location";
            this.ToolStripMenuItem_openFile.Click += new System.EventHandler(this.ToolStripMenuItem_openFile_Click);
            // 
            // ToolStripMenuItem_exit
            // 
            this.ToolStripMenuItem_exit.Font = new System.Drawing.Font("Segoe UI", 9F);
            // The exit entry is last in the menu, after the second separator.
            this.ToolStripMenuItem_exit.Image = global::base5.Properties.Resources.exit_16;
            this.ToolStripMenuItem_exit.Name = "ToolStripMenuItem_exit";
            this.ToolStripMenuItem_exit.Size = new System.Drawing.Size(180, 22);
            this.ToolStripMenuItem_exit.Text = "exit";
            this.ToolStripMenuItem_exit.Click += new System.EventHandler(this.ToolStripMenuItem_exit_Click);
            // 
            // toolStripButton_showFilters
            // 
            this.toolStripButton_showFilters.AutoSize = false;
            // Cornsilk is the same background as the filter strip, which ties the button to that
            // strip.
            this.toolStripButton_showFilters.BackColor = System.Drawing.Color.Cornsilk;
            this.toolStripButton_showFilters.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton_showFilters.Image = global::base5.Properties.Resources.filter_24x15;
            this.toolStripButton_showFilters.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripButton_showFilters.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton_showFilters.Margin = new System.Windows.Forms.Padding(20, 1, 10, 2);
            this.toolStripButton_showFilters.Name = "toolStripButton_showFilters";
            this.toolStripButton_showFilters.Size = new System.Drawing.Size(27, 19);
            // Wired to MouseDown rather than Click, so the handler runs on the press itself and
            // learns from its event arguments which mouse button was used.
            this.toolStripButton_showFilters.MouseDown += new System.Windows.Forms.MouseEventHandler(this.toolStripButton_showFilters_MouseDown);
            // 
            // toolStripButton_chronology
            // 
            this.toolStripButton_chronology.AutoSize = false;
            this.toolStripButton_chronology.BackColor = System.Drawing.Color.Transparent;
            this.toolStripButton_chronology.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton_chronology.Image = global::base5.Properties.Resources.chrono_24x15;
            this.toolStripButton_chronology.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripButton_chronology.ImageTransparentColor = System.Drawing.Color.Magenta;
            // Margins of 0 on the left and 10 on the right separate it from the device button that
            // follows.
            this.toolStripButton_chronology.Margin = new System.Windows.Forms.Padding(0, 1, 10, 2);
            this.toolStripButton_chronology.Name = "toolStripButton_chronology";
            this.toolStripButton_chronology.Size = new System.Drawing.Size(27, 19);
            this.toolStripButton_chronology.Click += new System.EventHandler(this.toolStripButton_chronology_Click);
            // 
            // toolStripButton_portsPanel
            // 
            this.toolStripButton_portsPanel.AutoSize = false;
            this.toolStripButton_portsPanel.AutoToolTip = false;
            this.toolStripButton_portsPanel.BackColor = System.Drawing.Color.Transparent;
            this.toolStripButton_portsPanel.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            // Image only at native size in a fixed 27 by 19 slot, the same size as the filter and
            // chronology buttons.
            this.toolStripButton_portsPanel.Image =  global::base5.Properties.Resources.device_24x151;
            this.toolStripButton_portsPanel.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripButton_portsPanel.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton_portsPanel.Margin = new System.Windows.Forms.Padding(2, 1, 2, 2);
            this.toolStripButton_portsPanel.Name = "toolStripButton_portsPanel";
            this.toolStripButton_portsPanel.Size = new System.Drawing.Size(27, 19);
            this.toolStripButton_portsPanel.Click += new System.EventHandler(this.toolStripButton_portsPanel_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            // label2 and label3 start hidden, 12 pixels apart at y 86 and 98, and appear only if
            // code sets Visible.
            this.label2.ForeColor = System.Drawing.Color.Black;
            this.label2.Location = new System.Drawing.Point(5, 86);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(35, 13);
            this.label2.TabIndex = 443;
            this.label2.Text = "label2";
            this.label2.Visible = false;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.ForeColor = System.Drawing.Color.Black;
            this.label3.Location = new System.Drawing.Point(5, 98);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(35, 13);
            this.label3.TabIndex = 444;
            this.label3.Text = "label3";
            this.label3.Visible = false;
            // 
            // toolStrip_filters
            // 
            this.toolStrip_filters.BackColor = System.Drawing.Color.Cornsilk;
            // No grip is drawn on the filter strip.
            this.toolStrip_filters.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            // Reset scenario filters, changed elements, elements, comments and errors are
            // right-aligned and laid out from the right edge, the first outermost; ports, devices,
            // used and reset elements run from the left edge in this order.
            this.toolStrip_filters.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButton_resetScenarioFilters,this.toolStripButton_FilterChangedElements,
            this.toolStripButton_filterElements,
            this.toolStripButton_filterComments,
            this.toolStripButton_filterErrors,
            this.toolStripButton_filterPorts,
            this.toolStripButton_filterDevices,
            this.toolStripButton_filterUsed,
            this.toolStripButton_resetElementsFilters});
            // A y of 26 puts the strip directly below the 26-pixel-high main menu, and it spans
            // the same 936-pixel width.
            this.toolStrip_filters.Location = new System.Drawing.Point(0, 26);
            this.toolStrip_filters.Name = "toolStrip_filters";
            this.toolStrip_filters.Size = new System.Drawing.Size(936, 25);
            this.toolStrip_filters.TabIndex = 445;
            this.toolStrip_filters.Text = "toolStrip1";
            // 
            // toolStripButton_resetScenarioFilters
            // 
            this.toolStripButton_resetScenarioFilters.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            // With DisplayStyle Image, only the icon is drawn and the button's Text is not shown.
            this.toolStripButton_resetScenarioFilters.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton_resetScenarioFilters.Image = global::base5.Properties.Resources.exit_23;
            this.toolStripButton_resetScenarioFilters.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton_resetScenarioFilters.Margin = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.toolStripButton_resetScenarioFilters.Name = "toolStripButton_resetScenarioFilters";
            this.toolStripButton_resetScenarioFilters.Size = new System.Drawing.Size(23, 25);
            this.toolStripButton_resetScenarioFilters.Text = "toolStripButton4";
            this.toolStripButton_resetScenarioFilters.Click += new System.EventHandler(this.toolStripButton_resetScenarioFilters_Click);
            // This button's type has a state property of type FilterState; like the other six
            // filter buttons it starts at OFF, which is the same value as No and displayAll.
            this.toolStripButton_FilterChangedElements.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripButton_FilterChangedElements.AutoToolTip = false;
            this.toolStripButton_FilterChangedElements.BackColor = System.Drawing.Color.Transparent;
            this.toolStripButton_FilterChangedElements.Image = global::base5.Properties.Resources.filter16_2;
            // ImageAlign MiddleLeft and TextAlign MiddleRight put the icon at the left end and the
            // label at the right end of the 42-pixel button.
            this.toolStripButton_FilterChangedElements.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.toolStripButton_FilterChangedElements.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton_FilterChangedElements.Margin = new System.Windows.Forms.Padding(2, 0, 0, 0);
            this.toolStripButton_FilterChangedElements.Name = "toolStripButton_FilterChangedElements";
            this.toolStripButton_FilterChangedElements.Size = new System.Drawing.Size(42, 25);
            this.toolStripButton_FilterChangedElements.state = FilterState.OFF;
            this.toolStripButton_FilterChangedElements.Text = "set";
            this.toolStripButton_FilterChangedElements.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // All seven filter buttons share this MouseDown handler, so it must tell them apart by
            // the sender argument; the pressed mouse button comes in the event arguments.
            this.toolStripButton_FilterChangedElements.MouseDown += new System.Windows.Forms.MouseEventHandler(this.toolStripButton_filter_MouseDown);
            
            // 
            // toolStripButton_filterElements
            // 
            this.toolStripButton_filterElements.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripButton_filterElements.AutoToolTip = false;
            this.toolStripButton_filterElements.BackColor = System.Drawing.Color.Transparent;
            this.toolStripButton_filterElements.Image = global::base5.Properties.Resources.filter16_1;
            this.toolStripButton_filterElements.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.toolStripButton_filterElements.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton_filterElements.Margin = new System.Windows.Forms.Padding(2, 0, 0, 0);
            this.toolStripButton_filterElements.Name = "toolStripButton_filterElements";
            // Each filter button gets a width, from 42 to 94 pixels, that fits its label beside
            // its icon.
            this.toolStripButton_filterElements.Size = new System.Drawing.Size(75, 25);
            this.toolStripButton_filterElements.state = FilterState.OFF;
            this.toolStripButton_filterElements.Text = "elements";
            this.toolStripButton_filterElements.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.toolStripButton_filterElements.MouseDown += new System.Windows.Forms.MouseEventHandler(this.toolStripButton_filter_MouseDown);
            // 
            // toolStripButton_filterComments
            // 
            this.toolStripButton_filterComments.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripButton_filterComments.AutoToolTip = false;
            this.toolStripButton_filterComments.BackColor = System.Drawing.Color.Transparent;
            this.toolStripButton_filterComments.Image = global::base5.Properties.Resources.comment_W0;
            this.toolStripButton_filterComments.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.toolStripButton_filterComments.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton_filterComments.Margin = new System.Windows.Forms.Padding(2, 0, 0, 0);
            this.toolStripButton_filterComments.Name = "toolStripButton_filterComments";
            this.toolStripButton_filterComments.Size = new System.Drawing.Size(79, 25);
            this.toolStripButton_filterComments.state = FilterState.OFF;
            this.toolStripButton_filterComments.Text = "comment";
            this.toolStripButton_filterComments.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.toolStripButton_filterComments.MouseDown += new System.Windows.Forms.MouseEventHandler(this.toolStripButton_filter_MouseDown);
            // 
            // toolStripButton_filterErrors
            // 
            this.toolStripButton_filterErrors.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripButton_filterErrors.AutoToolTip = false;
            this.toolStripButton_filterErrors.BackColor = System.Drawing.Color.Transparent;
            // Of the filter buttons, only the errors button gets its own text color, Firebrick.
            this.toolStripButton_filterErrors.ForeColor = System.Drawing.Color.Firebrick;
            this.toolStripButton_filterErrors.Image = global::base5.Properties.Resources.error16_1;
            this.toolStripButton_filterErrors.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.toolStripButton_filterErrors.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton_filterErrors.Name = "toolStripButton_filterErrors";
            this.toolStripButton_filterErrors.Size = new System.Drawing.Size(52, 22);
            this.toolStripButton_filterErrors.state = FilterState.OFF;
            this.toolStripButton_filterErrors.Text = "Error";
            this.toolStripButton_filterErrors.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.toolStripButton_filterErrors.MouseDown += new System.Windows.Forms.MouseEventHandler(this.toolStripButton_filter_MouseDown);
            // 
            // toolStripButton_filterPorts
            // 
            this.toolStripButton_filterPorts.AutoToolTip = false;
            // From here on the filter buttons keep the default left alignment, so they line up
            // from the strip's left edge in collection order.
            this.toolStripButton_filterPorts.BackColor = System.Drawing.Color.Transparent;
            this.toolStripButton_filterPorts.Image = global::base5.Properties.Resources.mnemonic_R;
            this.toolStripButton_filterPorts.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.toolStripButton_filterPorts.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton_filterPorts.Margin = new System.Windows.Forms.Padding(2, 0, 0, 0);
            this.toolStripButton_filterPorts.Name = "toolStripButton_filterPorts";
            this.toolStripButton_filterPorts.Size = new System.Drawing.Size(94, 25);
            this.toolStripButton_filterPorts.state = FilterState.OFF;
            this.toolStripButton_filterPorts.Text = "analog input";
            this.toolStripButton_filterPorts.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.toolStripButton_filterPorts.MouseDown += new System.Windows.Forms.MouseEventHandler(this.toolStripButton_filter_MouseDown);
            // 
            // toolStripButton_filterDevices
            // 
            this.toolStripButton_filterDevices.AutoToolTip = false;
            this.toolStripButton_filterDevices.BackColor = System.Drawing.Color.Transparent;
            this.toolStripButton_filterDevices.Image = global::base5.Properties.Resources.device;
            this.toolStripButton_filterDevices.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.toolStripButton_filterDevices.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton_filterDevices.Margin = new System.Windows.Forms.Padding(2, 0, 0, 0);
            this.toolStripButton_filterDevices.Name = "toolStripButton_filterDevices";
            this.toolStripButton_filterDevices.Size = new System.Drawing.Size(70, 25);
            this.toolStripButton_filterDevices.state = FilterState.OFF;
            // The devices button starts with the label device 0.
            this.toolStripButton_filterDevices.Text = "device 0";
            this.toolStripButton_filterDevices.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.toolStripButton_filterDevices.MouseDown += new System.Windows.Forms.MouseEventHandler(this.toolStripButton_filter_MouseDown);
            // 
            // toolStripButton_filterUsed
            // 
            this.toolStripButton_filterUsed.AutoToolTip = false;
            this.toolStripButton_filterUsed.BackColor = System.Drawing.Color.Transparent;
            this.toolStripButton_filterUsed.Image = global::base5.Properties.Resources.hand16;
            this.toolStripButton_filterUsed.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.toolStripButton_filterUsed.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton_filterUsed.Margin = new System.Windows.Forms.Padding(2, 0, 0, 0);
            this.toolStripButton_filterUsed.Name = "toolStripButton_filterUsed";
            this.toolStripButton_filterUsed.Size = new System.Drawing.Size(52, 25);
            this.toolStripButton_filterUsed.state = FilterState.OFF;
            this.toolStripButton_filterUsed.Text = "used";
            this.toolStripButton_filterUsed.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.toolStripButton_filterUsed.MouseDown += new System.Windows.Forms.MouseEventHandler(this.toolStripButton_filter_MouseDown);
            // 
            // toolStripButton_resetElementsFilters
            // 
            this.toolStripButton_resetElementsFilters.AutoToolTip = false;
            // Last in the collection and left-aligned, the reset button ends the left group,
            // separated from the used button by a 10-pixel left margin.
            this.toolStripButton_resetElementsFilters.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton_resetElementsFilters.Image = global::base5.Properties.Resources.exit_23;
            this.toolStripButton_resetElementsFilters.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton_resetElementsFilters.Margin = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.toolStripButton_resetElementsFilters.Name = "toolStripButton_resetElementsFilters";
            this.toolStripButton_resetElementsFilters.Size = new System.Drawing.Size(23, 25);
            this.toolStripButton_resetElementsFilters.Text = "toolStripButton4";
            // Each reset button has its own Click handler, one for the scenario filters and one
            // for the element filters.
            this.toolStripButton_resetElementsFilters.Click += new System.EventHandler(this.toolStripButton_resetElementsFilters_Click);
            // 
            // imageList_error
            // 
            this.imageList_error.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList_error.ImageStream")));
            // Two images, named at indexes 0 and 1.
            this.imageList_error.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList_error.Images.SetKeyName(0, "error16_0.ico");
            this.imageList_error.Images.SetKeyName(1, "error16_1.ico");
            // 
            // imageList_split
            // 
            this.imageList_split.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList_split.ImageStream")));
            // Four images: indexes 0 and 1 are the H pair, 2 and 3 the V pair.
            this.imageList_split.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList_split.Images.SetKeyName(0, "split_H0.ico");
            this.imageList_split.Images.SetKeyName(1, "split_H1.ico");
            this.imageList_split.Images.SetKeyName(2, "split_V0.ico");
            this.imageList_split.Images.SetKeyName(3, "split_V1.ico");
            // 
            // imageList1
            // 
            this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            // imageList1 gets no stream, so it starts empty; it is set to 32-bit color, which
            // keeps alpha, and every image added to it is shown at 24 by 24.
            this.imageList1.ImageSize = new System.Drawing.Size(24, 24);
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // imageList_rgb
            // 
            this.imageList_rgb.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList_rgb.ImageStream")));
            // Indexes 0 to 7 follow a three-bit color code with blue as 1, green as 2 and red as
            // 4; for example red plus green gives 6, which is yellow, and all three give 7, white.
            this.imageList_rgb.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList_rgb.Images.SetKeyName(0, "led10_black.ico");
            this.imageList_rgb.Images.SetKeyName(1, "led10_blue.ico");
            this.imageList_rgb.Images.SetKeyName(2, "led10_green.ico");
            this.imageList_rgb.Images.SetKeyName(3, "led10_cyan.ico");
            this.imageList_rgb.Images.SetKeyName(4, "led10_red.ico");
            this.imageList_rgb.Images.SetKeyName(5, "led10_magenta.ico");
            this.imageList_rgb.Images.SetKeyName(6, "led10_yellow.ico");
            this.imageList_rgb.Images.SetKeyName(7, "led10_white.ico");
            // Index 8, the empty LED, lies outside the eight color combinations.
            this.imageList_rgb.Images.SetKeyName(8, "led10_empty.ico");
            // 
            // timer_blinker
            // 
            this.timer_blinker.Tick += new System.EventHandler(this.timer_blinker_Tick);
            // 
            // timer1000
            // 
            this.timer1000.Interval = 1000;
            // These are Windows Forms timers, so Tick runs on the UI thread through the message
            // loop and a slow handler delays the rest of the interface; this one ticks once a
            // second but, like timer_hold, timer_blinker and timer_play, only after code enables
            // it.
            this.timer1000.Tick += new System.EventHandler(this.timer1000_Tick);
            // 
            // timer_hold
            // 
            this.timer_hold.Interval = 2000;
            // 2000 ms, so once it is enabled, the first tick comes two seconds later.
            this.timer_hold.Tick += new System.EventHandler(this.timer_hold_Tick);
            // 
            // imageList_stopwatch19
            // 
            this.imageList_stopwatch19.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList_stopwatch19.ImageStream")));
            // Two arrow images, named at indexes 0 and 1.
            this.imageList_stopwatch19.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList_stopwatch19.Images.SetKeyName(0, "arrow_blueUpStay.ico");
            this.imageList_stopwatch19.Images.SetKeyName(1, "arrow_blueUp.ico");
            // 
            // timer_play
            // 
            this.timer_play.Tick += new System.EventHandler(this.timer_play_Tick);
            // 
            // timer_autoSave
            // 
            this.timer_autoSave.Enabled = true;
            // Enabled is set just above, so the autosave timer starts here; with an interval of
            // 60000 ms its Tick arrives about once a minute. Attaching Tick after enabling works
            // because ticks are only delivered through the message loop, never during this method;
            // timer_blinker and timer_play set no interval and keep the default of 100 ms.
            this.timer_autoSave.Interval = 60000;
            this.timer_autoSave.Tick += new System.EventHandler(this.timer_autoSave_Tick);
            // 
            // toolStripButton1
            // 
            this.toolStripButton1.BackColor = System.Drawing.Color.Transparent;
            // The eight image buttons below each use a 5-pixel margin on every side and an
            // unscaled image read from the form resources.
            this.toolStripButton1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton1.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton1.Image")));
            this.toolStripButton1.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripButton1.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton1.Margin = new System.Windows.Forms.Padding(5);
            this.toolStripButton1.Name = "toolStripButton1";
            this.toolStripButton1.Size = new System.Drawing.Size(28, 30);
            this.toolStripButton1.Text = "save";
            // An explicit ToolTipText is shown instead of the button's Text.
            this.toolStripButton1.ToolTipText = "сохранить проект";
            // 
            // toolStripButton2
            // 
            this.toolStripButton2.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton2.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton2.Image")));
            this.toolStripButton2.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripButton2.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton2.Margin = new System.Windows.Forms.Padding(5);
            this.toolStripButton2.Name = "toolStripButton2";
            this.toolStripButton2.Size = new System.Drawing.Size(28, 30);
            this.toolStripButton2.Text = "toolStripButton2";
            // The tooltip text is in Russian, like those of the buttons that follow.
            this.toolStripButton2.ToolTipText = "перегрузить проект";
            // 
            // toolStripButton_writeDevice
            // 
            this.toolStripButton_writeDevice.BackColor = System.Drawing.SystemColors.Control;
            this.toolStripButton_writeDevice.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton_writeDevice.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton_writeDevice.Image")));
            this.toolStripButton_writeDevice.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripButton_writeDevice.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton_writeDevice.Margin = new System.Windows.Forms.Padding(5);
            this.toolStripButton_writeDevice.Name = "toolStripButton_writeDevice";
            this.toolStripButton_writeDevice.Size = new System.Drawing.Size(28, 30);
            this.toolStripButton_writeDevice.Text = "запись";
            // The \r\n in the tooltip text breaks it onto two lines.
            this.toolStripButton_writeDevice.ToolTipText = "запись проекта\r\nв устройство";
            // 
            // toolStripButton_connect
            // 
            this.toolStripButton_connect.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripButton_connect.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            // No Text is set, so only the image and the tooltip identify the button.
            this.toolStripButton_connect.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton_connect.Image")));
            this.toolStripButton_connect.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripButton_connect.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton_connect.Margin = new System.Windows.Forms.Padding(5);
            this.toolStripButton_connect.Name = "toolStripButton_connect";
            this.toolStripButton_connect.Size = new System.Drawing.Size(28, 30);
            this.toolStripButton_connect.ToolTipText = "компилировать  проект";
            // 
            // ToolStripButton_view
            // 
            this.ToolStripButton_view.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.ToolStripButton_view.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            // Right-aligned like the connect button, so it is laid out from the right edge of
            // whichever strip holds it.
            this.ToolStripButton_view.Image = ((System.Drawing.Image)(resources.GetObject("ToolStripButton_view.Image")));
            this.ToolStripButton_view.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.ToolStripButton_view.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ToolStripButton_view.Margin = new System.Windows.Forms.Padding(5);
            this.ToolStripButton_view.Name = "ToolStripButton_view";
            this.ToolStripButton_view.Size = new System.Drawing.Size(28, 30);
            this.ToolStripButton_view.ToolTipText = "компилировать  проект";
            // 
            // toolStripButton_sensors
            // 
            this.toolStripButton_sensors.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripButton_sensors.BackColor = System.Drawing.SystemColors.Control;
            this.toolStripButton_sensors.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton_sensors.ForeColor = System.Drawing.Color.Black;
            this.toolStripButton_sensors.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton_sensors.Image")));
            this.toolStripButton_sensors.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripButton_sensors.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton_sensors.Margin = new System.Windows.Forms.Padding(5);
            this.toolStripButton_sensors.Name = "toolStripButton_sensors";
            this.toolStripButton_sensors.Size = new System.Drawing.Size(36, 30);
            // The sensors, pad and model buttons are 36 pixels wide instead of 28.
            this.toolStripButton_sensors.ToolTipText = "редактирование графиков\r\nвходных датчиков";
            // 
            // toolStripButton_pad
            // 
            this.toolStripButton_pad.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripButton_pad.BackColor = System.Drawing.SystemColors.Control;
            this.toolStripButton_pad.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton_pad.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton_pad.Image")));
            this.toolStripButton_pad.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripButton_pad.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton_pad.Margin = new System.Windows.Forms.Padding(5);
            this.toolStripButton_pad.Name = "toolStripButton_pad";
            this.toolStripButton_pad.Size = new System.Drawing.Size(36, 30);
            // The \r\n splits this tooltip into two lines as well.
            this.toolStripButton_pad.ToolTipText = "блокнот (редактирование файлов,\r\n записанных на диске)";
            // 
            // toolStripButton_model
            // 
            this.toolStripButton_model.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripButton_model.BackColor = System.Drawing.SystemColors.Control;
            this.toolStripButton_model.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton_model.ForeColor = System.Drawing.Color.Black;
            this.toolStripButton_model.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton_model.Image")));
            this.toolStripButton_model.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripButton_model.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton_model.Margin = new System.Windows.Forms.Padding(5);
            this.toolStripButton_model.Name = "toolStripButton_model";
            this.toolStripButton_model.Size = new System.Drawing.Size(36, 30);
            this.toolStripButton_model.ToolTipText = "измерение и моделирование";
            // 
            // FormBoard
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.SteelBlue;
            // MinimumSize limits the outer window size, borders and title bar included, so at that
            // minimum the client area is smaller than 952 by 566.
            this.ClientSize = new System.Drawing.Size(936, 563);
            // The first control added is frontmost: panel_screen draws above everything added
            // after it, and splitter_H1, added last, lies behind them where they overlap.
            this.Controls.Add(this.panel_screen);
            this.Controls.Add(this.toolStrip_filters);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.menuStrip_main);
            this.Controls.Add(this.splitter_H1);
            this.ForeColor = System.Drawing.Color.DimGray;
            // The window icon comes from the form resources under the key for the form itself.
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            // With KeyPreview on, the form's KeyDown and KeyPress handlers see each key before the
            // focused control does.
            this.KeyPreview = true;
            // Making menuStrip_main the form's main menu strip gives it the form's menu keyboard
            // handling.
            this.MainMenuStrip = this.menuStrip_main;
            this.MinimumSize = new System.Drawing.Size(952, 566);
            this.Name = "FormBoard";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "9.4";
            // FormClosing can stop the form from closing by setting Cancel on its event arguments;
            // Load runs once before the form is first shown.
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormBoard_FormClosing);
            this.Load += new System.EventHandler(this.FormBoard_Load);
            this.LocationChanged += new System.EventHandler(this.FormBoard_SizeChanged);
            // Moving and resizing the form both raise the same handler, so it runs whether the
            // position or the size changes.
            this.SizeChanged += new System.EventHandler(this.FormBoard_SizeChanged);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormBoard_KeyDown);
            // KeyDown comes first and carries the key code; KeyPress follows only for keys that
            // produce a character.
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.FormBoard_KeyPress);
            
            // Each ResumeLayout(false) ends a layout suspension without laying out, and
            // PerformLayout then lays out the containers whose children depend on it; inner
            // containers resume before the form does.
            this.panel_ports.ResumeLayout(false);
            this.panel_ports.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.portsWindow)).EndInit();
            // panel_screen resumes after its grid finishes its EndInit, so its layout sees the
            // grid fully initialized.
            this.panel_screen.ResumeLayout(false);
            this.panel_screen.PerformLayout();
            this.panel_screnTree.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.menuTable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_brightness)).EndInit();
            this.panel_screen8.ResumeLayout(false);
            this.panel_lamps8.ResumeLayout(false);
            // The debug, sensor editor, search, tablet, group page and password group panels also
            // call PerformLayout after resuming.
            this.panel_debug.ResumeLayout(false);
            this.panel_debug.PerformLayout();
            this.panel_sensorEditor.ResumeLayout(false);
            this.panel_sensorEditor.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_sensor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PointsTable)).EndInit();
            this.panel_elements.ResumeLayout(false);
            this.panel_elementButtons.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.windowElements)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.devtable)).EndInit();
            this.panel_editor.ResumeLayout(false);
            this.panel_search.ResumeLayout(false);
            this.panel_search.PerformLayout();
            this.panel_chronology.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.outputW)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgv_scenario)).EndInit();
            // The tablet panel and its inner panels resume in the same order, each before its
            // grid's EndInit that follows.
            this.panel_tablet.ResumeLayout(false);
            this.panel_tablet.PerformLayout();
            this.panel_groupPage.ResumeLayout(false);
            this.panel_groupPage.PerformLayout();
            this.panel_tabletPages.ResumeLayout(false);
            this.panel_passwordGroups.ResumeLayout(false);
            this.panel_passwordGroups.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tablet_Ewindow)).EndInit();
            // Both splitter panels resume before the splitter's EndInit and its own ResumeLayout,
            // the same order that splitter_V2 follows below.
            this.splitter_H1.Panel1.ResumeLayout(false);
            this.splitter_H1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitter_H1)).EndInit();
            this.splitter_H1.ResumeLayout(false);
            this.panel_devices.ResumeLayout(false);
            this.panel_progButtons.ResumeLayout(false);
            this.panel_progButtons.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgv_scenario2)).EndInit();
            this.panel_scenario.ResumeLayout(false);
            this.panel_scenButtons.ResumeLayout(false);
            this.splitter_V2.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitter_V2)).EndInit();
            this.splitter_V2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.stackWindow)).EndInit();
            // The two tool strips resume and lay out just before the form does, so the form's
            // layout uses their final sizes.
            this.menuStrip_main.ResumeLayout(false);
            this.menuStrip_main.PerformLayout();
            this.toolStrip_filters.ResumeLayout(false);
            this.toolStrip_filters.PerformLayout();
            // The form resumes last, and its PerformLayout then lays out the whole form once, with
            // every child already resumed.
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
