/*
 * Builds the main editor window and holds its shared UI state. After the designer creates the
 * controls, the constructor records designer sizes and colors, groups related controls into lists
 * and wires their event handlers. It then prepares the work folders and language, renames project
 * files with old extensions, and copies the sensor image lists into SENSOR. Next it reads
 * language, segment color and splitter distances from the general config file and builds nested
 * SplitContainers at runtime, moving the panels into them. It ends by reopening the last project,
 * or creating one, and switching to design mode. The fields are shared with the other partial
 * files of FormBoard.
 */
using libR5;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace base5
{
    public partial class FormBoard : eForm
    {
        /// <summary>
        /// Starts at 1 and is raised in the constructor to the character length of the longest
        /// ASM.Mnemonic enum name.
        /// </summary>
        private int mnemoLengthMax = 1;
        /// <summary>
        /// Filled in the constructor with the designer back colors of button_page1 to
        /// button_page10, in the same order as buttonsPages, so index i of both lists refers to the
        /// same page button.
        /// </summary>
        private List<Color> colorsPages = new List<Color>();

        #region MY CONSTANTs
        public bool SavePreviousCopy = true;                          // true => save a copy of the binary file to be able to restore the program after an error in the device
        private List<Control> controlsEnabledInDebug = new List<Control>();         // list of controls that are enabled in debug mode
        private List<Control> buttonsPortAdj = new List<Control>();               // list of buttons on the PORT adjusting panel visible if the active port is not empty
        private List<int> selElmsList = new List<int>();                 // list of selected elements for paging. The active element is already has the color "element_activePage" but not included in this list until you select the next one
        private int visibleElementsRows = 0;                 // number of elements visible in the element editor table (for padding control)

        // CHRONOS
        List<Chron> chronology = new List<Chron>();        // all programm chronology
        int _chronPointer = 0;
        #endregion

        bool _requestSave = false;                      // request to save project was send
        private Dictionary<Control, string> tips = new Dictionary<Control, string>();             // текущие подсказки - при переключении устройства должны меняться
        private Dictionary<ToolStripItem, string> tipsB = new Dictionary<ToolStripItem, string>();               // ToolStripItem не является наследником Control, поэтому для него свои списки
        public int SelectedDeviceIndex = 0;             // выбранноое в чистом проекте устройство. номер от нуля до 6
        int startDevice = 0;                            // the board saved in the config, selected when the window loads
        List<DGVtip> TipsDGV = new List<DGVtip>();

        #region EQUAL rows in SCENARIO and ELEMENTS
        bool selectionIsSequential = false;
        #endregion

        #region BUFFER ALTEREA
        bool dontHandleScenarioSelectionChange = false;

        /// <summary>
        /// Text box whose colors come from the shared Farbs palette; it is created once with the
        /// form.
        /// </summary>
        ToolStripTextBox templateTextBox = new ToolStripTextBox() { BackColor = Farbs.editor_backActive, ForeColor = Farbs.editor_foreDefault };
        /// <summary>
        /// Context menu for the scenario grid, created without check or image margins so only item
        /// text shows.
        /// </summary>
        ContextMenuStrip scenarioContextMenu = new ContextMenuStrip() { ShowCheckMargin = false, ShowImageMargin = false };
        bool hideWatchesFilter = false;
        string cellTip = "";

        // КЛАВИАТУРА - копировать/вставить/обрезать/добавить/переименовать
        // КОПИРОВАТЬ
        List<string> episodesClipBoard = new List<string>();

        #endregion

        #region ELEMENT EDITOR buff

        #region ELEMENT PAGER
        int _selectedTabletPage = 0;                  // page number of selected group pager
        int _selectedTabletGroup = 0;
        #endregion
        #region ELEMENT NAMES TABLET
        int tabletEselectionMin = -1;
        int tabletEselectionMax = -1;
        bool tabletEselectionSequential = false;
        #endregion
        #region ELEMENT BRIEF
        /// <summary>
        /// Backing value of the eldest setting; the constructor assigns eldest = brief again,
        /// inside a try/catch.
        /// </summary>
        FormBoard.ElementBriefDestination _eldest = ElementBriefDestination.brief;          // точка сохранения и загрузки параметра 'eldest'
        #endregion

        bool dontHandleElementSelectionChange = false;
        /// <summary>
        /// The element kind that the type filter starts with.
        /// </summary>
        string elementSelectionFilter = KIND.variable.ToString();
        string textBeforeEditing = "";
        int editedEpisodePosition = -1;
        /// <summary>
        /// Standalone grid editing control, created once with the form.
        /// </summary>
        DataGridViewTextBoxEditingControl EPBox = new DataGridViewTextBoxEditingControl();
        bool dontHandleTextChange = false;
        auxWindowModes _wmod = auxWindowModes.no;
        #endregion

        #region TIP TEXT
        int pointedTracker = 0;
        #endregion

        #region DEVICES

        #region FLASH SCANNING
        /// <summary>
        /// Maps integer keys to rows of a DataGridView; it starts empty.
        /// </summary>
        Dictionary<int, System.Windows.Forms.DataGridViewRow> PCrow = new Dictionary<int, System.Windows.Forms.DataGridViewRow>();
        #endregion

        #region DEVICES TABLE DRAGGING
        string dragRowSource = "";
        int dragRowDest = -1;
        bool devtableDragging = false;
        #endregion

        #region DEVTABLE
        bool _hideUnusedDevices = false;
        int scanCellPressedIndex = -1;
        #endregion

        string projectBeforeReadingDevice = "";
        #endregion

        #region PORTS

        #region DRAGGING A MOUSE COMBINATIONS
        // SEARCH FOR  MOUSE COMBINATION
        string dragPortsBegin = "";
        string dragPortsOver = "";
        // PORTS MIGHT BE DRAGGED TO THE PORTS ONLY TO BE FREED. Single element
        List<ELEMENT> dragElements_freePorts = new List<ELEMENT>();

        # endregion

        #region DALLAS COMBOBOX
        /// <summary>
        /// Four resolution labels for the DALLAS combobox, from the coarsest step to the finest,
        /// each step half the one before.
        /// </summary>
        List<string> dallasResolutions = new List<string>() { "± 0.5°C", "± 0.25°C", "± 0.125°C", "± 0.0625°C" };
        #endregion
        #region FREQUENCY METER COMBOBOX
        /// <summary>
        /// Two labels for the frequency meter period combobox.
        /// </summary>
        List<string> frqmeterPeriods = new List<string>() { "0.1 sec", "1 sec" };
        #endregion
        #region COUNTER COMBOBOX
        /// <summary>
        /// Edge labels for the counter combobox, rising first.
        /// </summary>
        List<string> counterEdges = new List<string>() { "rising", "falling" };
        #endregion
        #region OPTIC COMBOBOX & BUTTON
        /// <summary>
        /// Two mode labels for the optic combobox.
        /// </summary>
        List<string> opticACmodes = new List<string>() { "DC", "AC/DC" };
        #endregion
        #region PWM COMBOBOX
        /// <summary>
        /// Three PWM frequency labels, from highest to lowest.
        /// </summary>
        List<string> pwmFrequences = new List<string>() { "64 kHz", "16 kHz", "4 kHz" };
        #endregion
        #region RELAY COMBOBOX
        /// <summary>
        /// Active-level labels for the relay combobox.
        /// </summary>
        List<string> relayActiveLevels = new List<string>() { "active 1", "active 0" };
        #endregion
        #region PING COMBOBOX
        /// <summary>
        /// Eight key/value pairs with keys 0 and 4 through 10; keys 1 to 3 are absent, so reading
        /// them with the indexer throws KeyNotFoundException.
        /// </summary>
        Dictionary<int, int> Averages = new Dictionary<int, int>() { { 0, 0 }, { 4, 1 }, { 5, 3 }, { 6, 6 }, { 7, 15 }, { 8, 25 }, { 9, 50 }, { 10, 80 } };
        #endregion

        #endregion

        bool _namePresentationDual = false;
        #region FLASH USAGE
        bool showPercentage_ram = false;
        bool showPercentage_flash = false;
        bool showPercentage_load = false;
        bool scaningIsVisible = false;
        #endregion

        #region SCENARIO PAGER
        int showPassesBegin = -1;
        int showPassesEnd = -1;
        bool _showPortsPanel = false;          // true while the ports map is shown (ShowPortsPanel)
        #endregion

        #region COM SETTINGS

        bool _observation = false;
        /// <summary>
        /// Public connection object, created with the form; it is the only CONNECTION instance
        /// declared here.
        /// </summary>
        public CONNECTION COM = new CONNECTION();
        string projectBeforeObserving = "";

        #endregion

        int deviceMarker = 0;
        List<Button> buttonsPages = new List<Button>();
        List<EditBox> eboxesPassw = new List<EditBox>();
        string _selectedTabletName = "";
        /// <summary>
        /// Display text used for the "no password" case.
        /// </summary>
        string nopassword = "(no)";

        #region BASE FORM CONSTRUCTOR
        /// <summary>
        /// Order matters throughout the constructor. Designer values are captured before anything
        /// changes them. The language is chosen before translated texts are assigned. Splitters are
        /// created before controls are moved into them. The project is loaded before design mode
        /// starts and the chronology filters are restored.
        /// </summary>
        public FormBoard()
        {
            // Must run first: every later step reads or moves designer-created controls.
            InitializeComponent();

            #region FIXED PARAMETERS: size, must-have libC
            // The window title set in the designer becomes the program version string in Common.
            Common.progVersion = Text;
            // The form cannot be shrunk below its designer size; the three panels below keep their
            // designer sizes as minimums in the same way.
            MinimumSize = Size;
            _panel_tablet_minimumSize = panel_tablet.Size;
            _panel_editor_minimumSize = panel_editor.Size;
            _panel_screen_minimumSize = panel_screen.Size;
            // Double buffering is turned on for the scenario, element, device and port grids.
            OP.SetControlDoubleBuffered(dgv_scenario);
            OP.SetControlDoubleBuffered(dgv_scenario2);
            OP.SetControlDoubleBuffered(windowElements);
            OP.SetControlDoubleBuffered(devtable);
            OP.SetControlDoubleBuffered(portsWindow);
            // dgv_scenario is the active scenario table until something else selects
            // dgv_scenario2.
            activeScenarioTable = dgv_scenario;
            CreateDeviceTable();
            // Both fonts are derived from the formula edit box font: italic for comments, regular
            // for formulas.
            fontComments = new Font(editBox_Formula.Font, FontStyle.Italic);
            fontFormulas = new Font(editBox_Formula.Font, FontStyle.Regular);
            cursorsFont = new Font(base.Font, FontStyle.Regular);
            cursor_loading = Cursors.WaitCursor;
            // The move cursor is built from an embedded resource; the using block disposes the
            // stream once the Cursor constructor has read it.
            using (MemoryStream ms = new MemoryStream(Properties.Resources.move_ud))
                cursorMoveUD = new Cursor(ms);
            // The designer color of the project name item is stored as its default, so later color
            // changes can be undone.
            Farbs.colorProjnameDefault = toolStripMenuItem_Pname.ForeColor;

            // ЦВЕТОВЫЕ И ГРАФИЧЕСКИЕ КОНСТАНТЫ
            Farbs.element_typeSelect = button_typeVK.BackColor;
            // A new dictionary is created here, so the three Add calls cannot hit duplicate keys
            // even if the form is built again.
            FilterColors.Items = new Dictionary<FilterState, Color>();
            FilterColors.Items.Add(FilterState.displayAll, Farbs.filter_backDefault);
            FilterColors.Items.Add(FilterState.displaySelect, Farbs.filter_backSelect);
            FilterColors.Items.Add(FilterState.displayExclude, Farbs.filter_backExclude);
            colorFiltersActive = toolStripButton_showFilters.BackColor;

            // The designer fore color of button_stack is kept as its default.
            colorButtonStackForeDefault = button_stack.ForeColor;
            windowElements.RowsDefaultCellStyle.SelectionBackColor = Farbs.elementsWindowSelectionBackDefault;
            // These ten colors must be added in page order to stay aligned with buttonsPages.
            colorsPages.Add(button_page1.BackColor);
            colorsPages.Add(button_page2.BackColor);
            colorsPages.Add(button_page3.BackColor);
            colorsPages.Add(button_page4.BackColor);
            colorsPages.Add(button_page5.BackColor);
            colorsPages.Add(button_page6.BackColor);
            colorsPages.Add(button_page7.BackColor);
            colorsPages.Add(button_page8.BackColor);
            colorsPages.Add(button_page9.BackColor);
            colorsPages.Add(button_page10.BackColor);
            // Only the scenario grid and the elements window are registered as controls enabled in
            // debug mode.
            controlsEnabledInDebug.Add(dgv_scenario);
            controlsEnabledInDebug.Add(windowElements);
            #endregion

            #region CREATE BUTTON LISTS
            // ports adjusting
            buttonsPortAdj.Add(button_sensor);
            // There are seven port adjusting buttons. Later they are hidden and moved onto
            // button_sensor's position, so each one appears in the same spot when shown.
            buttonsPortAdj.Add(button_activeLevel);
            buttonsPortAdj.Add(button_PWMfreq);
            buttonsPortAdj.Add(button_AC);
            buttonsPortAdj.Add(button_counterEdge);
            buttonsPortAdj.Add(button_period);
            buttonsPortAdj.Add(button_DallasResolution);

            // pages
            buttonsPages.Add(button_page1);
            // Page buttons 1 to 10, in the same order as colorsPages.
            buttonsPages.Add(button_page2);
            buttonsPages.Add(button_page3);
            buttonsPages.Add(button_page4);
            buttonsPages.Add(button_page5);
            buttonsPages.Add(button_page6);
            buttonsPages.Add(button_page7);
            buttonsPages.Add(button_page8);
            buttonsPages.Add(button_page9);
            buttonsPages.Add(button_page10);

            // passwords
            eboxesPassw.Add(editBox_password1);
            // The three numeric password boxes, set up together later in the constructor.
            eboxesPassw.Add(editBox_password2);
            eboxesPassw.Add(editBox_password3);
            // Chron.windows is static and replaced here. It lists the two scenario grids first and
            // then the elements window.
            Chron.windows = new List<DataGridView>();
            Chron.windows.Add(dgv_scenario);
            Chron.windows.Add(dgv_scenario2);
            Chron.windows.Add(windowElements);
            Chron.filters = new List<ToolStripButton_Filter>();
            // The order of these seven filters matters: at the end of the constructor, index i is
            // restored from CurrentChrone.filterStates[i].
            Chron.filters.Add(toolStripButton_filterErrors);
            Chron.filters.Add(toolStripButton_filterComments);
            Chron.filters.Add(toolStripButton_filterElements);
            Chron.filters.Add(toolStripButton_filterPorts);
            Chron.filters.Add(toolStripButton_filterUsed);
            Chron.filters.Add(toolStripButton_filterDevices);
            Chron.filters.Add(toolStripButton_FilterChangedElements);
            #endregion

            // ЗАВИСИМЫЕ ОТ ЯЗЫКА ПАРАМЕТРЫ И ПЕРЕКЛЮЧАТЕЛИ
            CreateDigitsAndLampsList();

            // ДЛЯ СОРТИРОВКИ СТРОК ОКОН СЦЕНАРИИ И ЭЛЕМЕНТОВ И ИХ АВТОНМАКРИТИЕ ПОД ЯЗЫК = ПЕРВОНАЧАЛЬНАЯ ПОКРАСКА ЗАГОЛОВКОВ
            PaintDGVheaders(dgv_scenario, Farbs.passivedDGVheader);
            // The headers of the scenario, elements and device grids start in the passive color;
            // DGVx_GotFocus and DGVx_LostFocus are wired to the same three grids below.
            PaintDGVheaders(windowElements, Farbs.passivedDGVheader);
            PaintDGVheaders(devtable, Farbs.passivedDGVheader);

            // КОЛОНКИ И КОЛОНКА ФОРМУЛ, ПОЯСНИТЕЛЬНЫЙ ШРИФТ ДЛЯ СЦЕНАРИЯ, ОБЪЯСНИТЕЛЬНЫЙ ШРИФТ ДЛЯ ПОРТОВ, ВСПЛЫВАЩИЕ ИКОНКИ И КУРСОРЫ
            activeColumns = new Dictionary<DataGridView, List<string>>
           {
               { dgv_scenario, new List<string>() { "formula" } },
               { devtable, new List<string>() { "pdevice", "pflash", "pram", "pload", "scan" } },
               { windowElements, new List<string>() { "comment" } },
               { tablet_Ewindow, new List<string>() { "elmt" } },
           };

            // ОБНОВЛЕНИЕ ВНЕШНЕГО ВИДА ОКНА В ЗАВИСИМОСТИ ОТ ПОЛОЖЕНИЯ КУРСОРА В НЕМ
            devtable.GotFocus += DGVx_GotFocus;
            // The same focus handlers serve devtable, dgv_scenario and windowElements; the sender
            // tells them which grid changed focus.
            dgv_scenario.GotFocus += DGVx_GotFocus;
            windowElements.GotFocus += DGVx_GotFocus;
            devtable.LostFocus += DGVx_LostFocus;
            dgv_scenario.LostFocus += DGVx_LostFocus;
            windowElements.LostFocus += DGVx_LostFocus;
            #endregion

            Cursor.Current = Cursors.Default;
            ShowIcon = true;

            // The form back color is published to Farbs, and splitter_H1 matches it so its gap
            // does not stand out.
            Farbs.mainFormBack = BackColor;
            splitter_H1.BackColor = BackColor;

            // stackWindow lives inside dgv_scenario at its top right corner with a 2 px margin.
            // Its height is 0 and it is hidden. Left is computed from the grid width at this
            // moment only.
            stackWindow.Visible = false;
            stackWindow.Parent = dgv_scenario;
            stackWindow.Columns[0].Width = stackWindow.Width;
            stackWindow.Left = dgv_scenario.Width - stackWindow.Width - 2;
            stackWindow.Top = 2;
            stackWindow.Height = 0;

            // Same placement as stackWindow, with 20 more pixels from the right edge. For example,
            // a grid 800 px wide and a panel 200 px wide give Left = 800 - 200 - 2 - 20 = 578.
            panel_search.Visible = false;
            panel_search.Parent = dgv_scenario;
            panel_search.Left = dgv_scenario.Width - panel_search.Width - 2 - 20;      // !!! scrollbar width is not calculated...
            panel_search.Top = 2;

            // All port adjusting buttons start hidden; per the field comment they are shown only
            // when a port is active.
            foreach (var item in buttonsPortAdj) item.Visible = false;
            // The "device not selected" label is placed over portsWindow, where it can stand in
            // for the ports grid.
            label_devNotSelected.Location = portsWindow.Location;
            // The quest button uses the same Separator.Before value as both its Tag and its Text.
            button_quest.Tag = Separator.Before;
            button_quest.Text = Separator.Before;


            // ширину колонок с мнемоническими текстами в окнах элементов портов и дисплея, по всем ЯЗЫКАМ
            foreach (ASM.Mnemonic m in Enum.GetValues(typeof(ASM.Mnemonic)))            // элемент окна дисплея
                if (m.ToString().Length > mnemoLengthMax)
                    mnemoLengthMax = m.ToString().Length;
            portsWindow.BackgroundColor = panel_ports.BackColor;

            #region CREATE PORT WINDOW BUTTONS
            // panel_ports is lined up horizontally with dgv_scenario, keeping its own vertical
            // position.
            panel_ports.Location = new Point(dgv_scenario.Left, panel_ports.Location.Y);
            Point tileBlock = new Point(button_sensor.Location.X, button_sensor.Location.Y);     // все кнопки расположены в правильном положении
            foreach (Control p in buttonsPortAdj) p.Location = tileBlock;
            #endregion

            #region WATCHES FILTER
            // Both filter sets, scenario and elements, are reset before any project is loaded.
            ResetAllFiltersScenario();

            // ВЗВЕСИ ФИЛЬТРОВ ДЛЯ ОКОН СЦЕНАРИЯ И ЭЛЕМЕНТОВ
            ResetAllFiltersElements();
            #endregion

            // ПАРАМЕТРЫ ПРОГРАММЫ ИЗ КОНФИГУРАЦИОННОГО ФАЙЛА
            string p_list;
            // The startup folder is stored both in Work and in directoryPlace. The work folders
            // are created before Lang.Init reads the language folder inside them.
            Work.directory_place = directoryPlace = System.Windows.Forms.Application.StartupPath;
            Work.createWorkDirectoriesIfNecessary();
            Lang.Init(Work.FolderLanguage);

            // Each file in the projects folder with an old extension is renamed to the current
            // extension, for example "x" + old extension becomes "x" + fileExtention_project. Any
            // failure, such as an existing target file, is ignored, so the file stays as it was.
            for (int i = 0; i < PROJECT.fileExtention_project_old.Length; i++)  // для корректной работы с прежними проектами
            {
                List<string> fileNames = Directory.EnumerateFiles(Work.FolderPROJECTS, "*" + PROJECT.fileExtention_project_old[i]).ToList();
                foreach (string name in fileNames)
                {
                    FileInfo info = new FileInfo(name);
                    try { info.MoveTo(Path.ChangeExtension(name, PROJECT.fileExtention_project)); }
                    catch { }
                }
            }

            // ПЕРЕВОД ИКОНОК ДАТЧИКОВ В БАЗОВЫЕ МАССИВЫ
            SENSOR.Icons = new List<Bitmap>();
            // Each ImageList image is copied into a new Bitmap, so SENSOR.Icons follows the image
            // list index order.
            for (int i = 0; i < imageList_sensIcon.Images.Count; i++)
                SENSOR.Icons.Add(new Bitmap(imageList_sensIcon.Images[i]));             // нельзя напрямую использовать imageList_sensIcon.Images[i], так как это Image

            // The circuit pictures are copied the same way, keeping their image list order.
            SENSOR.Circuits = new List<Bitmap>();
            for (int i = 0; i < imageList_circuit.Images.Count; i++)
                SENSOR.Circuits.Add(new Bitmap(imageList_circuit.Images[i]));

            #region ЯЗЫКИ ПРОГРАММЫ
            // The language named in the config file is applied before AssignConstantText, so the
            // constant texts come out in that language.
            p_list = OP.getParameterFromGeneralConfigFile("language:");
            SelectLanguage(p_list);
            AssignConstantText();
            #endregion


            // A new project can start with an empty elements window, so the first row is selected
            // only when one exists.
            if (windowElements.Rows.Count != 0)            // при первом запуске новогоо проекта нет
                windowElements.Rows[0].Selected = true;

            // соединяем изменение координат mousewheel в окне элементов и на таблице
            windowElements.MouseWheel += windowElements_MouseWheel;

            #region ПАРОЛИ
            // Each password box accepts digits only, returns focus to panel_passwordGroups, and
            // remembers its designer back color as the default.
            foreach (EditBox ebx in eboxesPassw)
            {
                ebx.colorDefaultBack = ebx.BackColor;
                ebx.KeyPress += EditBox_password_KeyPress;
                ebx.FocusingControl = panel_passwordGroups;
                ebx.enabledSymbols = "1234567890";
            }
            // The service password box gets the same digits-only set, focus target and default
            // color as the group boxes.
            editBox_servicePassword.colorDefaultBack = editBox_servicePassword.BackColor;
            editBox_servicePassword.KeyPress += EditBox_servicePassword_KeyPress;
            editBox_servicePassword.FocusingControl = panel_passwordGroups;
            editBox_servicePassword.enabledSymbols = "1234567890";
            // The Tags 0 to 3 give each radio button its group number, so one handler can read the
            // number from the sender.
            radioButton_0.Tag = 0;
            radioButton_password1.Tag = 1;
            radioButton_password2.Tag = 2;
            radioButton_password3.Tag = 3;
            // TEXT returns the translated word, which is valid here because the language was
            // chosen above.
            radioButton_password1.Text = radioButton_password2.Text = radioButton_password3.Text = TEXT("password");
            #endregion

            #region ИМЯ ПРОЕКТА И ФОРМУЛ have to be sure that no characters can be typed except prescribed
            // The tablet name box accepts only Syntax.projectNameEnabledSymbols and returns focus
            // to panel_tablet.
            EditBox_tabletName.colorDefaultBack = EditBox_tabletName.BackColor;
            EditBox_tabletName.FocusingControl = panel_tablet;
            EditBox_tabletName.KeyPress += EditBox_tabletName_KeyPress;
            EditBox_tabletName.enabledSymbols = Syntax.projectNameEnabledSymbols;
            #endregion

            #region ЦВЕТ ИНДИКАТОРОВ Л/П
            // If the stored value is missing or not a number, TryParse leaves colselindx at 0, the
            // first of the four segment colors added below.
            p_list = OP.getParameterFromGeneralConfigFile("segmentsColor:");
            int.TryParse(p_list, out colselindx);
            LEDsegmentColors.Add(Farbs.screen_segmentColor1);
            LEDsegmentColors.Add(Farbs.screen_segmentColor2);
            LEDsegmentColors.Add(Farbs.screen_segmentColor3);
            LEDsegmentColors.Add(Farbs.screen_segmentColor4);
            // The segment OFF color, reference colors and mask label color are taken from designer
            // controls as their defaults.
            segOFFcolor = digit_0.button_a.BackColor;
            colorRefSelection = button_itemElement.BackColor;
            colorRefDefault = lamp_2.button_tracker.BackColor;
            colorLabelMaskDefault = digit_0.label_mask.ForeColor;
            #endregion

            #region ДОПОЛНИТЕЛЬНОЕ УПРАВЛЕНИИЕ С КОЛЕСИКА МЫШКИ В ОКНЕ ДИСПЛЕЕЯ
            // Mouse wheel handlers on the encoder, timeout and brightness controls of the display
            // window.
            button_encoder.MouseWheel += Button_encoder_MouseWheel;
            button_timeout.MouseWheel += Button_timeout_MouseWheel;
            pictureBox_brightness.MouseWheel += PictureBox_brightness_MouseWheel;
            // The screen name box uses the project name character set and returns focus to
            // menuTable.
            EditBox_screenName.FocusingControl = menuTable;
            EditBox_screenName.KeyPress += EditBox_screenName_KeyPress;
            EditBox_screenName.enabledSymbols = Syntax.projectNameEnabledSymbols;
            #endregion

            #region БЛОК ПРЕДЛОЖЕНИЙ
            // The sensor name box follows the same character rule and returns focus to
            // PointsTable.
            editBox_sensorName.FocusingControl = PointsTable;
            editBox_sensorName.enabledSymbols = Syntax.projectNameEnabledSymbols;
            // Constant texts are assigned a second time, after the extra edit boxes have been set
            // up.
            AssignConstantText();

            // формат для строк элементов - сокращенный
            briefView = true;
            // Any exception from the eldest setter is ignored, so construction continues with the
            // brief setting in the backing field.
            try { eldest = ElementBriefDestination.brief; }
            catch { }
            #endregion

            #region PANELS
            // подогнать программные кнопки под новые размеры панели
            panprogMinWidth = panel_progButtons.Width;
            // The program buttons panel moves into panel_devices at the top, full width, and
            // devtable sits right below it. panprogMinWidth keeps the panel's earlier width.
            panel_progButtons.Parent = panel_devices;
            panel_progButtons.Location = new Point(0, 0);
            panel_progButtons.Width = panel_devices.Width;
            devtable.Parent = panel_devices;
            devtable.Location = new Point(0, panel_progButtons.Height);
            devtable.Width = panel_devices.Width;
            // панель отладки относится к панели сценария
            panel_debug.Parent = panel_scenario;
            // The debug panel moves into panel_scenario, anchored visually to its bottom edge and
            // full width.
            panel_debug.Location = new Point(0, panel_scenario.Height - panel_debug.Height);
            panel_debug.Width = panel_scenario.Width;
            #endregion

            #region СПЛИТТЕРЫ И ПЕРЕОРГАНИЗАЦИЯ РАСПОЛОЖЕНИЯ
            // Each new splitter takes its size from the control it will fill, but it gets a parent
            // only later, in PlaceControlToSplitContainer.
            splitter_V1 = CreateNewSplitter(Orientation.Vertical, splitter_H1.Panel1);
            splitter_H2 = CreateNewSplitter(Orientation.Horizontal, splitter_V1.Panel2);
            splitter_H3 = CreateNewSplitter(Orientation.Horizontal, splitter_V1.Panel1);
            splitter_V3 = CreateNewSplitter(Orientation.Vertical, splitter_H1.Panel2);
            // Minimum sizes: H3's top panel fits the column header plus one row of dgv_scenario,
            // and H1's bottom panel fits both chronology buttons plus 10 px.
            splitter_V1.Panel2MinSize = 100;
            splitter_H3.Panel1MinSize = dgv_scenario.ColumnHeadersHeight + dgv_scenario.RowTemplate.Height;
            splitter_H1.Panel1MinSize = toolStrip_filters.Bottom + splitter_H3.Panel1MinSize;
            splitter_H1.Panel2MinSize = button_chronologyUp.Height + button_chronologyDown.Height + 10;
            // Splits splitter_V2 into two equal halves.
            splitter_V2.SplitterDistance = splitter_V2.Width / 2;
            // The order H1, V1, V3 must match the order of the splitter distances stored in the
            // config file.
            splittersList = new List<SplitContainer>();          // first we use element of this list to calculate Hdist of ctrlPanel
            splittersList.Add(splitter_H1);
            splittersList.Add(splitter_V1);
            splittersList.Add(splitter_V3);
            string[] distList;
            distList = OP.getParametersListFromGeneralConfigFile(Common.configHeader_splitSize);
            // Splitter distances from the config file are applied only when their count matches
            // splittersList exactly; otherwise all of them are dropped and the designer values
            // stay.
            if (distList.Length == splittersList.Count)
            {
                for (int i = 0; i < distList.Length; i++)
                {
                    bool isGoodParam;
                    int sizeW;
                    // A bad entry is skipped and keeps the designer value for that splitter only.
                    // For example, "300, abc, 200" sets H1 to 300, leaves V1 as it is and sets V3
                    // to 200.
                    isGoodParam = int.TryParse(distList[i], out sizeW);
                    if (isGoodParam)
                        splittersList[i].SplitterDistance = sizeW;
                }
            }

            // The outer level comes first: V1 and V3 fill the two panels of H1, and the inner
            // splitters then go into V1.
            PlaceControlToSplitContainer(splitter_H1, splitter_V1, splitter_V3);

            // Devices stay in the top of splitter_H2 and elements in its bottom.
            PlaceControlToSplitContainer(splitter_H2, panel_devices, panel_elements);
            PlaceControlToSplitContainer(splitter_V1, splitter_H2, splitter_H3);
            // Each of these calls puts splitter_H2 back into V1.Panel1. The other control fills
            // V1.Panel2, so splitter_H3, panel_tablet, panel_screen and panel_sensorEditor all
            // share that panel at the same size, overlapping.
            PlaceControlToSplitContainer(splitter_V1, splitter_H2, panel_tablet);
            PlaceControlToSplitContainer(splitter_V1, splitter_H2, panel_screen);
            PlaceControlToSplitContainer(splitter_V1, splitter_H2, panel_sensorEditor);
            // panel_editor and panel_ports both fill the lower panel of splitter_H3, below
            // panel_scenario.
            PlaceControlToSplitContainer(splitter_H3, panel_scenario, panel_editor);
            PlaceControlToSplitContainer(splitter_H3, panel_scenario, panel_ports);
            // The two scenario grids sit side by side in splitter_V2, and chronology and tips
            // share splitter_V3.
            PlaceControlToSplitContainer(splitter_V2, dgv_scenario, dgv_scenario2);
            PlaceControlToSplitContainer(splitter_V3, panel_chronology, richTextBox_tips);

            splitter_H1.Panel2Collapsed = true;     // DGV2 is hidden
            // With V2's second panel collapsed, dgv_scenario2 is out of view and dgv_scenario
            // fills splitter_V2.
            splitter_V2.Panel2Collapsed = true;
            // When the window is resized, splitter_H2 keeps the size of its device panel and gives
            // the change to the elements panel.
            splitter_H2.FixedPanel = FixedPanel.Panel1;
            #endregion

            #region CONTROLS AND PARAMETERS COLORS AND SIZES
            // Column visibility is read from file, and LoadONOFFsettings supplies the
            // filterPanelON and chronePanelON flags used next.
            SetColumnsVisibilityInElementsWindow_FromFile();
            Common.LoadONOFFsettings();
            #endregion

            // CALL MAIN PAGE ---------------------------------------------------------
            ShowFiltersPanel = Common.filterPanelON;
            // When the filter toolstrip is shown, splitter_H1 grows by its height so the content
            // below is not squeezed.
            if (ShowFiltersPanel)
                splitter_H1.Height += toolStrip_filters.Height;

            // закрыть панель событий при старте если задано так параметре General
            ShowChronologyPanel = Common.chronePanelON;

            #region ЗАГРУЗИТЬ ПРОЕКТ ИЗ ФАЙЛА ИЛИ СОЗДАТЬ НОВЫЙ
            // проверить директорию 'data' - есть ли там проекты или картинки
            List<string> projectsNamesList = OP.getProjectsNamesList();
            // An empty projects folder gets a new project named with the translated word
            // "project".
            if (projectsNamesList.Count == 0)
            {
                CreateNewProjectSaveFile(TEXT("project"), "");
            }
            else
            {
                string section;
                int devNum;
                // The config file gives the last project name and its device number. The number is
                // used only if that project is still present; otherwise startDevice stays 0.
                section = GetProjectNameDeviceNumberFromConfigFile(out devNum);
                // The project recorded in the config file is reopened, on its saved board, only if it
                // still exists; otherwise the first name in the list is opened.
                if (projectsNamesList.Contains(section))
                {
                    LoadProjectFromDirectory(section);
                    startDevice = devNum;
                }
                else
                {
                    // The fallback is the first entry in the list order returned by
                    // OP.getProjectsNamesList.
                    LoadProjectFromDirectory(projectsNamesList[0]);
                }
            }
            #endregion

            #region START MODE
            // The editor starts in design mode once the project is loaded; the mode change resets
            // the filters, so the loaded project's, kept from the last exit, are put back.
            SelectDmode(toolStripMenuItem_design);
            // The loop runs over Chron.filters.Count, so the loaded filterStates needs at least
            // seven entries, matched by index to the order set at construction.
            for (int i = 0; i < Chron.filters.Count; i++) Chron.filters[i].state = CurrentChrone.filterStates[i];
            #endregion

            // The COM window starts deactivated.
            COMactivation = false;          // * COM window *
        }

        /// <summary>
        /// Set to true by the constructor, so element rows use the brief format from the start.
        /// </summary>
        bool briefView = false;
        /// <summary>
        /// A placeholder of one byte, resized in CreateDigitsAndLampsList once the digit count is
        /// known.
        /// </summary>
        byte[] printBytes = new byte[1];




        /// <summary>
        /// Builds the Digits and Lamps lists from the eight designer controls of each kind. Any
        /// DIGIT or LAMP in the panels that is not listed is hidden. The method then wires mouse
        /// and click handlers and sizes printBytes for the widest printable integer.
        /// </summary>
        private void CreateDigitsAndLampsList()
        {
            #region DIGITS
            Digits = new List<libR5.DIGIT>() { digit_0, digit_1, digit_2, digit_3, digit_4, digit_5, digit_6, digit_7 };
            foreach (Control c in panel_screen8.Controls)
            {
                // The exact type test skips subclasses of DIGIT, so only plain DIGIT controls have
                // their visibility set.
                if (c.GetType() == typeof(DIGIT))
                {
                    c.Visible = Digits.Contains<Control>(c);
                }
            }
            foreach (DIGIT D in Digits)
            {
                D.label_mask.MouseDown += LabelMask_MouseDown;
                D.label_mask.MouseEnter += Label_mask_MouseEnter;
                D.label_mask.MouseLeave += Label_mask_MouseLeave;
                D.panel.MouseDown += panel_MouseDown;
                D.panel.MouseWheel += PanelSegments_MouseWheel;
                // Only direct Button children of a digit's panel get segment_Click; buttons nested
                // deeper are not wired.
                foreach (Control ctrl in D.panel.Controls)
                {
                    if (ctrl.GetType() == typeof(Button))
                    {
                        ctrl.Click += segment_Click;
                    }
                }
            }
            #endregion
            #region COORDINATE LAMPS
            Lamps = new List<libR5.LAMP>() { lamp_0, lamp_1, lamp_2, lamp_3, lamp_4, lamp_5, lamp_6, lamp_7 };
            foreach (Control c in panel_lamps8.Controls)
            {
                if (c.GetType() == typeof(LAMP))
                {
                    c.Visible = Lamps.Contains<Control>(c);
                }
            }
            // ЛАМПОЧКИ
            foreach (LAMP L in Lamps)
            {
                L.button_tracker.MouseDown += Button_tracker_MouseDown;
                L.button_0.MouseDown += Button_0_MouseDown;
                L.button_1.MouseDown += Button_1_MouseDown;
            }
            #endregion
            #region DIGITS PRINTING
            // для печати знаков на дисплее = от Int32.MinValue до Int32.MaxValue + разделители
            int pl = Math.Max(Int32.MinValue.ToString().Length, Int32.MaxValue.ToString().Length);
            // Int32.MinValue prints as 11 characters and Int32.MaxValue as 10, so pl is 11. With
            // eight digits, printBytes holds 19 bytes: room for the number plus one separator per
            // digit.
            printBytes = new byte[pl + Digits.Count];
            #endregion
        }

        /// <summary>
        /// Returns a splitter with no parent, sized to fitsize and anchored on all four sides, so
        /// it follows its future parent when that parent is resized.
        /// </summary>
        private static SplitContainer CreateNewSplitter(Orientation orientat, Control fitsize)
        {
            SplitContainer splitter = new SplitContainer();
            splitter.Size = fitsize.Size;
            splitter.Orientation = orientat;
            splitter.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            return splitter;
        }

        /// <summary>
        /// Fills Panel1 with C1 and Panel2 with C2, moving each control out of its current parent.
        /// </summary>
        private static void PlaceControlToSplitContainer(SplitContainer splitter, Control C1, Control C2)
        {
            PlaceControlToSplitContainer(C1, splitter.Panel1);
            PlaceControlToSplitContainer(C2, splitter.Panel2);
        }

        /// <summary>
        /// The control is sized to the panel at this moment. Dock is not set, so later resizing
        /// depends on the control's own Anchor.
        /// </summary>
        private static void PlaceControlToSplitContainer(Control C, SplitterPanel P)
        {
            C.Parent = P;
            C.Location = new Point(0, 0);
            C.Size = P.Size;
        }

        /// <summary>
        /// Read on every access, so changing SelectedDeviceIndex also switches the profile and
        /// scenario returned below.
        /// </summary>
        public DEVICE CurrentDevice
        {
            get => PROJECT.Devices[SelectedDeviceIndex];
        }

        /// <summary>
        /// Writing the profile replaces it on whichever device SelectedDeviceIndex points to at
        /// that time.
        /// </summary>
        private PROFILE currentProfile
        {
            get { return CurrentDevice.Profile; }
            set { CurrentDevice.Profile = value; }
        }

        public SCENARIO CurrentScenario
        {
            get { return CurrentDevice.Scenario; }
        }
        // ============================================================================
        // ==================== BASE FORM CONSTRUCTOR END =============================
        // ============================================================================

        int blinkCounter = 0;
        int shiftBigNumber = 0;

        // ============================================================================================
        // ==================================== SCREEN DIGIT & LAMPS ==================================
        // ============================================================================================

        List<string> blinkers = new List<string>();

        Dictionary<MenuItemType, string> MenuTypesNames = new Dictionary<MenuItemType, string>();
        Dictionary<BlinkerType, string> blinkText = new Dictionary<BlinkerType, string>
         {
             { BlinkerType.on, "ON" },
             { BlinkerType.onbeep, "0.2 sec" },
             { BlinkerType.onbeepC, "0.5 sec A" },
             { BlinkerType.onbeepCE, "0.5 sec B" },
         };

        // ===========================================================================================
        // ------------------------------- USED ON SEVERAL FORMS -------------------------------------
        // ===========================================================================================
        #region DIVIDING LINEs
        List<RGB> RGBcolors = new List<RGB>
         {
               new RGB(Color.Black, "black"), 
               new RGB(Color.DodgerBlue, "blue"), 
               new RGB(Color.LimeGreen, "green"),
               new RGB(Color.Cyan, "cyan"),
               new RGB(Color.OrangeRed, "red"),
               new RGB(Color.HotPink, "magenta"),
               new RGB(Color.Gold, "yellow"),
               new RGB(Color.White, "white"),
               new RGB(Color.Transparent, "")
         };
        #endregion

        #region COLORS --- ScreenForm
        /// <summary>
        /// Filled in the constructor with the four Farbs segment colors, selected by colselindx.
        /// </summary>
        List<Color> LEDsegmentColors = new List<Color>();
        #endregion
        #region SELECTION --- ScreenForm
        /// <summary>
        /// Twelve timeout values in ascending order, starting at 0.
        /// </summary>
        List<int> timeoutValues = new List<int>() { 0, 5, 6, 7, 8, 9, 10, 15, 20, 30, 60, 120 };
        int colselindx = 0;           // номер цвета 0-3 в режиме макета вывода текста
        #endregion
        #region BUZZER
        List<int> beeps = new List<int>() { 0, 1, 5, 21, 31, 33, 231, 341 };
        /// <summary>
        /// -1 means no sound sample has been chosen yet.
        /// </summary>
        int soundSample = -1;
        #endregion
        #region ALPHANUMERIC SYMBOLS COMPLETING
        /// <summary>
        /// Covers only the ten digits, '-' and ' '; looking up any other character with the indexer
        /// throws KeyNotFoundException.
        /// </summary>
        Dictionary<char, byte> DecodeSegmentsFromChar = new Dictionary<char, byte>
         {
            // РЕЖИМ ОБЫЧНЫЙ
            
            { '0', 0b0111111 },
            { '1', 0b0000110 }, 
            { '2', 0b1011011 },
            { '3', 0b1001111 },
            { '4', 0b1100110 },
            { '5', 0b1101101 },
            { '6', 0b1111101 },
            { '7', 0b0000111 },
            { '8', 0b1111111 },
            { '9', 0b1101111 },
            { '-', 0b1000000 },
            { ' ', 0b0000000 },
         };
        /// <summary>
        /// Maps the eight segment names "a" to "h" to the indices 0 to 7.
        /// </summary>
        Dictionary<string, int> DecodeSegmentWeight = new Dictionary<string, int>
         {
             { "a", 0 },
             { "b", 1 },
             { "c", 2 },
             { "d", 3 },
             { "e", 4 },
             { "f", 5 },
             { "g", 6 },
             { "h", 7 },
         };
        #endregion

        /// <summary>
        /// Context menu for the screens list, created without image or check margins.
        /// </summary>
        ContextMenuStrip screensListMenu = new ContextMenuStrip() { ShowImageMargin = false, ShowCheckMargin = false };
        int adjustedLampPlace = 0;


        // ============================================================================================
        // -------------------------------- FIND & REPLACE ------------------------------------
        // =================================================================================

        // CONSTANTs
        List<string> searchList = new List<string>();
        // EXCEL EXPORT CLIPBOARD
        List<string[]> exell = new List<string[]>();



        string sameBrief4selectedRows = "";


        #region END CONSTRUCTION & DISPOSING
        /// <summary>
        /// The designer container; it stays null until InitializeComponent assigns it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #endregion
    }
}
