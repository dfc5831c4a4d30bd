using System.Drawing;

namespace libR5
{
    /// <summary>
    /// The colour palette of the program. The colours are set statically, so they are valid before
    /// any form exists; the few that the main form takes from its designer controls are settable.
    /// </summary>
    public static class Farbs
    {
        // Column headers of the grids: pointed, focused (header under the mouse while another
        // column is pointed) and passive.
        public static Color activedDGVheader { get; } = Color.Blue;
        public static Color focusedDGVheader { get; } = Color.Navy;
        public static Color passivedDGVheader { get; } = Color.DimGray;

        // Ports table: drag targets for an element and for a port, the selected cell, and the
        // fore colours of free, input and output ports.
        public static Color backPortsDragE { get; } = Color.PaleGreen;
        public static Color backPortsDragP { get; } = Color.LightSkyBlue;
        public static Color backPortsSelected { get; } = Color.Khaki;
        public static Color forePortsFree { get; } = Color.DarkGray;
        public static Color forePortsInput { get; } = Color.DarkGreen;
        public static Color forePortsOutput { get; } = Color.Firebrick;

        // Taken from the designer by the main form at start-up.
        public static Color colorProjnameDefault { get; set; } = Color.SteelBlue;
        public static Color mainFormBack { get; set; } = SystemColors.Control;
        public static Color element_typeSelect { get; set; } = Color.Azure;

        public static Color menuBackcolor { get; } = Color.WhiteSmoke;
        public static Color sensorItemBack { get; } = Color.Honeydew;

        // Debugger: asm rows, breakpoints (also the running state and the watched elements),
        // asm rows already passed, and the program counter mark.
        public static Color debugAsm { get; } = Color.Lavender;
        public static Color debugBreakpoint { get; } = Color.LightCoral;
        public static Color debugPassedBack { get; } = Color.PaleTurquoise;
        public static Color debugPC { get; } = Color.Crimson;

        // Boards table.
        public static Color device_foreDefault { get; } = Color.Gray;
        public static Color device_foreNumHasScenario { get; } = Color.Black;
        public static Color device_foreProgramed { get; } = Color.ForestGreen;
        public static Color device_frozen { get; } = Color.RoyalBlue;
        public static Color deviceItemSelector { get; } = Color.Gold;

        // Editors: the back of an open editor and of an unchanged field, text colours, and the
        // formula editor's back while its text differs from the stored episode.
        public static Color editor_backActive { get; } = Color.LightYellow;
        public static Color editor_backDefault { get; } = Color.Gainsboro;
        public static Color editor_foreDefault { get; } = Color.FromArgb(20, 20, 20);
        public static Color editor_foreError { get; } = Color.Red;
        public static Color editor_foreGood { get; } = Color.Green;
        public static Color editor_textChanged { get; } = Color.PapayaWhip;
        public static Color editor_textNotChanged { get; } = Color.White;

        // Elements table.
        public static Color elementErrorRow { get; } = Color.LightPink;
        public static Color elementsWindowSelectionBackDefault { get; } = Color.LightSteelBlue;

        // Scenario table.
        public static Color episode_backDefault { get; } = Color.FromArgb(252, 252, 252);
        public static Color episode_backSelection { get; } = Color.FromArgb(200, 220, 255);
        public static Color episode_CommentFore { get; } = Color.SeaGreen;
        public static Color episode_errorBack { get; } = Color.MistyRose;
        public static Color episode_foreDefault { get; } = Color.FromArgb(0, 0, 40);
        public static Color episode_portInput { get; } = Color.FromArgb(205, 240, 205);
        public static Color episode_portOutput { get; } = Color.FromArgb(255, 215, 190);

        // Filter buttons: no filter (the button looks as in the designer), select, exclude.
        public static Color filter_backDefault { get; } = Color.Transparent;
        public static Color filter_backExclude { get; } = Color.Salmon;
        public static Color filter_backSelect { get; } = Color.LightGreen;

        // Embedded screen: alarm text and the four colours of the lit LED segments.
        public static Color screen_alarmFore { get; } = Color.OrangeRed;
        public static Color screen_segmentColor1 { get; } = Color.FromArgb(255, 40, 40);
        public static Color screen_segmentColor2 { get; } = Color.FromArgb(0, 220, 70);
        public static Color screen_segmentColor3 { get; } = Color.FromArgb(40, 150, 255);
        public static Color screen_segmentColor4 { get; } = Color.FromArgb(255, 190, 0);
    }
}
