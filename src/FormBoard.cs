/*
 * Declares the state of a form class derived from eForm: layout sizes, colours, fonts, cursors,
 * lookup tables, project data and references to the grids, panels, buttons, timers, menus and
 * image lists the form works with. No field has an initializer. Every reference therefore starts
 * as null, every int at 0, every bool at false, and every Size and Color at its empty default
 * until some code assigns it. Several controls come in numbered or parallel sets, such as ten
 * digit buttons, eight lamps, eight digits and two scenario grids with matching column names.
 */
using libR5;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using static usbConsole.FormUSBconsole;

namespace base5 {
    public partial class FormBoard:eForm {

        /// <summary>
        /// Size is a struct, so the three minimum-size fields start at Size.Empty, 0 by 0, rather
        /// than null; reading one before assignment yields a zero width and height, not an
        /// exception.
        /// </summary>
        private Size _panel_screen_minimumSize;
        private Size _panel_tablet_minimumSize;
        private Size _panel_editor_minimumSize;
        public string directoryPlace;
        /// <summary>
        /// Unassigned, this int reads as 0.
        /// </summary>
        private int panprogMinWidth;
        /// <summary>
        /// Only some splitters have their own fields. Any code that has to treat every splitter the
        /// same way should go through splittersList.
        /// </summary>
        private SplitContainer splitter_H2;
        private SplitContainer splitter_H3;
        private SplitContainer splitter_V1;
        private SplitContainer splitter_V3;
        /// <summary>
        /// It is null until assigned, so a foreach over it before that throws
        /// NullReferenceException; its entries are object references, so a splitter reached through
        /// the list and through a named field is the same control when both hold the same instance.
        /// </summary>
        private List<SplitContainer> splittersList;
        private Font cursorsFont;
        /// <summary>
        /// cursor_loading is a public field, so code outside the class can read or replace it with
        /// no check at assignment.
        /// </summary>
        public Cursor cursor_loading;
        private Cursor cursorMoveUD;
        /// <summary>
        /// Color is a struct, so each Color field starts as Color.Empty; with == that value does
        /// not equal Color.Transparent or Color.FromArgb(0, 0, 0, 0), although all three have ARGB
        /// value 0, so comparisons against an unassigned colour field only match another empty
        /// Color.
        /// </summary>
        private Color colorFiltersActive;
        public PROJECT Project;
        /// <summary>
        /// Both fields start at 0, so until one is assigned they are equal and their difference is
        /// 0.
        /// </summary>
        private int minSelectedF;
        private int maxSelectedF;
        private DataGridView activeScenarioTable;
        /// <summary>
        /// Reading a KIND key that was never added through the indexer throws KeyNotFoundException,
        /// while TryGetValue returns false and yields false; assigning through the indexer adds or
        /// overwrites without throwing. The dictionary itself is null until assigned.
        /// </summary>
        private Dictionary<KIND, bool> formulaHighlights;
        /// <summary>
        /// A DataGridView reuses one editing control for the cells it edits, so a stored
        /// editing-control reference can point at an editor that has since been used for a
        /// different cell; ESBox has the same type.
        /// </summary>
        private DataGridViewTextBoxEditingControl EEBox;
        private System.Windows.Forms.ContextMenuStrip ETableMenu;
        private ToolStripMenuItem itemVisibility;
        private Font fontComments, fontFormulas;
        private Design _dm;
        private string savingProfile_name;
        private int devNumber_fromMenu;
        private ToolStripItem currentTimeItem;
        /// <summary>
        /// Keys are grid objects; DataGridView does not override Equals, so lookups match by
        /// instance unless a key's own type overrides Equals, and two distinct grids always get
        /// separate lists.
        /// </summary>
        private Dictionary<DataGridView, List<string>> activeColumns;
        public string adjustedPortElementName;
        private DataGridViewCell releasingCell;
        private Color colorButtonStackForeDefault;
        /// <summary>
        /// The type carries its namespace because using static usbConsole.FormUSBconsole imports
        /// that class's static members and nested types but not the class name itself, and
        /// usbConsole is not imported with a plain using.
        /// </summary>
        private usbConsole.FormUSBconsole demoConsole;
        private int clickedLamp;
        /// <summary>
        /// Digits and Lamps are declared apart from the eight digit_ and eight lamp_ fields near
        /// the end; declaring a list does not fill it, so each is null until assigned and holds
        /// only what is added to it.
        /// </summary>
        private List<DIGIT> Digits;
        private SCREEN _currentScreenAdj;
        private List<LAMP> Lamps;
        private Color segOFFcolor;
        private Color colorRefSelection;
        private Color colorRefDefault;
        private Color colorLabelMaskDefault;
        /// <summary>
        /// Starts false until assigned.
        /// </summary>
        private bool adjust_B0;
        /// <summary>
        /// Unassigned string fields are null, not empty; string.IsNullOrEmpty treats both alike,
        /// but calling an instance method such as Length on null throws.
        /// </summary>
        private string projNameBeforeEditing;
        private DataGridViewTextBoxEditingControl ESBox;
        private SENSOR Sensor;
        private RichTextBox richTextBox5;
        private ToolStripButton toolStripButton1;
        private ToolStripButton toolStripButton2;
        private ToolStripButton toolStripButton3;
        private ToolStripButton toolStripButton_writeDevice;
        private ToolStripButton toolStripButton_model;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripButton toolStripButton_pad;
        private ToolStripButton ToolStripButton_view;
        private ToolStripSeparator toolStripSeparator6;
        private ToolStripProgressBar toolStripProgressBar2;
        private ToolStripButton toolStripButton_sensors;
        private ToolStripButton toolStripButton_connect;
        /// <summary>
        /// windowElements, dgv_scenario, dgv_scenario2, portsWindow and tablet_Ewindow are public
        /// DGV fields, so other classes can reach these grids directly, and replacing a field does
        /// not move the control it pointed at.
        /// </summary>
        public DGV windowElements;
        private ImageList imageList_sound;
        /// <summary>
        /// The namespace is written out because System.Threading is also imported and defines its
        /// own Timer, so the bare name would be ambiguous. A Windows Forms timer raises Tick on the
        /// UI thread through the message loop, so handlers may touch controls directly, and no Tick
        /// arrives while that thread is busy.
        /// </summary>
        private System.Windows.Forms.Timer timer_status;
        private ImageList imageList_saveButton;
        public DGV dgv_scenario;
        private ToolTip toolTip1;
        private ImageList imageList_circuit;
        public ImageList mnemo;
        private ImageList imageList_settings;
        public ImageList imageList_warnings;
        private ImageList imageList_buttonRed;
        private ImageList imageList_buttonYellow;
        private ImageList imageList_buttonGreen;
        public RichTextBox editBox_Formula;
        /// <summary>
        /// Each of the ten digit buttons, button_digit0 to button_digit9, is its own field, as are
        /// the operator and condition buttons around them, so code meant to act on all of them has
        /// to name each field.
        /// </summary>
        private Button button_digit0;
        private Button button_digit1;
        private Button button_digit2;
        private Button button_digit3;
        private Button button_digit4;
        private Button button_digit5;
        private Button button_digit6;
        private Button button_digit7;
        private Button button_del;
        private Button button_digit8;
        private Button button_digit9;
        private Button buttonComa;
        private Button button_quest;
        private Button button_conditionGT;
        private Button button_conditionLS;
        private Button button_conditionGE;
        private Button button_conditionLE;
        private Button button_conditionNE;
        private Button button_conditionEQ;
        private Button button_plus;
        private Button button_mult;
        private Button button_div;
        private Button button_minus;
        private Button button_leftP;
        private Button button_AND;
        private Button button_OR;
        private Button button_rightP;
        private Button button_extendedAsm;
        private Panel panel_editor;
        public ImageList imageList_sensIcon;
        private ImageList imageList_hideshow;
        private ImageList imageList_del_green;
        private Panel panel_ports;
        private ImageList imageList_add_broun;
        private ImageList imageList_add_green;
        private ImageList imageList_del_broun;
        private ImageList imageList_down_broun;
        private ImageList imageList_up_broun;
        public Button button_sensor;
        public Button button_DallasResolution;
        public Button button_period;
        public Button button_activeLevel;
        public Button button_counterEdge;
        public Button button_AC;
        public Button button_PWMfreq;
        private ImageList imageList_front;
        public DGV portsWindow;
        private DataGridViewTextBoxColumn ports10;
        private DataGridViewTextBoxColumn ports72;
        private DataGridViewTextBoxColumn ports33;
        private Label label1;
        private ImageList imageList_corners;
        private ImageList imageList_tips;
        private Button button_setmark;
        private ImageList imageList_buttonCyan;
        private Label label_devNotSelected;
        private ImageList imageList_auxMenuItems;
        private ImageList imageList_ports;
        private ImageList imageList_numbers;
        private DGV devtable;
        private ImageList imageList_connect;
        private System.Windows.Forms.Timer timer_scan;
        private ImageList imageList_frost;
        private ImageList imageList_connection;
        private ImageList imageList_debug;
        private ImageList imageList_comment;
        private Label label_modelDeviceError;
        private ImageList imageList_editMode;
        private ImageList imageList_circle20;
        private Panel panel_tablet;
        private ImageList imageList_down;
        private ImageList imageList_up;
        private ImageList imageList_del_red;
        private ImageList imageList_add_3;
        private EditBox EditBox_tabletName;
        public DGV tablet_Ewindow;
        private ImageList imageList_tabletPagesIcins;
        private Button button_closeTabletPanel;
        private Panel panel_groupPage;
        private Label label_tabletPassword;
        private System.Windows.Forms.TextBox textBox_pageComment;
        private Panel panel_passwordGroups;
        /// <summary>
        /// Radio buttons that share a parent container and keep AutoCheck on uncheck one another
        /// when one is checked, so these four act as one choice only if they sit in the same
        /// container.
        /// </summary>
        private RadioButton radioButton_password3;
        private RadioButton radioButton_password2;
        private RadioButton radioButton_password1;
        private RadioButton radioButton_0;
        /// <summary>
        /// The ten page buttons are declared out of numeric order; field order sets neither tab
        /// order, which comes from TabIndex, nor z-order, which comes from the order controls are
        /// added to a Controls collection.
        /// </summary>
        private Button button_page1;
        private Button button_page3;
        private Button button_page2;
        private Button button_page8;
        private Button button_page7;
        private Button button_page10;
        private Button button_page9;
        private Button button_page5;
        private Button button_page6;
        private Button button_page4;
        private Panel panel_tabletPages;
        private DataGridViewTextBoxColumn elmt;
        private EditBox editBox_password3;
        private EditBox editBox_password2;
        private EditBox editBox_password1;
        private EditBox editBox_servicePassword;
        private Button button_demoTablet;
        private Button button_tabletEdown;
        private Button button_tabletEup;
        private ImageList imageList_exitButton;
        private Button button_closePorts;
        private Button button_closeEditor;
        /// <summary>
        /// With splitter_V2 below and the four splitters near the top, six splitters have named
        /// fields: H1, H2, H3, V1, V2 and V3.
        /// </summary>
        private SplitContainer splitter_H1;
        private RichTextBox richTextBox_tips;
        private MenuStrip menuStrip_main;
        private ToolStripMenuItem ToolStripMenuItem_newProject;
        private ToolStripMenuItem ToolStripMenuItem_openFile;
        private ToolStripSeparator toolStripSeparator;
        private ToolStripMenuItem ToolStripMenuItem_save;
        private ToolStripMenuItem ToolStripMenuItem_exit;
        private ToolStripMenuItem ToolStripMenuItem_settings;
        private ToolStripMenuItem ToolStripMenuItem_language;
        private ToolStripMenuItem ToolStripMenuItem_sound;
        private Label label2;
        private Label label3;
        private ToolStrip toolStrip_filters;
        private ImageList imageList_error;
        private ToolStripButton toolStripButton_resetScenarioFilters;
        private ToolStripButton toolStripButton_resetElementsFilters;
        private ToolStripMenuItem toolStripMenuItem_Pname;
        private ToolStripMenuItem ToolStripMenuItem_tips;
        private ImageList imageList_split;
        private DGV outputW;
        private DataGridViewTextBoxColumn time;
        private DataGridViewTextBoxColumn device;
        private DataGridViewTextBoxColumn message;
        /// <summary>
        /// Seven fields share the ToolStripButton_Filter type: these six and
        /// toolStripButton_FilterChangedElements further down, whose capitalised prefix sets it
        /// apart from the others in a case-sensitive search.
        /// </summary>
        private ToolStripButton_Filter toolStripButton_filterErrors;
        private ToolStripButton_Filter toolStripButton_filterElements;
        private ToolStripButton_Filter toolStripButton_filterComments;
        private ToolStripButton_Filter toolStripButton_filterDevices;
        private ToolStripButton_Filter toolStripButton_filterUsed;
        private ToolStripButton_Filter toolStripButton_filterPorts;
        private Panel panel_chronology;
        private Button button_chronologyUp;
        private Button button_chronologyDown;
        private Panel panel_elements;
        private Panel panel_scenario;
        private Panel panel_scenButtons;
        private Button button_comment;
        private Button button_splitScenario;
        private Button button_episodeDown;
        private Button button_episodeUp;
        private Button button_deleteEpisode;
        private Button button_insertEpisode;
        private ImageList imageList1;
        private Panel panel_elementButtons;
        private Button button_typeVK;
        private Button button_deleteElement;
        private Button button_addElement;
        private DataGridViewTextBoxColumn line;
        private DataGridViewTextBoxColumn asmnum;
        private DataGridViewTextBoxColumn pass;
        private DataGridViewTextBoxColumn formula;
        /// <summary>
        /// A DataGridViewColumn can belong to only one grid's Columns collection at a time, and
        /// adding it to a second grid throws InvalidOperationException, so this grid needs its own
        /// columns line2, asmnum2, pass2 and formula2 alongside line, asmnum, pass and formula.
        /// </summary>
        public DGV dgv_scenario2;
        private SplitContainer splitter_V2;
        private DataGridViewTextBoxColumn line2;
        private DataGridViewTextBoxColumn asmnum2;
        private DataGridViewTextBoxColumn pass2;
        private DataGridViewTextBoxColumn formula2;
        private Panel panel_screen;
        private ImageList imageList_changeEnable;
        private PictureBox pictureBox_brightness;
        private Button button_encoder;
        private ImageList imageList_encoder;
        private Button button_timeout;
        private ImageList imageList_stopwatch;
        private Button button_addScreenItem;
        private Button button_deleteScreenItem;
        private Button button_screenItemUp;
        private Button button_screenItemDown;
        private Button button_collapse;
        private ImageList imageList_collapse;
        private ImageList imageList_RGB_big;
        private Panel panel_screen8;
        private ImageList imageList6;
        private Panel panel_lamps8;
        private EditBox EditBox_screenName;
        private ImageList imageList_rgb;
        /// <summary>
        /// Like every timer field here, this Windows Forms timer raises no Tick until Enabled is
        /// set to true or Start is called, and its Interval defaults to 100 milliseconds unless
        /// set.
        /// </summary>
        private System.Windows.Forms.Timer timer_blinker;
        private System.Windows.Forms.Timer timer1000;
        private System.Windows.Forms.Timer timer_hold;
        private ImageList imageList_stopwatch19;
        private Button button_toggleTimeout;
        private Button button_alarm;
        private Panel panel_screnTree;
        private Button button1;
        private Button button_saveScreen;
        private ImageList imageList_down17orange;
        private ImageList imageList_up17orange;
        private ImageList imageList_delOrange;
        private ImageList imageList_addOrange;
        private ToolStripMenuItem toolStripMenuItem_Dmode;
        private ToolStripMenuItem toolStripMenuItem_design;
        private ToolStripMenuItem toolStripMenuItem_debug;
        private ToolStripMenuItem toolStripMenuItem_programing;
        private Panel panel_debug;
        private Button button_reset;
        public Button button_setAsm;
        public Button button_playScenario;
        public Button button_stepOperation;
        public Button button_stepEpisode;
        private Panel panel_devices;
        private Panel panel_progButtons;
        private Label label_baudrate;
        private Button button_observe;
        private Button button_writeFlash;
        private Button button_readLAN;
        private ToolStripButton toolStripButton_saveRequest;
        private ToolStripMenuItem ToolStripMenuItem_cloneProject;
        private ToolStripButton toolStripButton_showFilters;
        private ToolStripButton toolStripButton_chronology;
        private ToolStripButton toolStripButton_portsPanel;
        private System.Windows.Forms.Timer timer_play;
        private Button button_stack;
        private DGV stackWindow;
        private DataGridViewTextBoxColumn Column1;
        private DataGridViewTextBoxColumn pnumber;
        private DataGridViewTextBoxColumn pdevice;
        private DataGridViewTextBoxColumn pflash;
        private DataGridViewTextBoxColumn pram;
        private DataGridViewTextBoxColumn clock;
        private DataGridViewTextBoxColumn pload;
        private DataGridViewTextBoxColumn scan;
        private DataGridViewTextBoxColumn alive;
        private DataGridViewTextBoxColumn connect;
        private ToolStripMenuItem ToolStripMenuItem_deleteProject;
        private ToolStripMenuItem ToolStripMenuItem_rename;
        /// <summary>
        /// A ToolStripTextBox is a text box hosted inside a menu or tool strip, so it takes input
        /// without opening a separate dialog.
        /// </summary>
        private ToolStripTextBox toolStripTextBox_rename;
        private ToolStripSeparator toolStripSeparator3;
        private Label label_editEpisodeNumber;
        private Label label_asmStatus;
        private Panel panel_search;
        private Button button_replaceAll;
        private Button button_closeSearch;
        private System.Windows.Forms.TextBox textBox_replace;
        private ComboBox comboBox_find;
        private ToolStripButton_Filter toolStripButton_FilterChangedElements;
        private Panel panel_sensorEditor;
        private Button button_sensorSave;
        /// <summary>
        /// PointsTable is the grid type used elsewhere in this class; X and Y are plain text-box
        /// columns, so any cell value arrives as text or an object and has to be parsed before
        /// numeric use.
        /// </summary>
        private DGV PointsTable;
        private EditBox editBox_sensorName;
        public Button button_exell;
        private Button button2;
        public Button button_units;
        private DataGridViewTextBoxColumn X;
        private DataGridViewTextBoxColumn Y;
        private Button button_delPoints;
        private Button button_addPoints;
        private PictureBox pictureBox_sensor;
        private DataGridViewTextBoxColumn icon;
        private DataGridViewTextBoxColumn devnum;
        private DataGridViewTextBoxColumn brief;
        private DataGridViewTextBoxColumn comment;
        private DataGridViewTextBoxColumn unit;
        private DataGridViewTextBoxColumn watch;
        private DataGridViewTextBoxColumn past;
        private DataGridViewTextBoxColumn value;
        private DataGridViewTextBoxColumn port;
        /// <summary>
        /// Like the other Windows Forms timers here, its Tick runs on the UI thread, so a long
        /// handler delays painting and input until it returns.
        /// </summary>
        private System.Windows.Forms.Timer timer_autoSave;
        private ToolStripMenuItem ToolStripMenuItem_autosaved;
        private Button button_itemElement;
        private ScreenPanel menuTable;
        private DataGridViewTextBoxColumn item;
        /// <summary>
        /// The lamp and digit fields are declared in mixed order, lamp_7 first and lamp_0 and
        /// lamp_1 after two digits; any numbering by suffix has to come from the names, not from
        /// declaration order.
        /// </summary>
        private LAMP lamp_7;
        private LAMP lamp_2;
        private LAMP lamp_3;
        private LAMP lamp_4;
        private LAMP lamp_5;
        private LAMP lamp_6;
        private DIGIT digit_0;
        private DIGIT digit_1;
        private LAMP lamp_0;
        private LAMP lamp_1;
        private DIGIT digit_2;
        private DIGIT digit_3;
        private DIGIT digit_4;
        private DIGIT digit_5;
        private DIGIT digit_6;
        private DIGIT digit_7;
        /// <summary>
        /// The left and right screen-item buttons are declared next to the orange 17-pixel image
        /// lists they share a naming pattern with, alongside the up, down, add and delete orange
        /// lists above.
        /// </summary>
        private Button button_screenItemRight;
        private ImageList imageList_right17orange;
        private Button button_screenItemLeft;
        private ImageList imageList_left17orange;
        /// <summary>
        /// The last three menu items are plain ToolStripMenuItem fields; each stays null until
        /// assigned.
        /// </summary>
        private ToolStripMenuItem toolStripMenuItem_sensorEditor;
        private ToolStripMenuItem ToolStripMenuItem_tabletConstructor;
        private ToolStripMenuItem ToolStripMenuItem_embededScreen;
    }
}
