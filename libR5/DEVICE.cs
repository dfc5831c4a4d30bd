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

        // a cycle of the scenario starts every 10 ms of the board's time
        private const int cyclesPerTick = 10;
        // how many cycles a run to a step goes on without reaching it
        private const int cyclesToReachAStep = 100;
        private bool playing;
        // the first cycle after a start or a reset: INIT is 1
        private bool firstCycle = true;
        // the step the board stopped at on its breakpoint: the next run executes it
        private int skipBreakpointAt = -1;
        // the last step executed ended the cycle
        private bool cycleEnded;

        /// <summary>
        /// How the last run ended (ASMresult). A stop that must halt play also has error
        /// (STACK_ERROR), breakpoint (INTERRUPTED at a breakpoint, WATCH_STOP) or provider (a
        /// value of another board that the local network does not bring).
        /// </summary>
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
        /// <summary>
        /// The step the board executes next, an index of Scenario.Steps.
        /// </summary>
        public int PC { get; set; }
        /// <summary>
        /// The board runs under the debugger's play timer (PlayTick100). When play starts on a
        /// step with a breakpoint, that step is executed.
        /// </summary>
        public bool PlayScenario
        {
            get => playing;
            set
            {
                if (value && !playing) skipBreakpointAt = PC;
                playing = value;
            }
        }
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
        private List<ASM> Steps => Scenario.Steps;

        /// <summary>
        /// Executes the step at PC; at the end of the cycle the status is FINISH and OK.
        /// </summary>
        public void ExecuteAsm()
        {
            ASMstatus = ASMresult.no;
            if (emptyScenario) return;
            if (Step() && cycleEnded) ASMstatus |= ASMresult.FINISH | ASMresult.OK;
        }

        /// <summary>
        /// Executes from PC while the steps belong to the episode: stops at the first step of
        /// another episode, at the end of the cycle (FINISH and end), at a breakpoint after the
        /// first step, or on a stop.
        /// </summary>
        public void ExecuteScenarioOneEpisode(int episode)
        {
            ASMstatus = ASMresult.no;
            if (emptyScenario) return;
            skipBreakpointAt = PC;
            while (!AtBreakpoint() && Step())
            {
                if (cycleEnded)
                {
                    ASMstatus |= ASMresult.FINISH | ASMresult.end;
                    return;
                }
                if (Steps[PC].episodeNumber != episode) return;
            }
        }

        /// <summary>
        /// Executes from PC until PC is the step, at a breakpoint after the first step, or on a
        /// stop. A step not reached within 100 cycles (1 s of the board's time) ends the run at
        /// the end of a cycle (FINISH). A step the scenario does not have runs nothing.
        /// </summary>
        public void ExecuteScenarioUntilPoint(int asmIndex)
        {
            ASMstatus = ASMresult.no;
            if (emptyScenario || asmIndex < 0 || asmIndex >= Steps.Count) return;
            skipBreakpointAt = PC;
            int cycles = 0;
            while (!AtBreakpoint() && Step())
            {
                if (cycleEnded && ++cycles == cyclesToReachAStep)
                {
                    ASMstatus |= ASMresult.FINISH;
                    return;
                }
                if (PC == asmIndex) return;
            }
        }

        /// <summary>
        /// 100 ms of the board's time: 10 cycles from PC, or less when the board stops. A stop
        /// leaves its flags in ASMstatus; the next tick goes on from there (a breakpoint stops
        /// the board again until play is started anew).
        /// </summary>
        public void PlayTick100()
        {
            ASMstatus = ASMresult.no;
            if (emptyScenario) return;
            int cycles = 0;
            while (cycles < cyclesPerTick && !AtBreakpoint() && Step())
                if (cycleEnded) cycles++;
        }

        /// <summary>
        /// Back to the start of the scenario with an empty stack and no status; the next cycle
        /// is a first one again (INIT). Values are kept.
        /// </summary>
        public void ResetDebugger()
        {
            PC = 0;
            wStack = new STACK();
            ASMstatus = ASMresult.no;
            watchStop = "";
            firstCycle = true;
            skipBreakpointAt = -1;
        }

        // a breakpoint on the step at PC stops the run (INTERRUPTED, breakpoint)
        private bool AtBreakpoint()
        {
            if (PC < 0 || PC >= Steps.Count || !Steps[PC].breakpoint || PC == skipBreakpointAt) return false;
            ASMstatus |= ASMresult.INTERRUPTED | ASMresult.breakpoint;
            return true;
        }

        /// <summary>
        /// Executes the step at PC (a PC outside the steps is taken for 0) and lights it. A
        /// cycle starts at step 0: every value B takes the value A, so B is the value at the end
        /// of the previous cycle. False when the board stops: a stack that cannot run the step,
        /// or a value of another board not available, leave PC on the step; a watch that holds
        /// after SET stops after it. At the end of the cycle PC is 0.
        /// </summary>
        private bool Step()
        {
            cycleEnded = false;
            if (PC < 0 || PC >= Steps.Count) PC = 0;
            if (PC == 0)
                foreach (BufferPair p in RAM.Values) p.B = p.A;
            ASM a = Steps[PC];
            STACK s = wStack;
            int n = s.position + 1;
            if (n < a.Pops || n - a.Pops + a.Pushes > s.P.Length)
            {
                ASMstatus |= ASMresult.STACK_ERROR | ASMresult.error;
                return false;
            }
            int next = PC + 1;
            bool watchHolds = false;
            switch (a.mnemo)
            {
                case ASM.Mnemonic.LOAD:
                case ASM.Mnemonic.PAST:
                    int value;
                    if (!Read(a.element, a.mnemo == ASM.Mnemonic.PAST, out value))
                    {
                        ASMstatus |= ASMresult.provider;
                        return false;
                    }
                    Push(value);
                    break;
                case ASM.Mnemonic.NUMBER:
                    Push(a.operand);
                    break;
                case ASM.Mnemonic.TIME:
                    Push(10 * Clock((ASM.TimeAsm)a.operand));
                    break;
                case ASM.Mnemonic.INIT:
                    Push(firstCycle ? 10 : 0);
                    break;
                case ASM.Mnemonic.LAN:
                    Push(LANavailable ? 10 : 0);
                    break;
                case ASM.Mnemonic.NEG:
                    Push(Limit(-(long)Pop()));
                    break;
                case ASM.Mnemonic.SET:
                    int v = Pop();
                    RAM[a.element].A = v;
                    ELEMENT E;
                    watchHolds = PROJECT.Elements.TryGetValue(a.element, out E) && E.W.Holds(v);
                    break;
                case ASM.Mnemonic.POP:
                    Pop();
                    break;
                case ASM.Mnemonic.JZ:
                    if (Pop() == 0) next = a.operand;
                    break;
                case ASM.Mnemonic.JMP:
                    next = a.operand;
                    break;
                default:
                    int right = Pop();
                    Push(Operate(a.mnemo, Pop(), right));
                    break;
            }
            a.lighted = true;
            skipBreakpointAt = -1;
            PC = next;
            if (PC >= Steps.Count)
            {
                PC = 0;
                cycleEnded = true;
                firstCycle = false;
            }
            if (watchHolds)
            {
                watchStop = a.element;
                ASMstatus |= ASMresult.WATCH_STOP | ASMresult.breakpoint;
                return false;
            }
            return true;
        }

        private void Push(int value)
        {
            wStack.position++;
            wStack.P[wStack.position] = value;
        }

        private int Pop()
        {
            return wStack.P[wStack.position--];
        }

        /// <summary>
        /// The value of an element for LOAD (A) or PAST (B). An element of another board comes
        /// over the local network into this board's copy when both boards are connected;
        /// false when they are not.
        /// </summary>
        private bool Read(string brief, bool past, out int value)
        {
            value = 0;
            BufferPair own = RAM[brief];
            int owner = Owner(brief);
            if (owner >= 0)
            {
                if (!connectedToLAN || !PROJECT.Devices[owner].connectedToLAN) return false;
                BufferPair there = PROJECT.Devices[owner].RAM[brief];
                own.A = there.A;
                own.B = there.B;
            }
            value = past ? own.B : own.A;
            return true;
        }

        // the other board the element is on, -1 when it is on this board or on none
        private int Owner(string brief)
        {
            ELEMENT E;
            if (!PROJECT.Elements.TryGetValue(brief, out E) || E.Device < 0 || E.Device == mynum
                || E.Device >= PROJECT.Devices.Length) return -1;
            return E.Device;
        }

        /// <summary>
        /// The board is on the local network and so is every board whose values it reads.
        /// </summary>
        private bool LANavailable
        {
            get
            {
                if (!connectedToLAN) return false;
                foreach (string brief in RAM.Keys)
                {
                    int owner = Owner(brief);
                    if (owner >= 0 && !PROJECT.Devices[owner].connectedToLAN) return false;
                }
                return true;
            }
        }

        /// <summary>
        /// The clock word from the computer's clock, as the board's clock holds it (see
        /// RTCC.getCurrentTime_7bytes): week day 0 for Sunday, the year of the century.
        /// </summary>
        private static int Clock(ASM.TimeAsm word)
        {
            DateTime t = DateTime.Now;
            switch (word)
            {
                case ASM.TimeAsm.SEC: return t.Second;
                case ASM.TimeAsm.MIN: return t.Minute;
                case ASM.TimeAsm.HOUR: return t.Hour;
                case ASM.TimeAsm.DAY: return (int)t.DayOfWeek;
                case ASM.TimeAsm.DATE: return t.Day;
                case ASM.TimeAsm.MONTH: return t.Month;
                default: return t.Year % 100;
            }
        }

        /// <summary>
        /// An operation on two values in tenths: a product is divided by 10, a dividend
        /// multiplied by 10; results beyond the int range, and a division by 0, give the nearest
        /// limit (0 / 0 gives 0). Logic and comparisons give 10 (true) or 0.
        /// </summary>
        internal static int Operate(ASM.Mnemonic m, int x, int y)
        {
            switch (m)
            {
                case ASM.Mnemonic.ADD: return Limit((long)x + y);
                case ASM.Mnemonic.SUB: return Limit((long)x - y);
                case ASM.Mnemonic.MUL: return Limit((long)x * y / 10);
                case ASM.Mnemonic.DIV:
                    if (y == 0) return x > 0 ? int.MaxValue : x < 0 ? int.MinValue : 0;
                    return Limit((long)x * 10 / y);
                case ASM.Mnemonic.AND: return x != 0 && y != 0 ? 10 : 0;
                case ASM.Mnemonic.OR: return x != 0 || y != 0 ? 10 : 0;
                case ASM.Mnemonic.EQ: return x == y ? 10 : 0;
                case ASM.Mnemonic.NE: return x != y ? 10 : 0;
                case ASM.Mnemonic.LS: return x < y ? 10 : 0;
                case ASM.Mnemonic.GT: return x > y ? 10 : 0;
                case ASM.Mnemonic.LE: return x <= y ? 10 : 0;
                default: return x >= y ? 10 : 0;
            }
        }

        private static int Limit(long v)
        {
            if (v > int.MaxValue) return int.MaxValue;
            if (v < int.MinValue) return int.MinValue;
            return (int)v;
        }
    }
}
