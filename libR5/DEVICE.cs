using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO.Ports;
using System.Windows.Forms;
using USBconsole;

namespace libR5
{
    public class DEVICE
    {
        public ASMresult ASMstatus { get; set; }
        public List<byte> flash { get; set; }
        public bool IsProgrammed { get; set; }
        public int mynum { get; set; }
        public int PC { get; set; }
        public bool PlayScenario { get; set; }
        public PROFILE Profile { get; set; }
        public string ProfileName { get; set; }
        public Dictionary<string, BufferPair> RAM { get; set; }
        public ScanedData scanedData { get; set; }
        public SCENARIO Scenario { get; set; }
        public string screenName { get; set; }
        public bool ShowASMrowsInScenarioTable { get; set; }
        public string watchStop { get; set; }
        public Chron.DGVstate winstat { get; set; }
        public STACK wStack { get; set; }
        public bool connectedToLAN { get; set; }
        public bool emptyScenario { get; set; }
        public void ExecuteAsm() { throw new NotImplementedException(); }
        public void ExecuteScenarioOneEpisode(int episode) { throw new NotImplementedException(); }
        public void ExecuteScenarioUntilPoint(int asmIndex) { throw new NotImplementedException(); }
        public void PlayTick100() { throw new NotImplementedException(); }
        public void ResetDebuger() { throw new NotImplementedException(); }
    }
}
