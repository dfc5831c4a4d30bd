using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO.Ports;
using System.Windows.Forms;
using USBconsole;

namespace libR5
{
    public class PROJECT
    {
        public PROJECT(string text) { throw new NotImplementedException(); }
        public string Name { get; set; }
        public string Text { get; set; }
        public string CompileError { get; set; }
        public ProjectConfig config { get; set; }
        public List<TabletSchema> tablets { get; set; }
        public List<SCREEN> screens { get; set; }
        public DateTime TimeFromFlash;
        public SCREEN GetScreenByName(string name) { throw new NotImplementedException(); }
        public SCREEN GetScreenByName(string name, out bool existed) { throw new NotImplementedException(); }
        public List<string> GetScreensNamesList() { throw new NotImplementedException(); }
        public TabletSchema GetTabletSchemaByName(string name) { throw new NotImplementedException(); }
        public bool MakeCode() { throw new NotImplementedException(); }
        public void MarkEpisodesErrors_createRAMlists() { throw new NotImplementedException(); }
        public void SetElementsReferencesInProfilePortTemplates() { throw new NotImplementedException(); }
        public static DEVICE[] Devices { get; set; }
        public static Dictionary<string, ELEMENT> Elements { get; set; }
        public static string fileExtention_project { get; set; }
        public static string[] fileExtention_project_old { get; set; }
        public static string fileExtention_profile { get; set; }
        public static string autoSaveSign { get; set; }
        public static string textDelimiter_begin { get; set; }
        public static string textDelimiter_end { get; set; }
        public static string textDelimiter_screen { get; set; }
        public static string textDelimiter_tablet { get; set; }
        public static Dictionary<PassType, PassAttribute> PassAttr { get; set; }
        public static void CreatePassAttributesDictionary() { throw new NotImplementedException(); }
        public static PROJECT FromPack(ProjectFull pack) { throw new NotImplementedException(); }
        public static string GetElementNameText_briefORcomment(string brief) { throw new NotImplementedException(); }
        public static string GetElementNameText_briefORcomment(string brief, bool briefView) { throw new NotImplementedException(); }
        public static string SelectNewBriefName(string kind) { throw new NotImplementedException(); }
        public static List<string[]> SplitProjectText(string text) { throw new NotImplementedException(); }
    }
}
