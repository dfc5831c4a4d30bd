/*
 * Drives the board debugger of FormBoard by calling its private handlers by name, then checks the
 * libR5 compiler and step executor directly. Each form test opens the shared Text project in Debug
 * mode through Open. It then acts through keys, cell clicks and timer ticks, reads PC, RAM buffers
 * and status flags from the static PROJECT.Devices, and tears down with Close in a finally block.
 * Values are kept in tenths, so 1.5 is held as 15 and a true result as 10. The rule tests build a
 * new PROJECT through Compiled or the constructor and read the static devices it fills, so every
 * test depends on the state left by the one before it.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using libR5;
using Xunit;
using static base5.Tests.ProjectTestKit;

namespace base5.Tests
{
    // The debugger's jobs through the form's handlers, then the compiler and the execution rules.
    [Collection("FormBoard")]
    public class DebugTests
    {
        // Board 0: arithmetic, a past value, an IF/ELSE block, a clock word, a comment, INIT
        // (steps: 0-3 V1, 4-9 V2, 10-13 IF with JZ 17, 14-16 V3 : 1 with JMP 21, 17-18 ELSE,
        // 19-20 ENDIF, 21-22 V5). Board 1 reads V1 of board 0 and the network sign.
        const string Text =
            "<#device#>\nnumber: 0\nprofile: R5-16\nscenario:\nV1 : V1 + 1.5\nV2 : V1 * 2 - ?V1\n[IF]V1 > K1\nV3 : 1\n[ELSE]V3 : 0\n[ENDIF]V4 : HOUR\n[#]a comment\nV5 : INIT\n#>\n" +
            "<#device#>\nnumber: 1\nprofile: R5-16\nscenario:\nV6 : V1 + 1\nV7 : !\n#>\n" +
            "<#element#>\nbrief: V1\nkind: variable\ndevice: 0\n#>\n" +
            "<#element#>\nbrief: V2\nkind: variable\ndevice: 0\n#>\n" +
            "<#element#>\nbrief: V3\nkind: variable\ndevice: 0\n#>\n" +
            "<#element#>\nbrief: V4\nkind: variable\ndevice: 0\n#>\n" +
            "<#element#>\nbrief: V5\nkind: variable\ndevice: 0\n#>\n" +
            "<#element#>\nbrief: K1\nkind: constant\ndevice: 0\nKvalue: 30\n#>\n" +
            "<#element#>\nbrief: V6\nkind: variable\ndevice: 1\n#>\n" +
            "<#element#>\nbrief: V7\nkind: variable\ndevice: 1\n#>\n";
        /// <summary>
        /// Project name used for the config file entries, the form project and the cleanup in
        /// Close; the rule tests use other names.
        /// </summary>
        const string Name = "i5debug";

        #region form helpers
        // The project in Debug, with the shipped profile in the work folder for the boards table.
        static FormBoard Open(string watches = "", string text = Text)
        {
            // Every dialog the form raises while opening is answered No, so no modal box blocks
            // the test thread.
            ProjectTestKit.AutoAnswer = text => Reply.No;
            // The work folder is placed beside the test binary before its subfolders are made, so
            // Profile below resolves inside it.
            Work.directory_place = Application.StartupPath;
            Work.createWorkDirectoriesIfNecessary();
            // Records whether this run put the profile in place, so Close deletes only a copy it
            // made and leaves an existing file alone.
            copiedProfile = !File.Exists(Profile);
            // The profile is taken from the hardware folder next to the test assembly; CodeBase is
            // a URI, hence the conversion to a local path.
            if (copiedProfile) File.Copy(Path.Combine(Path.GetDirectoryName(new Uri(typeof(DebugTests).Assembly.CodeBase).LocalPath), "hardware", "R5-16.txt"), Profile);
            FormBoard form = StartWith(Name, text);
            // The watch line goes into the general config file before Debug is entered, because
            // entering Debug loads watches from there; "V1 > 50 1" becomes the watch "> 5",
            // enabled.
            OP.writeParameterToGeneralConfigFile_multiProject(Name, watches, "debugWatch:");
            // Clicking the Debug menu item compiles the boards and switches the mode; on a compile
            // error the mode stays Create.
            Get<ToolStripMenuItem>(form, "toolStripMenuItem_debug").PerformClick();
            // One status tick after the switch sets row visibility, so tests start with only the
            // PC row shown.
            Tick(form);
            return form;
        }

        static void Close(FormBoard form)
        {
            // Finish closes the form first; the project files and the copied profile are removed
            // only afterwards.
            Finish(form);
            DeleteProjects(Name);
            if (copiedProfile) Delete(Profile);
        }

        /// <summary>
        /// Path of the profile that board 0's "profile: R5-16" refers to.
        /// </summary>
        static string Profile => Work.FolderHardware + "R5-16" + PROJECT.fileExtention_profile;
        static bool copiedProfile;

        /// <summary>
        /// The scenario table: one formula row per episode plus one operation row per compiled
        /// step.
        /// </summary>
        static DataGridView Grid(FormBoard form) => Get<DataGridView>(form, "dgv_scenario");

        static void Key(FormBoard form, Keys key)
        {
            // Keys reach the form-level KeyDown handler, so F5, F8, F9, F10 and F11 act whatever
            // control has focus.
            Invoke(form, "FormBoard_KeyDown", form, new KeyEventArgs(key));
        }

        // the status tick: row visibility, the status label, the stack window
        static void Tick(FormBoard form)
        {
            // The status label and row visibility refresh only on this tick, so tests call it
            // before reading either.
            Invoke(form, "timer_status_Tick", form, EventArgs.Empty);
        }

        static string Status(FormBoard form)
        {
            // A tick first, so the label shows the state after the last action rather than before
            // it.
            Tick(form);
            // the label ends each text with " ," and trims only the comma
            return Get<Label>(form, "label_asmStatus").Text.Trim();
        }

        static int RowOfStep(FormBoard form, int step)
        {
            // Returns the first row whose tag is an operation row with the given step number, or
            // -1 when the step has no row.
            foreach (DataGridViewRow row in Grid(form).Rows)
            {
                var desc = Get<object>(row.Tag, "rowtype").ToString() == "asm" ? row.Tag : null;
                if (desc != null && Get<int>(row.Tag, "asmnum") == step) return row.Index;
            }
            return -1;
        }

        static int RowOfLine(FormBoard form, int line)
        {
            EPISODE ep = PROJECT.Devices[0].Scenario.Episodes[line];
            // Each episode also owns operation rows, so the match is narrowed to its formula row;
            // First throws if there is none.
            return Grid(form).Rows.Cast<DataGridViewRow>().First(r => Get<EPISODE>(r.Tag, "episode") == ep
                && Get<object>(r.Tag, "rowtype").ToString() == "formula").Index;
        }

        static void Select(FormBoard form, int row)
        {
            // Clears any selection first, so the F8 and F9 handlers see exactly one selected row.
            Grid(form).ClearSelection();
            Grid(form).Rows[row].Selected = true;
        }

        static void MouseOn(FormBoard form, string handler, DataGridView grid, string column, int row, MouseButtons button)
        {
            // A row of -1 aims at the column header; the cell offset is 0, 0 and the button comes
            // from Click.
            Invoke(form, handler, grid, new DataGridViewCellMouseEventArgs(grid.Columns[column].Index, row, 0, 0, Click(button)));
        }

        static void EditCell(FormBoard form, string brief, string column, string text)
        {
            // Element rows are tagged with their brief, so the row is found by name whatever board
            // owns it.
            var grid = Get<DataGridView>(form, "windowElements");
            DataGridViewRow row = grid.Rows.Cast<DataGridViewRow>().First(r => (string)r.Tag == brief);
            // Open menus are closed first so typing reaches the cell editor.
            CloseMenus();
            // The double-click handler starts the edit on the current cell, so that cell is set
            // before it is raised.
            grid.CurrentCell = row.Cells[column];
            Invoke(form, "windowElements_CellDoubleClick", grid, new DataGridViewCellEventArgs(grid.Columns[column].Index, row.Index));
            // The new text is put straight into the editing control and committed by typing Enter.
            grid.EditingControl.Text = text;
            Type(form, "\r");
        }

        /// <summary>
        /// A is the current value and B the past value of the cycle before, both in tenths.
        /// </summary>
        static BufferPair RAM(string brief, int board = 0) => PROJECT.Devices[board].RAM[brief];
        static DEVICE Board0 => PROJECT.Devices[0];
        #endregion

        [Fact]
        public void EnterDebugCompilesLoadsWatchesAndRefusesAnError()
        {
            // This first part uses StartWith rather than Open, to enter Debug by hand after
            // breaking the scenario.
            ProjectTestKit.AutoAnswer = text => Reply.No;
            FormBoard form = StartWith(Name, Text);
            string refusal = null;
            try
            {
                // An incomplete formula makes compiling fail when Debug is requested.
                Board0.Scenario.Episodes[0].Text = "V1 : +";
                Tick(form);
                // The refusal dialog's text is captured so its wording can be checked.
                ProjectTestKit.AutoAnswer = text => { refusal = text; return Reply.No; };
                Invoke(form, "SelectDmode", Get<ToolStripMenuItem>(form, "toolStripMenuItem_debug"));
                Assert.Equal("scenario syntax error", refusal);
                // A refused switch leaves the form in Create mode.
                Assert.Equal("Create", Get<object>(form, "Dmode").ToString());
                // The valid formula is put back before the form is finished.
                Board0.Scenario.Episodes[0].Text = "V1 : V1 + 1.5";
                Tick(form);
            }
            finally
            {
                Finish(form);
            }
            form = Open("V1 > 50 1");
            try
            {
                Assert.Equal("Debug", Get<object>(form, "Dmode").ToString());
                // The 23 steps match the step map of board 0 in the comment above Text; board 1
                // has 6 steps.
                Assert.Equal(23, Board0.Scenario.Steps.Count);
                Assert.Equal(6, PROJECT.Devices[1].Scenario.Steps.Count);
                // Eight episodes give eight formula rows; the 23 operation rows are present,
                // though hidden.
                Assert.Equal(8 + 23, Grid(form).Rows.Count);
                // Constants are loaded into RAM on entering Debug: Kvalue 30 means 3.0.
                Assert.Equal(30, RAM("K1").A);
                // 50 tenths read back as 5 in the watch text, and the trailing 1 of the config
                // line made the watch enabled.
                Assert.Equal("> 5", PROJECT.Elements["V1"].W.Text);
                Assert.True(PROJECT.Elements["V1"].W.enabled);
            }
            finally
            {
                Close(form);
            }
        }

        [Fact]
        public void OperationRowsShowAndHideWithThePCRowMarked()
        {
            FormBoard form = Open();
            try
            {
                var grid = Grid(form);
                // Counts operation rows that are visible now; formula rows are left out.
                Func<int> visibleSteps = () => grid.Rows.Cast<DataGridViewRow>().Count(r => r.Visible && Get<object>(r.Tag, "rowtype").ToString() == "asm");
                // Only the operation row at the PC (step 0 on entry) is shown at first.
                Assert.Equal(1, visibleSteps());
                Assert.True(grid.Rows[RowOfStep(form, 0)].Visible);
                // A left click on the step-number header shows every operation row; the following
                // tick applies it.
                MouseOn(form, "dgv_scenario_CellMouseDown", grid, "asmnum", -1, MouseButtons.Left);
                Tick(form);
                Assert.Equal(23, visibleSteps());
                // F11 executes one step: PC goes from 0 to 1 and step 0 stays lit as executed.
                Key(form, Keys.F11);
                Assert.Equal(1, Board0.PC);
                Assert.True(Board0.Scenario.Steps[0].lighted);
                Assert.False(Board0.Scenario.Steps[1].lighted);
                // Step 13 closes the IF condition: a JZ that jumps to the ELSE at step 17 when the
                // condition is false.
                Assert.True(Board0.Scenario.Steps[13].IsJump);
                Assert.Equal(ASM.Mnemonic.JZ, Board0.Scenario.Steps[13].mnemo);
                bool error;
                // The second operand text of step 1 is the constant 1.5, shown in units.
                Assert.Equal("1.5", Board0.Scenario.Steps[1].TextSecondOperator(true, Board0.wStack, out error));
                // Step 2 shows stack slot [0], and the error flag comes back set for it.
                Assert.Equal("[0]", Board0.Scenario.Steps[2].TextSecondOperator(true, Board0.wStack, out error));
                Assert.True(error);
                // A second header click hides the rows again, leaving only the row at the new PC,
                // step 1.
                MouseOn(form, "dgv_scenario_CellMouseDown", grid, "asmnum", -1, MouseButtons.Left);
                Tick(form);
                Assert.Equal(1, visibleSteps());
                Assert.True(grid.Rows[RowOfStep(form, 1)].Visible);
            }
            finally
            {
                Close(form);
            }
        }

        [Fact]
        public void AClickOnTheAsmHeaderKeepsTheRowOrder()
        {
            FormBoard form = Open();
            try
            {
                var grid = Grid(form);
                // The row order is taken as the sequence of row tags, so any reordering shows up
                // as a changed array.
                Func<object[]> order = () => grid.Rows.Cast<DataGridViewRow>().Select(r => r.Tag).ToArray();
                object[] before = order();
                // a click's down, up and click on the header; Mono sorts on the click
                foreach (string input in new[] { "OnMouseDown", "OnMouseUp", "OnMouseClick" })
                    FormRunner.MouseAt(grid, grid.Columns["asmnum"].Index, -1, MouseButtons.Left, input);
                Assert.Equal(before, order());
            }
            finally
            {
                Close(form);
            }
        }

        [Fact]
        public void StepOneOperation()
        {
            FormBoard form = Open();
            try
            {
                // Steps 0-3 are V1 : V1 + 1.5; four F11 presses finish it, 0 + 15 = 15, and PC
                // stops at 4, the start of V2.
                for (int i = 0; i < 4; i++) Key(form, Keys.F11);
                Assert.Equal(15, RAM("V1").A);
                Assert.Equal(4, Board0.PC);
                // Step 4 pushes V1 for V2's formula: the stack now holds one value, 15, at
                // position 0.
                Key(form, Keys.F11);
                Assert.Equal(0, Board0.wStack.position);
                Assert.Equal(15, Board0.wStack.P[0]);
                // the button to the end of the cycle: PC=0, the lights go out
                while (Board0.PC != 0) Invoke(form, "button_execAsm_Click", form, EventArgs.Empty);
                // Reaching the end of the cycle sets FINISH and PC returns to 0.
                Assert.True(Board0.ASMstatus.HasFlag(ASMresult.FINISH));
                Assert.Equal("PC=0", Status(form));
                Assert.DoesNotContain(Board0.Scenario.Steps, a => a.lighted);
                // the next cycle starts: the past value is the value of the cycle before
                Key(form, Keys.F11);
                // Starting a new cycle copies the current value into B, so ?V1 now reads 15.
                Assert.Equal(15, RAM("V1").B);
            }
            finally
            {
                Close(form);
            }
        }

        [Fact]
        public void StepOneEpisodeAlsoOnABoardWithoutSteps()
        {
            FormBoard form = Open();
            try
            {
                // F10 runs a whole episode: episode 0 ends at step 4 with V1 = 15.
                Key(form, Keys.F10);
                Assert.Equal(4, Board0.PC);
                Assert.Equal(15, RAM("V1").A);
                // Episode 1 runs to step 10, and episode 2 evaluates the IF with V1 = 15 and K1 =
                // 30.
                Key(form, Keys.F10);
                Key(form, Keys.F10);
                // 1.5 > 3 does not hold: on to ELSE
                Assert.Equal(17, Board0.PC);
                // The episode button acts like F10: the ELSE, steps 17-18, runs and PC stops at 19
                // with V3 = 0.
                Invoke(form, "button_execEpisode_Click", form, EventArgs.Empty);
                Assert.Equal(19, Board0.PC);
                Assert.Equal(0, RAM("V3").A);
                var devtable = Get<DataGridView>(form, "devtable");
                // Selecting the third row of the boards table points the commands at board 2,
                // which has no scenario steps.
                devtable.Rows[2].Selected = true;
                Key(form, Keys.F10);
                // Stepping a board without steps leaves its PC at 0.
                Assert.Equal(0, PROJECT.Devices[2].PC);
            }
            finally
            {
                Close(form);
            }
        }

        [Fact]
        public void PlayAndStopWithTheirStatus()
        {
            FormBoard form = Open();
            try
            {
                Key(form, Keys.F5);
                // F5 toggles play of the selected board; the play timer then runs cycles.
                Assert.True(Board0.PlayScenario);
                Invoke(form, "timer_play_Tick", form, EventArgs.Empty);
                // 10 cycles of 10 ms
                Assert.Equal(150, RAM("V1").A);
                Key(form, Keys.F5);
                Assert.False(Board0.PlayScenario);
                // The play button toggles play like F5; the second click stops it again.
                Invoke(form, "button_play_Click", form, EventArgs.Empty);
                Assert.True(Board0.PlayScenario);
                Invoke(form, "button_play_Click", form, EventArgs.Empty);
                var devtable = Get<DataGridView>(form, "devtable");
                // A right click in the alive column toggles play of that row's board; board 2 ends
                // up not playing.
                MouseOn(form, "devtable_CellMouseDown", devtable, "alive", 2, MouseButtons.Right);
                Assert.False(PROJECT.Devices[2].PlayScenario);
                // a stack error: ADD with an empty stack stops play with its text
                Board0.PC = 2;
                Key(form, Keys.F11);
                Assert.Equal("stack error", Status(form));
                // A failed step does not advance PC, so the same ADD would fail again.
                Assert.Equal(2, Board0.PC);
                MouseOn(form, "devtable_CellMouseDown", devtable, "alive", 0, MouseButtons.Right);
                // The right click on row 0 restarts board 0, which still sits on the failing ADD.
                Assert.True(Board0.PlayScenario);
                Invoke(form, "timer_play_Tick", form, EventArgs.Empty);
                // The first cycle of the timer hits the same stack error, stops play and keeps its
                // status text.
                Assert.False(Board0.PlayScenario);
                Assert.Equal("stack error", Status(form));
            }
            finally
            {
                Close(form);
            }
        }

        [Fact]
        public void BreakpointsStopPlayAndPlayGoesOnFromThem()
        {
            FormBoard form = Open();
            try
            {
                var grid = Grid(form);
                // Operation rows are shown first so the row of step 3 can be selected.
                MouseOn(form, "dgv_scenario_CellMouseDown", grid, "asmnum", -1, MouseButtons.Left);
                Select(form, RowOfStep(form, 3));
                // F9 toggles a breakpoint on the selected operation row.
                Key(form, Keys.F9);
                Assert.True(Board0.Scenario.Steps[3].breakpoint);
                // A right click on the step-number cell of that row toggles the same breakpoint
                // off; F9 then sets it again.
                MouseOn(form, "dgv_scenario_CellMouseDown", grid, "asmnum", RowOfStep(form, 3), MouseButtons.Right);
                Assert.False(Board0.Scenario.Steps[3].breakpoint);
                Key(form, Keys.F9);
                Key(form, Keys.F5);
                Invoke(form, "timer_play_Tick", form, EventArgs.Empty);
                Assert.False(Board0.PlayScenario);
                // Step 3 is the SET of V1, and play stops before running it, so V1 is still 0.
                Assert.Equal(3, Board0.PC);
                Assert.Equal("stop at line 3", Status(form));
                Assert.Equal(0, RAM("V1").A);
                // play again: the step at the breakpoint runs, the next cycle stops there
                Key(form, Keys.F5);
                Invoke(form, "timer_play_Tick", form, EventArgs.Empty);
                // Resuming runs the breakpoint step, so V1 = 15; the next cycle stops at step 3
                // again before the second SET, so V1 is not 30.
                Assert.Equal(15, RAM("V1").A);
                Assert.Equal(3, Board0.PC);
                Assert.False(Board0.PlayScenario);
                // a comment row: the first operation below it
                Select(form, RowOfLine(form, 6));
                // F9 on a comment line sets the breakpoint on the next operation: step 21, the
                // start of V5 : INIT.
                Key(form, Keys.F9);
                Assert.True(Board0.Scenario.Steps[21].breakpoint);
            }
            finally
            {
                Close(form);
            }
        }

        [Fact]
        public void MoveTheExecutionPointRunToARowResetAndScroll()
        {
            FormBoard form = Open();
            try
            {
                // a formula row: its first operation is taken
                Select(form, RowOfLine(form, 2));
                Key(form, Keys.F8);
                Assert.Equal(10, Board0.PC);
                // a comment row: the operation of the line after it
                Select(form, RowOfLine(form, 6));
                Key(form, Keys.F8);
                Assert.Equal(21, Board0.PC);
                // Space brings the PC row into view; it does not execute anything.
                Key(form, Keys.Space);
                // Reset puts PC back to 0 and starts a first cycle afresh.
                Invoke(form, "button_resetDebug_Click", form, EventArgs.Empty);
                Assert.Equal(0, Board0.PC);
                Select(form, RowOfStep(form, 19));
                // A right click on the set-position button runs from PC until the selected step
                // rather than jumping there.
                Invoke(form, "button_setAsmPos_MouseDown", form, Click(MouseButtons.Right));
                Assert.Equal(19, Board0.PC);
                // The run to step 19 executed V1 = 15, took the ELSE since 15 < 30, and set V3 =
                // 0.
                Assert.Equal(15, RAM("V1").A);
                Assert.Equal(0, RAM("V3").A);
                // INIT holds in the first cycle only, and again after a reset
                Board0.ExecuteScenarioUntilPoint(0);
                Assert.Equal(10, RAM("V5").A);
                // In the second cycle INIT is 0.
                Board0.ExecuteScenarioUntilPoint(0);
                Assert.Equal(0, RAM("V5").A);
                Key(form, Keys.F11);
                // After one step, reset clears PC, empties the stack (position -1) and clears the
                // status.
                Invoke(form, "button_resetDebug_Click", form, EventArgs.Empty);
                Assert.Equal(new object[] { 0, -1, ASMresult.no }, new object[] { Board0.PC, Board0.wStack.position, Board0.ASMstatus });
                Board0.ExecuteScenarioUntilPoint(0);
                // After the reset the next cycle counts as first again, so INIT gives 10.
                Assert.Equal(10, RAM("V5").A);
            }
            finally
            {
                Close(form);
            }
        }

        [Fact]
        public void TheValueColumnIsOnScreen()
        {
            // the columns that debugging shows are laid out with the mode switch, not at a resize
            FormBoard form = Open();
            try
            {
                // Events are pumped so layout and painting finish before the column position is
                // read.
                FormRunner.Pump(100);
                var elements = Get<DataGridView>(form, "windowElements");
                // The right edge of the value column must lie inside the visible client area.
                Assert.InRange(elements.GetColumnDisplayRectangle(elements.Columns["value"].Index, false).Right, 1, elements.ClientSize.Width);
            }
            finally
            {
                Close(form);
            }
        }

        [Fact]
        public void TheExecutionPointStaysInView()
        {
            // 40 more formulas: the last ones lie below the view, where F8 puts the execution point
            FormBoard form = Open("", Text.Replace("V5 : INIT\n", string.Concat(Enumerable.Repeat("V5 : V5 + 1\n", 40))));
            try
            {
                var grid = Grid(form);
                Select(form, RowOfLine(form, 40));
                // Focus is in the table, so the key goes through the grid and the form rather than
                // straight to the KeyDown handler.
                grid.Focus();
                Type(form, "\uFFC5");                     // F8, with the focus in the table
                FormRunner.Pump(100);
                // The bottom of the PC row lies within the client height, so the row is visible.
                Assert.InRange(grid.GetRowDisplayRectangle(RowOfStep(form, Board0.PC), false).Bottom, 1, grid.ClientSize.Height);
                // scrolled away, Space brings the execution point back and starts no cell edit
                grid.FirstDisplayedScrollingRowIndex = 0;
                FormRunner.Pump(100);
                Type(form, " ");
                FormRunner.Pump(100);
                // Space must not open the current cell for editing while scrolling back.
                Assert.False(grid.IsCurrentCellInEditMode);
                Assert.InRange(grid.GetRowDisplayRectangle(RowOfStep(form, Board0.PC), false).Bottom, 1, grid.ClientSize.Height);
            }
            finally
            {
                Close(form);
            }
        }

        [Fact]
        public void SeeAndEditValuesOfEveryBoardAndTheStack()
        {
            FormBoard form = Open();
            try
            {
                // Values are typed in units and stored in tenths: 23.5 becomes 235 and a past
                // value of 1 becomes 10.
                EditCell(form, "V1", "value", "23.5");
                EditCell(form, "V1", "past", "1");
                Assert.Equal(235, RAM("V1").A);
                Assert.Equal(10, RAM("V1").B);
                // an element of board 1 while board 0 is selected
                EditCell(form, "V6", "value", "7");
                Assert.Equal(70, RAM("V6", 1).A);
                var grid = Get<DataGridView>(form, "windowElements");
                grid.CurrentCell = grid.Rows.Cast<DataGridViewRow>().First(r => (string)r.Tag == "V6").Cells["value"];
                // The V6 value cell is put in edit mode again before the click below.
                Invoke(form, "windowElements_CellDoubleClick", grid, new DataGridViewCellEventArgs(grid.CurrentCell.ColumnIndex, grid.CurrentCell.RowIndex));
                // A click inside the editing cell raises V6 by one tenth, from 70 to 71.
                Click(grid, 4, grid.GetCellDisplayRectangle(grid.CurrentCell.ColumnIndex, grid.CurrentCell.RowIndex, false));
                Assert.Equal(71, RAM("V6", 1).A);
                // The edit is cancelled and ended so Close does not commit it.
                grid.CancelEdit();
                grid.EndEdit();
                // The stack button opens the stack window that the tick fills.
                Invoke(form, "button_stack_Click", form, EventArgs.Empty);
                // Step 0 pushes V1, now 23.5, so the stack window shows one row, in units.
                Key(form, Keys.F11);
                Tick(form);
                var stack = Get<DataGridView>(form, "stackWindow");
                Assert.Equal(1, stack.Rows.Count);
                Assert.Equal(23.5m, (decimal)stack.Rows[0].Cells[0].Value);
            }
            finally
            {
                Close(form);
            }
        }

        [Fact]
        public void WatchStopsPlayAndDebugValuesAreSavedAndLoaded()
        {
            FormBoard form = Open();
            try
            {
                // A value typed in the watch column sets an enabled watch with "=" on V1 and
                // writes it to the config file as "V1 = 45 1".
                EditCell(form, "V1", "watch", "4.5");
                ELEMENT V1 = PROJECT.Elements["V1"];
                Assert.Equal("= 4.5", V1.W.Text);
                Assert.Equal(new[] { "V1 = 45 1" }, OP.getParametersListFromGeneralConfigFile_multiProject(Name, "debugWatch:"));
                Key(form, Keys.F5);
                // V1 grows by 15 each cycle and reaches 45 on the third, where the watch holds and
                // stops play.
                Invoke(form, "timer_play_Tick", form, EventArgs.Empty);
                Assert.False(Board0.PlayScenario);
                Assert.Equal(45, RAM("V1").A);
                // The stop text is the brief, then the watch text; the doubled space comes from
                // the label format.
                Assert.Equal("V1  = 4.5", Status(form));
                var grid = Get<DataGridView>(form, "windowElements");
                int row = grid.Rows.Cast<DataGridViewRow>().First(r => (string)r.Tag == "V1").Index;
                // A right click on the watch cell disables the watch without removing it.
                MouseOn(form, "windowElements_CellMouseDown", grid, "watch", row, MouseButtons.Right);
                Assert.False(V1.W.enabled);
                // Saving watches stores each element's current value as text, here "45".
                Invoke(form, "saveWatches", true);
                Assert.Equal("45", V1.savedValue);
                RAM("V1").A = 0;
                // Loading puts the saved value into both the current and the past buffer.
                Invoke(form, "item_watchesLoad_Click", form, EventArgs.Empty);
                Assert.Equal(new[] { 45, 45 }, new[] { RAM("V1").A, RAM("V1").B });
            }
            finally
            {
                Close(form);
            }
        }

        [Fact]
        public void BoardsPlayTogetherAndExchangeValuesOnTheNetwork()
        {
            FormBoard form = Open();
            try
            {
                var devtable = Get<DataGridView>(form, "devtable");
                // Board 1 is selected, so the following F5 starts board 1, while the right click
                // on row 0 starts board 0.
                devtable.Rows[1].Selected = true;
                MouseOn(form, "devtable_CellMouseDown", devtable, "alive", 0, MouseButtons.Right);
                Key(form, Keys.F5);
                Invoke(form, "timer_play_Tick", form, EventArgs.Empty);
                // board 1 reads V1 of board 0, which the network does not bring
                Assert.False(PROJECT.Devices[1].PlayScenario);
                Assert.True(PROJECT.Devices[1].ASMstatus.HasFlag(ASMresult.provider));
                Assert.True(Board0.PlayScenario);
                // Right clicks in the connect column link boards 0 and 1, so V1 reaches board 1.
                MouseOn(form, "devtable_CellMouseDown", devtable, "connect", 0, MouseButtons.Right);
                MouseOn(form, "devtable_CellMouseDown", devtable, "connect", 1, MouseButtons.Right);
                // F5 restarts board 1; board 0 was never stopped.
                Key(form, Keys.F5);
                Invoke(form, "timer_play_Tick", form, EventArgs.Empty);
                Assert.True(PROJECT.Devices[1].PlayScenario);
                // Both boards ran after the last cycle of board 0 in this tick, so V6 = V1 + 1.0,
                // that is V1.A + 10.
                Assert.Equal(RAM("V1").A + 10, RAM("V6", 1).A);
                // V7 : ! reads the network sign, which is 1 once the board is connected.
                Assert.Equal(10, RAM("V7", 1).A);
                // Board 0 played through both timer ticks: 20 cycles × 15 = 300.
                Assert.Equal(300, RAM("V1").A);
            }
            finally
            {
                Close(form);
            }
        }

        [Fact]
        public void BoardsTableShowsFlashAndRAMAgainstTheProfile()
        {
            FormBoard form = Open();
            try
            {
                var devtable = Get<DataGridView>(form, "devtable");
                // Left clicks on the flash and RAM headers switch those columns to percentages of
                // the profile.
                MouseOn(form, "devtable_CellMouseDown", devtable, "pflash", -1, MouseButtons.Left);
                MouseOn(form, "devtable_CellMouseDown", devtable, "pram", -1, MouseButtons.Left);
                Assert.True(Get<bool>(form, "showPercentage_flash"));
                Assert.True(Get<bool>(form, "showPercentage_ram"));
                Assert.Equal(32768, Board0.Profile.Flash);
                // The lower bound counts 8 bytes of header, 5 bytes per step (mnemonic plus a
                // 32-bit operand, as in the image test) and the project text.
                Assert.InRange(Board0.flash.Count, 8 + 5 * 23 + Encoding(form.Project.Text), 4096);
                // The RAM of board 0 holds its six elements, V1-V5 and K1.
                Assert.Equal(6, Board0.RAM.Count);
                // Board 2 has no scenario, so it gets no flash image.
                Assert.Empty(PROJECT.Devices[2].flash);
                // A repaint makes the table draw the percentage cells.
                devtable.Refresh();
                FormRunner.Pump(50);
            }
            finally
            {
                Close(form);
            }
        }

        /// <summary>
        /// Counts the bytes of the project text in the default encoding, the one the C pile of the
        /// flash image uses.
        /// </summary>
        static int Encoding(string text) => System.Text.Encoding.Default.GetByteCount(text);

        #region compiler and execution rules
        static string Element(string brief, int board = 0, string kind = "variable", string more = "")
        {
            // The more text is inserted as written, so it must end in a newline.
            return "<#element#>\nbrief: " + brief + "\nkind: " + kind + "\ndevice: " + board + "\n" + more + "#>\n";
        }

        // board 0 with the scenario (one episode a line), compiled
        static PROJECT Compiled(string scenario, string elements)
        {
            // A project without a profile line and with just board 0; the caller's elements are
            // appended after it.
            var p = new PROJECT("<#device#>\nnumber: 0\nscenario:\n" + scenario + "\n#>\n" + elements);
            p.Name = "i5rules";
            // The compile error becomes the failure message when compiling fails.
            Assert.True(p.MakeCode(), p.CompileError);
            return p;
        }

        [Theory]
        [InlineData("1.5 + 2", 35)]
        [InlineData("5 - 7.5", -25)]
        [InlineData("1.5 * 2", 30)]
        [InlineData("7 / 2", 35)]
        [InlineData("1 / 0", int.MaxValue)]
        [InlineData("1 & 0", 0)]
        [InlineData("1 | 0", 10)]
        [InlineData("2 = 2", 10)]
        [InlineData("2 <> 2", 0)]
        [InlineData("1 < 2", 10)]
        [InlineData("1 > 2", 0)]
        [InlineData("2 <= 2", 10)]
        [InlineData("1 >= 2", 0)]
        public void EachOperationOnTenths(string expression, int expected)
        {
            // Each expression is stored in R1 in tenths: 7 / 2 = 3.5 gives 35, and 1 / 0 gives
            // int.MaxValue.
            Compiled("R1 : " + expression, Element("R1"));
            // Runs one whole cycle from PC 0 until PC is back at 0.
            Board0.ExecuteScenarioUntilPoint(0);
            Assert.Equal(expected, PROJECT.Devices[0].RAM["R1"].A);
        }

        [Fact]
        public void ClockWordsAndPastValues()
        {
            Compiled("V1 : V1 + 1\nV2 : ?V1\nV3 : MONTH * 100 + DATE", Element("V1") + Element("V2") + Element("V3"));
            Board0.ExecuteScenarioUntilPoint(0);
            // After the first cycle V1 = 1.0, and ?V1 read the past value 0.
            Assert.Equal(new[] { 10, 0 }, new[] { Board0.RAM["V1"].A, Board0.RAM["V2"].A });
            Board0.ExecuteScenarioUntilPoint(0);
            // In the second cycle B holds the value of the first, so V2 = 10 and V1 = 20.
            Assert.Equal(new[] { 20, 10, 10 }, new[] { Board0.RAM["V1"].A, Board0.RAM["V2"].A, Board0.RAM["V1"].B });
            DateTime now = DateTime.Now;
            // MONTH and DATE read the local clock, and the result is kept in tenths like any other
            // value.
            Assert.Equal((now.Month * 100 + now.Day) * 10, Board0.RAM["V3"].A);
        }

        [Fact]
        public void ConditionsJumpToTheirBranch()
        {
            Compiled("[IF]V1 = 1\nR1 : 1\n[ELSEIF]V1 = 2\nR1 : 2\n[ELSE]R1 : 3\n[ENDIF]R2 : 5\nR3 : R1", Element("V1") + Element("R1") + Element("R2") + Element("R3"));
            // The first two episodes hold one JZ, for the false condition, and one JMP, past the
            // ELSEIF and ELSE branches.
            Assert.Equal(new[] { ASM.Mnemonic.JZ, ASM.Mnemonic.JMP }, Board0.Scenario.Steps.Where(a => a.IsJump && a.episodeNumber < 2).Select(a => a.mnemo).ToArray());
            for (int v = 1; v <= 3; v++)
            {
                // V1 of 1, 2 or 3 takes the IF, ELSEIF or ELSE branch, so R1 and R3 equal v each
                // time.
                Board0.RAM["V1"].A = 10 * v;
                Board0.ExecuteScenarioUntilPoint(0);
                Assert.Equal(10 * v, Board0.RAM["R1"].A);
                Assert.Equal(10 * v, Board0.RAM["R3"].A);
            }
        }

        [Fact]
        public void StackErrorsAndTooDeepFormulas()
        {
            Compiled("V1 : 2 + 3", Element("V1"));
            // Step 2 is the ADD; executing it with nothing pushed fails.
            Board0.PC = 2;
            Board0.ExecuteAsm();
            Assert.Equal(ASMresult.STACK_ERROR | ASMresult.error, Board0.ASMstatus);
            // The failing step leaves PC where it was.
            Assert.Equal(2, Board0.PC);
            Board0.PC = 0;
            // From PC 0 the single episode runs to the end of the scenario: 2 + 3 = 50 tenths.
            Board0.ExecuteScenarioOneEpisode(0);
            Assert.True(Board0.ASMstatus.HasFlag(ASMresult.FINISH | ASMresult.end));
            Assert.Equal(50, Board0.RAM["V1"].A);

            // Sixteen nested brackets: 1 + (1 + (1 ... )), too deep for the compiler.
            string deep = "1" + string.Concat(Enumerable.Repeat(" + (1", 16)) + new string(')', 16);
            var p = new PROJECT("<#device#>\nnumber: 0\nscenario:\nV1 : " + deep + "\n#>\n<#device#>\nnumber: 1\nscenario:\nV2 : 1\n#>\n" + Element("V1") + Element("V2", 1));
            Assert.False(p.MakeCode());
            // The error names the board and a four-digit line number.
            Assert.StartsWith("board 0: line 0000: ", p.CompileError);
            // A failing board gets neither steps nor a flash image, while board 1 still compiles
            // its two steps.
            Assert.Empty(Board0.Scenario.Steps);
            Assert.Empty(Board0.flash);
            Assert.Equal(2, PROJECT.Devices[1].Scenario.Steps.Count);

            new PROJECT("<#device#>\nnumber: 0\nscenario:\nV1 : 1 +\n#>\n" + Element("V1")).MakeCode();
            // Even when the return value is ignored, the failure is left in the scenario's
            // compileError.
            Assert.NotEqual("", Board0.Scenario.compileError);
        }

        [Fact]
        public void BreakpointsAndRunsToAStep()
        {
            Compiled("V1 : V1 + 1\n[IF]V1 > 1000\nV2 : 1\n[ENDIF]V3 : 1", Element("V1") + Element("V2") + Element("V3"));
            // Step 3 is the SET of V1, so the run stops before V1 is written.
            Board0.Scenario.Steps[3].breakpoint = true;
            Board0.ExecuteScenarioUntilPoint(Board0.Scenario.Steps.Count - 1);
            Assert.Equal(3, Board0.PC);
            Assert.Equal(ASMresult.INTERRUPTED | ASMresult.breakpoint, Board0.ASMstatus);
            Board0.Scenario.Steps[3].breakpoint = false;
            // a step the condition never reaches: the run ends after 100 cycles
            int inBranch = Board0.Scenario.Steps.FindIndex(a => a.episodeNumber == 2);
            Board0.ExecuteScenarioUntilPoint(inBranch);
            Assert.Equal(ASMresult.FINISH, Board0.ASMstatus);
            Assert.Equal(0, Board0.PC);
            // The run ends after 100 cycles with V1 = 1000 tenths and FINISH.
            Assert.Equal(1000, Board0.RAM["V1"].A);
            // A target of -1 runs to the end of the cycle.
            Board0.ExecuteScenarioUntilPoint(-1);
            Assert.Equal(0, Board0.PC);
        }

        [Fact]
        public void WatchTextsOperatorsAndTheirConfigLines()
        {
            Compiled("V1 : V1 + 1", Element("V1") + Element("V2"));
            Watch W = PROJECT.Elements["V1"].W;
            // A watch that is not set shows an empty text.
            Assert.Equal("", W.Text);
            W.set = true;
            W.Value = 25;
            Assert.True(W.enabled);
            // Each rotation moves the operator on; six calls return to "=", and the seventh gives
            // ">".
            string[] texts = Enumerable.Range(0, 6).Select(i => { string t = W.Text; W.RotateOperator(); return t; }).ToArray();
            Assert.Equal(new[] { "= 2.5", "> 2.5", ">= 2.5", "< 2.5", "<= 2.5", "<> 2.5" }, texts);
            W.RotateOperator();
            W.enabled = false;
            // The config line is brief, operator, value in tenths, and 1 or 0 for enabled.
            Assert.Equal("V1 > 25 0", DebugWatch.TextForProjectFile());
            // Parsing keeps only the valid line for a known element: V9 is unknown and "V1 bad" is
            // malformed.
            DebugWatch.ParseList(new[] { "V2 <= -15 1", "V9 = 1 1", "V1 bad" });
            // After parsing, V1 no longer has a watch, although the list only named it on its
            // malformed line.
            Assert.False(PROJECT.Elements["V1"].W.set);
            Assert.Equal("<= -1.5", PROJECT.Elements["V2"].W.Text);
            // Holds applies the operator to a value in tenths: -2.0 <= -1.5 holds and 0 does not.
            Assert.True(PROJECT.Elements["V2"].W.Holds(-20));
            Assert.False(PROJECT.Elements["V2"].W.Holds(0));
        }

        [Fact]
        public void FlashImageHoldsProgramProjectNameDateAndProtection()
        {
            // K1 is on device -1, no board, yet board 3 reads it; the config asks for read
            // protection.
            var p = new PROJECT("<#config#>\nreadProtection: 1\n#>\n<#device#>\nnumber: 3\nscenario:\nV1 : K1\n#>\n" + Element("V1", 3) + Element("K1", -1, "constant", "Kvalue: 25\n"));
            p.Name = "i5flash";
            Assert.True(p.MakeCode());
            // Only the fixed bytes 0 and 5-7 are checked, and bytes 1-4 carry the total image
            // length as a 32-bit integer.
            byte[] image = PROJECT.Devices[3].flash.ToArray();
            Assert.Equal(new byte[] { 0, 1, 0, 3 }, new[] { image[0], image[5], image[6], image[7] });
            Assert.Equal(image.Length, BitConverter.ToInt32(image, 1));
            bool found = false;
            // Piles are found by a letter: C is the project text, P the program, M the memory.
            byte[] text = OP.GetBytePileByLetter('C', image, ref found);
            Assert.True(found);
            Assert.Equal(p.Text, System.Text.Encoding.Default.GetString(text));
            byte[] program = OP.GetBytePileByLetter('P', image, ref found);
            // LOAD K1, SET V1: V1 is RAM cell 0 of board 3, K1 (on no board) cell 1
            Assert.Equal(new byte[] { (byte)ASM.Mnemonic.LOAD, 1, 0, 0, 0, (byte)ASM.Mnemonic.SET, 0, 0, 0, 0 }, program);
            byte[] memory = OP.GetBytePileByLetter('M', image, ref found);
            // Two cells of 9 bytes each; K1 is cell 1, so it starts at byte 9, and its value, 25,
            // sits 4 bytes in.
            Assert.Equal(2 * 9, memory.Length);
            Assert.Equal(25, BitConverter.ToInt32(memory, 9 + 4));
            string name = null;
            DateTime date = DateTime.MinValue;
            // The image also carries the project name and the time of the build, read back here.
            Assert.True(OP.ExtractProjectNameAndDate(image, ref name, ref date));
            Assert.Equal("i5flash", name);
            Assert.InRange(date, DateTime.Now.AddMinutes(-1), DateTime.Now);
        }
        #endregion
    }
}
