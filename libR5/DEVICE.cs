using System;
using System.Collections.Generic;

namespace libR5
{
    /// <summary>
    /// One board of the project (PROJECT.Devices, numbered 0..7): its hardware profile, its
    /// scenario, its RAM as the debugger and the observation see it, and what the scan found.
    /// </summary>
    public class DEVICE
    {
        private PROFILE profile;
        private string profileName = "";

        public ASMresult ASMstatus { get; set; }
        /// <summary>
        /// The compiled program image for the board.
        /// </summary>
        public List<byte> flash { get; set; } = new List<byte>();
        public bool IsProgrammed { get; set; }
        /// <summary>
        /// The board's number, its index in PROJECT.Devices.
        /// </summary>
        public int mynum { get; set; }
        public int PC { get; set; }
        public bool PlayScenario { get; set; }
        /// <summary>
        /// The hardware profile named by ProfileName. It is read from the hardware folder when it
        /// is first needed, so loading a project or a history entry reads no profile files.
        /// </summary>
        public PROFILE Profile
        {
            get
            {
                if (profile == null) profile = new PROFILE(profileName);
                return profile;
            }
            set { profile = value; }
        }
        /// <summary>
        /// "" when the board has no profile. Setting a name drops the profile read for the old
        /// one.
        /// </summary>
        public string ProfileName
        {
            get => profileName;
            set
            {
                profileName = value;
                profile = null;
            }
        }
        /// <summary>
        /// The board's RAM: one value pair per element, keyed by brief name.
        /// </summary>
        public Dictionary<string, BufferPair> RAM { get; set; } = new Dictionary<string, BufferPair>();
        public ScanedData scanedData { get; set; } = new ScanedData();
        public SCENARIO Scenario { get; set; } = new SCENARIO("");
        /// <summary>
        /// The project screen shown on the board's embedded screen, "" for none.
        /// </summary>
        public string screenName { get; set; } = "";
        public bool ShowASMrowsInScenarioTable { get; set; }
        /// <summary>
        /// The brief of the element whose watch stopped the board.
        /// </summary>
        public string watchStop { get; set; } = "";
        public Chron.DGVstate winstat { get; set; }
        public STACK wStack { get; set; } = new STACK();
        /// <summary>
        /// The board takes part in the simulated local network.
        /// </summary>
        public bool connectedToLAN { get; set; }
        /// <summary>
        /// Nothing to run: the scenario has no compiled operations.
        /// </summary>
        public bool emptyScenario => Scenario.Steps.Count == 0;
        public void ExecuteAsm() { throw new NotImplementedException(); }
        public void ExecuteScenarioOneEpisode(int episode) { throw new NotImplementedException(); }
        public void ExecuteScenarioUntilPoint(int asmIndex) { throw new NotImplementedException(); }
        public void PlayTick100() { throw new NotImplementedException(); }
        public void ResetDebuger() { throw new NotImplementedException(); }
    }
}
