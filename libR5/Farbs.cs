using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO.Ports;
using System.Windows.Forms;
using USBconsole;

namespace libR5
{
    public static class Farbs
    {
        public static Color activedDGVheader { get; set; }
        public static Color focusedDGVheader { get; set; }
        public static Color passivedDGVheader { get; set; }
        public static Color backPortsDragE { get; set; }
        public static Color backPortsDragP { get; set; }
        public static Color backPortsSelected { get; set; }
        public static Color forePortsFree { get; set; }
        public static Color forePortsInput { get; set; }
        public static Color forePortsOutput { get; set; }
        public static Color colorProjnameDefault { get; set; }
        public static Color mainFormBack { get; set; }
        public static Color menuBackcolor { get; set; }
        public static Color sensorItemBack { get; set; }
        public static Color debugAsm { get; set; }
        public static Color debugBreakpoint { get; set; }
        public static Color debugPassedBack { get; set; }
        public static Color debugPC { get; set; }
        public static Color device_foreDefault { get; set; }
        public static Color device_foreNumHasScenario { get; set; }
        public static Color device_foreProgramed { get; set; }
        public static Color device_frozen { get; set; }
        public static Color deviceItemSelector { get; set; }
        public static Color editor_backActive { get; set; }
        public static Color editor_backDefault { get; set; }
        public static Color editor_foreDefault { get; set; }
        public static Color editor_foreError { get; set; }
        public static Color editor_foreGood { get; set; }
        public static Color editor_textChanged { get; set; }
        public static Color editor_textNotChanged { get; set; }
        public static Color element_typeSelect { get; set; }
        public static Color elementErrorRow { get; set; }
        public static Color elementsWindowSelectionBackDefault { get; set; }
        public static Color episode_backDefault { get; set; }
        public static Color episode_backSelection { get; set; }
        public static Color episode_CommentFore { get; set; }
        public static Color episode_errorBack { get; set; }
        public static Color episode_foreDefault { get; set; }
        public static Color episode_portInput { get; set; }
        public static Color episode_portOutput { get; set; }
        public static Color filter_backDefault { get; set; }
        public static Color filter_backExclude { get; set; }
        public static Color filter_backSelect { get; set; }
        public static Color screen_alarmFore { get; set; }
        public static Color screen_segmentColor1 { get; set; }
        public static Color screen_segmentColor2 { get; set; }
        public static Color screen_segmentColor3 { get; set; }
        public static Color screen_segmentColor4 { get; set; }
    }
}
