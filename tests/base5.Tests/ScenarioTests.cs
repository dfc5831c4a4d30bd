/*
 * Tests the scenario tables and the formula language. The nested Board fixture starts a FormBoard,
 * loads a generated project through CreateProjectFromText_FillTables, and reaches the grids, the
 * episode list and private handlers by name through FormRunner. Each job test uses a Board in a
 * using block, so Dispose restores the old name and clears RequestSave before closing. The
 * language tests leave the form out: they rebuild PROJECT's static element table through
 * ProjectText, then build an EPISODE or SCENARIO directly and check error texts, postfix order,
 * pass markers and jump targets. The tests share static state in PROJECT, Common and the general
 * config, so the settings they change are put back afterwards.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using libR5;

namespace base5.Tests
{
    // The scenario table and the formula language: one test per job, driven through FormBoard's
    // own handlers, then the parser's rules and error paths.
    public class ScenarioTests
    {
        // A form showing a test project: V1 (comment "Temp"), V2, constant K1 and output R1
        // (comment "Pump") on board 0, V5 on board 1; board 0 holds the scenario.
        class Board : IDisposable
        {
            /// <summary>
            /// The form under test, opened by the constructor and closed by Dispose.
            /// </summary>
            public FormBoard form;
            string oldName;

            /// <summary>
            /// Questions are answered No before the form starts. The loaded project is renamed
            /// scenarioTests, and oldName keeps the start name so that Dispose can restore it. Tick
            /// runs the status handler once after the sizes are set.
            /// </summary>
            public Board(string scenario, string scenario1 = "")
            {
                ProjectTestKit.AutoAnswer = text => Reply.No;
                form = FormRunner.Start();
                oldName = form.Project.Name;
                FormRunner.Call(form, "CreateProjectFromText_FillTables", ProjectText(scenario, scenario1), 0);
                form.Project.Name = "scenarioTests";
                // The start leaves the nested splitters and the grids at size 0 under Mono (the
                // start's matter, not these jobs'); the grids and the editor need a size.
                Grid.Size = Grid2.Size = new Size(600, 300);
                FormRunner.Field<SplitContainer>(form, "splitter_H3").Size = new Size(600, 500);
                Tick();
            }

            /// <summary>
            /// Read from PROJECT on every access, so it always follows board 0's current list, even
            /// after a load or swap replaces it.
            /// </summary>
            public List<EPISODE> Episodes => PROJECT.Devices[0].Scenario.Episodes;
            public DataGridView Grid => FormRunner.Field<DataGridView>(form, "dgv_scenario");
            public DataGridView Grid2 => FormRunner.Field<DataGridView>(form, "dgv_scenario2");

            /// <summary>
            /// Runs the status timer's handler once. Tests call it after a change whose error marks
            /// or pass levels they check next.
            /// </summary>
            public void Tick()
            {
                FormRunner.Call(form, "timer_status_Tick", null, EventArgs.Empty);
            }

            /// <summary>
            /// Clears first, so only the given rows end up selected.
            /// </summary>
            public void Select(DataGridView grid, params int[] rows)
            {
                grid.ClearSelection();
                foreach (int r in rows) grid.Rows[r].Selected = true;
            }

            /// <summary>
            /// Selecting a devtable row makes the grids show that board's scenario, as
            /// BoardsTableSelectHideAndSwap checks with two rows for board 1.
            /// </summary>
            public void SelectBoard(int i)
            {
                var devtable = FormRunner.Field<DataGridView>(form, "devtable");
                devtable.ClearSelection();
                devtable.Rows[i].Selected = true;
            }

            public object Call(string method, params object[] args)
            {
                return FormRunner.Call(form, method, args);
            }

            // the episodes both grids show, in row order
            public void AssertGridsInStep()
            {
                // Assert.Same checks identity: both grids must hold the very EPISODE objects of
                // the list, in the same order, not copies with equal text.
                Assert.Equal(Episodes.Count, Grid.Rows.Count);
                Assert.Equal(Episodes.Count, Grid2.Rows.Count);
                for (int i = 0; i < Episodes.Count; i++)
                {
                    Assert.Same(Episodes[i], Desc(Grid.Rows[i]));
                    Assert.Same(Episodes[i], Desc(Grid2.Rows[i]));
                }
            }

            /// <summary>
            /// RequestSave is cleared before Close so closing asks nothing. AutoAnswer is reset
            /// last so it does not reach later tests.
            /// </summary>
            public void Dispose()
            {
                form.Project.Name = oldName;
                form.RequestSave = false;
                form.Close();
                ProjectTestKit.AutoAnswer = null;
            }
        }

        /// <summary>
        /// Each row's Tag has a public field named episode. It is read by reflection on the Tag's
        /// runtime type.
        /// </summary>
        static EPISODE Desc(DataGridViewRow row)
        {
            return (EPISODE)row.Tag.GetType().GetField("episode").GetValue(row.Tag);
        }

        /// <summary>
        /// Add throws on a key already present, so this relies on the PROJECT constructor leaving
        /// Elements empty. The static tables are filled and then serialised through p.Text. The
        /// call also leaves those tables set, which Parse relies on for resolving names.
        /// </summary>
        static string ProjectText(string scenario, string scenario1 = "")
        {
            var p = new PROJECT("");
            PROJECT.Elements.Add("V1", new ELEMENT { Device = 0, comment = "Temp" });
            PROJECT.Elements.Add("V2", new ELEMENT { Device = 0, comment = "V2" });
            PROJECT.Elements.Add("K1", new ELEMENT { Type = KIND.constant, Device = 0, comment = "K1" });
            PROJECT.Elements.Add("R1", new ELEMENT { Type = KIND.OUT_digit, Device = 0, comment = "Pump" });
            PROJECT.Elements.Add("V5", new ELEMENT { Device = 1, comment = "V5" });
            PROJECT.Devices[0].Scenario = new SCENARIO(scenario);
            PROJECT.Devices[1].Scenario = new SCENARIO(scenario1);
            return p.Text;
        }

        /// <summary>
        /// TextForFile carries the pass marker before the text, for example [IF]V1 &gt; 1, so order
        /// checks also check markers.
        /// </summary>
        static List<string> Texts(IEnumerable<EPISODE> episodes)
        {
            return episodes.Select(e => e.TextForFile).ToList();
        }

        static MouseEventArgs Mouse(MouseButtons b) => new MouseEventArgs(b, 1, 0, 0, 0);

        /// <summary>
        /// Seven episodes. Row 2, Pump : 1, lies inside the IF of row 1, so its level is 1. The
        /// block runs from row 1 to the ENDIF in row 4. Temp and Pump are the comments of V1 and
        /// R1. The unknown V9 in row 6 makes the scenario's syntaxError true.
        /// </summary>
        const string sample = "V1 : V2 + 2.5 * (K1 - 1)\n[IF]Temp > 5\nPump : 1\n[ELSE]R1 : 0\n[ENDIF]V2 : ?V2 + 1\n[#]a comment\nV9 : 5\n";

        #region jobs

        [Fact]
        public void ViewShowsRowsMarksErrorTipsAndIFBlock()
        {
            using (var b = new Board(sample))
            {
                b.AssertGridsInStep();
                Assert.True(PROJECT.Devices[0].Scenario.syntaxError);
                Assert.Equal(new[] { 0, 0, 1, 0, 0, 0, 0 }, b.Episodes.Select(e => e.level));

                // formula tip of the faulty row, the pointer moved straight from the header onto it,
                // then the IF block around a body row
                DataGridView g = b.Grid;
                // The pointer goes over the formula header, row -1, and then to row 6, so the tip
                // comes from a move straight from the header onto the faulty cell.
                FormRunner.MouseAt(g, g.Columns["formula"].Index, -1, MouseButtons.None, "OnMouseMove");
                FormRunner.MouseAt(g, g.Columns["formula"].Index, 6, MouseButtons.None, "OnMouseMove");
                Assert.Equal("unknown name \"V9\"", FormRunner.Field<string>(b.form, "cellTip"));
                // Entering the pass cell of row 2 marks rows 1 to 4 as the IF block around it.
                b.Call("dgv_scenario_CellMouseEnter", g, new DataGridViewCellEventArgs(g.Columns["pass"].Index, 2));
                Assert.Equal(1, FormRunner.Field<int>(b.form, "showPassesBegin"));
                Assert.Equal(4, FormRunner.Field<int>(b.form, "showPassesEnd"));
                Assert.EndsWith(" 6", FormRunner.Field<string>(b.form, "cellTip"));

                // the faulty name is painted red on the error background
                using (var bmp = new Bitmap(300, 20))
                using (Graphics gr = Graphics.FromImage(bmp))
                {
                    var r = new Rectangle(0, 0, 300, 20);
                    // Row 6 is painted into a 300 by 20 bitmap. Pixel 250,10 must show the error
                    // background colour.
                    var args = new DataGridViewCellPaintingEventArgs(g, gr, r, r, 6, g.Columns["formula"].Index,
                        DataGridViewElementStates.None, "", "", "", g.DefaultCellStyle, new DataGridViewAdvancedBorderStyle(), DataGridViewPaintParts.All);
                    b.Call("dgv_scenario_CellPainting", g, args);
                    Assert.Equal(Farbs.episode_errorBack.ToArgb(), bmp.GetPixel(250, 10).ToArgb());
                    bool red = false;
                    for (int x = 0; x < 300; x++)
                        for (int y = 0; y < 20; y++)
                        {
                            Color c = bmp.GetPixel(x, y);
                            // Red is tested by thresholds rather than one exact colour, so any
                            // strongly red pixel of the drawn name counts.
                            if (c.R > 200 && c.G < 80 && c.B < 80) red = true;
                        }
                    Assert.True(red);
                }

                // the pointer on the formula header lights it up
                FormRunner.MouseAt(g, g.Columns["formula"].Index, -1, MouseButtons.None, "OnMouseMove");
                Assert.Equal(Farbs.activedDGVheader, g.Columns["formula"].HeaderCell.Style.ForeColor);

                // a left click on the formula header switches briefs and comments
                bool brief = Common.namePresentationBrief;
                FormRunner.MouseAt(g, g.Columns["formula"].Index, -1, MouseButtons.Left);
                Assert.Equal(!brief, Common.namePresentationBrief);
                Assert.Equal("Temp", PROJECT.GetElementNameText_briefORcomment("V1", false));
                // The static setting is put back, since other tests read
                // Common.namePresentationBrief.
                Common.namePresentationBrief = brief;
            }
        }

        [Fact]
        public void ARowClickWhileEditingOpensThatRow()
        {
            using (var b = new Board("V1 : 1\nV2 : 2\n"))
            {
                int formula = b.Grid.Columns["formula"].Index;
                b.Select(b.Grid, 0);
                // The double click on row 0 opens the editor. The left press on row 1 must then
                // move the editor to row 1's formula.
                b.Call("dgv_scenario_CellDoubleClick", b.Grid, new DataGridViewCellEventArgs(formula, 0));
                // under Mono the press deselects the old row, with none selected, before the new one
                FormRunner.MouseAt(b.Grid, formula, 1, MouseButtons.Left);
                Assert.Equal(b.Episodes[1].Text, FormRunner.Field<RichTextBox>(b.form, "editBox_Formula").Text);
            }
        }

        [Fact]
        public void EditFormulaInEditor()
        {
            using (var b = new Board("0\nV2 : 1\n"))
            {
                // a double click on the current cell: its first press starts no cell edit
                int formula = b.Grid.Columns["formula"].Index;
                b.Grid.CurrentCell = b.Grid[formula, 0];
                FormRunner.MouseAt(b.Grid, formula, 0, MouseButtons.Left);
                b.Call("dgv_scenario_CellDoubleClick", b.Grid, new DataGridViewCellEventArgs(formula, 0));
                Assert.True(FormRunner.Field<bool>(b.form, "editorActive"));
                var box = FormRunner.Field<RichTextBox>(b.form, "editBox_Formula");
                Assert.Equal("0", box.Text);

                // The formula is built from four sources: text typed over the selection, a click
                // on V2 in the element window, the plus button, and the MIN reserved word from the
                // menu. The result is V1 : V2 +MIN, with no error.
                box.SelectAll();
                box.SelectedText = "V1 :";
                var windowElements = FormRunner.Field<DataGridView>(b.form, "windowElements");
                // The element window row is found by its Tag, the element key, not by its
                // position.
                int v2 = windowElements.Rows.Cast<DataGridViewRow>().First(r => (string)r.Tag == "V2").Index;
                b.Call("windowElements_CellMouseDown", windowElements, new DataGridViewCellMouseEventArgs(1, v2, 0, 0, Mouse(MouseButtons.Left)));
                b.Call("buttonMath_Click", FormRunner.Field<Button>(b.form, "button_plus"), EventArgs.Empty);
                b.Call("selectReservedWord", null, new ToolStripItemClickedEventArgs(new ToolStripMenuItem { Tag = ASM.TimeAsm.MIN.ToString() }));
                Assert.Equal("V1 : V2 +MIN", b.Episodes[0].Text);
                Assert.False(b.Episodes[0].Error);

                // only the language's signs are typed
                var bracket = new KeyPressEventArgs('[');
                // Handled set to true means the character is dropped, so '[' is refused and '>'
                // passes.
                b.Call("editBox_formula_KeyPress", box, bracket);
                Assert.True(bracket.Handled);
                var greater = new KeyPressEventArgs('>');
                b.Call("editBox_formula_KeyPress", box, greater);
                Assert.False(greater.Handled);

                // Esc undoes the edit, a second Esc leaves the editor
                b.Call("editBox_formula_KeyPress", box, new KeyPressEventArgs((char)27));
                // The first Esc restores the text 0 and keeps the editor open. The second closes
                // it.
                Assert.Equal("0", b.Episodes[0].Text);
                b.Call("editBox_formula_KeyPress", box, new KeyPressEventArgs((char)27));
                Assert.False(FormRunner.Field<bool>(b.form, "editorActive"));
            }
        }

        [Fact]
        public void AnotherBoardClosesTheEditorAndKeepsItsEpisodes()
        {
            using (var b = new Board("V1 : 1\n", "V5 : 2\n"))
            {
                int formula = b.Grid.Columns["formula"].Index;
                b.Grid.CurrentCell = b.Grid[formula, 0];
                b.Call("dgv_scenario_CellDoubleClick", b.Grid, new DataGridViewCellEventArgs(formula, 0));
                // all boards shown, a click on board 1, one where the editor was, and a key
                var devtable = FormRunner.Field<DataGridView>(b.form, "devtable");
                // The first click on the pdevice header shows all boards. The second selects board
                // 1.
                ProjectTestKit.Click(devtable, 1, devtable.GetCellDisplayRectangle(devtable.Columns["pdevice"].Index, -1, false));
                ProjectTestKit.Click(devtable, 1, devtable.GetCellDisplayRectangle(1, 1, false));
                var box = FormRunner.Field<RichTextBox>(b.form, "editBox_Formula");
                ProjectTestKit.Click(box);
                ProjectTestKit.Type(b.form, "7");
                // The typed 7 reaches neither scenario: board 1 keeps V5 : 2, board 0 keeps V1 :
                // 1, and the editor is closed.
                Assert.Equal("V5 : 2", PROJECT.Devices[1].Scenario.Episodes[0].Text);
                Assert.Equal("V1 : 1", b.Episodes[0].Text);
                Assert.False(FormRunner.Field<bool>(b.form, "editorActive"));
            }
        }

        [Fact]
        public void ATallCommentRowKeepsItsHeight()
        {
            // The comment's text holds escaped line breaks, written as backslash n, so it spans
            // three lines and its row is taller than the row template.
            using (var b = new Board("[#]one\\ntwo\\nthree\nV1 : 1\n"))
            {
                FormRunner.Pump(100);
                Assert.True(b.Grid.Rows[0].Height > b.Grid.RowTemplate.Height);
                // the status timer repaints the table every 20 ms: the row keeps its height
                int changes = 0;
                // Any height change during the 300 ms pump would count, so the test shows that the
                // repeated status repaints leave the row alone.
                b.Grid.RowHeightChanged += (s, e) => changes++;
                FormRunner.Pump(300);
                Assert.Equal(0, changes);
            }
        }

        [Fact]
        public void CtrlReturnLeavesTheFormulaEditorWithTheFormula()
        {
            using (var b = new Board("V2 : 1\n"))
            {
                int formula = b.Grid.Columns["formula"].Index;
                b.Grid.CurrentCell = b.Grid[formula, 0];
                ProjectTestKit.CloseMenus();
                b.Call("dgv_scenario_CellDoubleClick", b.Grid, new DataGridViewCellEventArgs(formula, 0));
                FormRunner.Field<RichTextBox>(b.form, "editBox_Formula").Focus();
                // Return is typed with an extra key argument. The editor closes, and the formula
                // keeps V2 : 1.
                ProjectTestKit.Type(b.form, "\r", 0xFFE3);
                Assert.False(FormRunner.Field<bool>(b.form, "editorActive"));
                Assert.Equal("V2 : 1", b.Episodes[0].Text);
            }
        }

        [Fact]
        public void InsertMoveAndDeleteEpisodes()
        {
            using (var b = new Board("V1 : 1\nV1 : 2\nV1 : 3\n"))
            {
                b.Select(b.Grid, 0);
                // The new episode, with text 0, goes after the selected row 0.
                b.Call("button_insertEpisode_MouseDown", null, Mouse(MouseButtons.Left));
                Assert.Equal(new[] { "V1 : 1", "0", "V1 : 2", "V1 : 3" }, Texts(b.Episodes));
                b.AssertGridsInStep();

                b.Select(b.Grid, 1);
                // The button and Alt+Down each move the selected new episode one row down, from 1
                // to 2 and then to 3, the last row. The selection follows it.
                b.Call("Button_episodeDown_Click", null, EventArgs.Empty);
                b.Call("dgv_scenario_KeyDown", b.Grid, new KeyEventArgs(Keys.Alt | Keys.Down));
                Assert.Equal(new[] { "V1 : 1", "V1 : 2", "V1 : 3", "0" }, Texts(b.Episodes));
                Assert.True(b.Grid.Rows[3].Selected);
                // Up brings it back to index 2. Delete then removes the selected episode, the 0,
                // and the grids stay in step.
                b.Call("Button_episodeUp_Click", null, EventArgs.Empty);
                Assert.Equal("0", b.Episodes[2].Text);

                b.Call("dgv_scenario_KeyDown", b.Grid, new KeyEventArgs(Keys.Delete));
                Assert.Equal(new[] { "V1 : 1", "V1 : 2", "V1 : 3" }, Texts(b.Episodes));
                b.AssertGridsInStep();
            }
        }

        [Fact]
        public void CommentAndUncommentEpisodes()
        {
            using (var b = new Board("V9 : 1\nV1 : 2\n"))
            {
                // A left press comments out row 0: the unknown V9 no longer counts as a syntax
                // error, and the file text gains the [#] marker. A right press restores the row
                // and the error. Tick recomputes the flag after each press.
                b.Select(b.Grid, 0);
                b.Call("toolStripButton_comment_MouseDown", null, Mouse(MouseButtons.Left));
                b.Tick();
                Assert.True(b.Episodes[0].IsComment);
                Assert.False(PROJECT.Devices[0].Scenario.syntaxError);
                Assert.Equal("[#]V9 : 1", b.Episodes[0].TextForFile);

                b.Call("toolStripButton_comment_MouseDown", null, Mouse(MouseButtons.Right));
                b.Tick();
                Assert.False(b.Episodes[0].IsComment);
                Assert.True(PROJECT.Devices[0].Scenario.syntaxError);
            }
        }

        [Fact]
        public void CopyCutAndPasteAlsoToAnotherBoard()
        {
            using (var b = new Board("[IF]V1 > 1\n[ENDIF]V1 : 2\nV2 : 3\n"))
            {
                // Rows 0 and 1 are copied, and then row 2 is cut. The paste on board 1 gives only
                // V2 : 3, so the cut replaced the copy.
                b.Select(b.Grid, 0, 1);
                b.Call("dgv_scenario_KeyDown", b.Grid, new KeyEventArgs(Keys.Control | Keys.C));
                b.Select(b.Grid, 2);
                b.Call("dgv_scenario_KeyDown", b.Grid, new KeyEventArgs(Keys.Control | Keys.X));
                Assert.Equal(2, b.Episodes.Count);

                // paste on board 1, with the markers
                b.SelectBoard(1);
                // The key goes to the same grid object, but after SelectBoard that grid shows
                // board 1, so the paste lands there.
                b.Call("dgv_scenario_KeyDown", b.Grid, new KeyEventArgs(Keys.Control | Keys.V));
                Assert.Equal(new[] { "V2 : 3" }, Texts(PROJECT.Devices[1].Scenario.Episodes));

                b.SelectBoard(0);
                b.Select(b.Grid, 1);
                // With row 1 selected, the two listed episodes are inserted after it, so board 0
                // holds the IF pair twice.
                b.Call("InsertEpisodesToTableFromList", new List<string> { "[IF]V1 > 1", "[ENDIF]V1 : 2" });
                Assert.Equal(new[] { "[IF]V1 > 1", "[ENDIF]V1 : 2", "[IF]V1 > 1", "[ENDIF]V1 : 2" }, Texts(b.Episodes));
                b.AssertGridsInStep();
            }
        }

        [Fact]
        public void SaveTemplateAndInsertItWithNewElements()
        {
            string name = "scenarioTestsTemplate";
            string path = Work.FolderTemplates + name + Template.extention;
            try
            {
                using (var b = new Board("Pump : Temp > 5\nV2 : 1\n"))
                {
                    b.Select(b.Grid, 0);
                    // Opens the scenario context menu that contains the template name box, for the
                    // selected row 0.
                    b.Call("ShowScenarioContextMenu", b.Grid);
                    var box = FormRunner.Field<ToolStripTextBox>(b.form, "templateTextBox");
                    // the name is typed into the box of the opened menu item and ended by Return, then the
                    // keyboard is the window's again: Ctrl+F opens the search panel
                    ToolStripItem item = box.OwnerItem;
                    // The pump gives the menu time to appear before its item is clicked.
                    FormRunner.Pump(300);
                    ProjectTestKit.Click(item.Owner, 1, item.Bounds);
                    ProjectTestKit.Click(box.Control);
                    box.Text = name;
                    ProjectTestKit.Type(b.form, "\r");
                    // Only the selected row is saved, with the comments Pump and Temp written as
                    // their names R1 and V1.
                    Assert.Equal("R1 : V1 > 5\n", File.ReadAllText(path));
                    ProjectTestKit.Type(b.form, "f", 0xFFE3);
                    Assert.True(FormRunner.Field<Panel>(b.form, "panel_search").Visible);

                    b.Select(b.Grid, 1);
                    // The template goes in after row 1, as row 2. Its elements get the new names
                    // R2 and V3, with the kinds of R1 and V1.
                    b.Call("InsertTemplate_DropDownItemClicked", null, new ToolStripItemClickedEventArgs(new ToolStripMenuItem(name)));
                    Assert.Equal("R2 : V3 > 5", b.Episodes[2].Text);
                    Assert.Equal(KIND.OUT_digit, PROJECT.Elements["R2"].Type);
                    Assert.Equal(KIND.variable, PROJECT.Elements["V3"].Type);
                }
            }
            finally
            {
                // The template file is deleted even when an assertion fails.
                File.Delete(path);
            }
        }

        [Fact]
        public void SetAndClearIFMarkers()
        {
            using (var b = new Board("V1 > 1\nV2 : 1\nV2 : 2\nV2 : 3\n"))
            {
                // IF from the pass menu of a right click in the selected block
                b.Select(b.Grid, 0, 1, 2, 3);
                // The right click on the pass column of row 0, inside the four-row selection,
                // prepares the pass menu. Its IF item makes row 0 the IF and row 3 the end, and
                // ELSE is then set on row 2.
                FormRunner.MouseAt(b.Grid, b.Grid.Columns["pass"].Index, 0, MouseButtons.Right);
                b.Call("pass_if_MouseClick", null, EventArgs.Empty);
                b.Select(b.Grid, 2);
                b.Call("pass_else_MouseClick", null, EventArgs.Empty);
                b.Tick();
                // Only row 1 lies in a branch. When false, row 0 jumps to 2. Row 1, the last row
                // of the true branch, jumps to 4, past the block.
                Assert.Equal(new[] { PassType.IF_binded, PassType.NOT_SET, PassType.ELSE, PassType.IF_end }, b.Episodes.Select(e => e.Pass).ToArray());
                Assert.Equal(new[] { 0, 1, 0, 0 }, b.Episodes.Select(e => e.level));
                Assert.Equal(2, b.Episodes[0].episode_skipIfzero);
                Assert.Equal(4, b.Episodes[1].episode_skipFinaly);
                Assert.False(PROJECT.Devices[0].Scenario.syntaxError);

                b.Select(b.Grid, 0);
                // Clearing the IF on row 0 leaves row 2's ELSE with no IF before it, which gives a
                // pass error and sets the scenario's syntaxError.
                b.Call("pass_clear_MouseClick", null, EventArgs.Empty);
                b.Tick();
                Assert.Equal("ELSE without IF", b.Episodes[2].passError);
                Assert.True(PROJECT.Devices[0].Scenario.syntaxError);
            }
        }

        [Fact]
        public void FindAndReplaceAReference()
        {
            using (var b = new Board("V1 : Temp + V2\n[IF]V2 > 0\n[ENDIF]V1 : 0\n"))
            {
                var panel = FormRunner.Field<Panel>(b.form, "panel_search");
                panel.Visible = true;
                var find = FormRunner.Field<ComboBox>(b.form, "comboBox_find");
                // The DropDown handler lists the element names the scenario uses, V1 and V2. Temp
                // is V1's comment and gets no entry of its own.
                b.Call("comboBox_find_DropDown", find, EventArgs.Empty);
                Assert.Equal(new[] { "V1", "V2" }, find.Items.Cast<string>());

                find.Text = "V1";
                FormRunner.Field<TextBox>(b.form, "textBox_replace").Text = "V2";
                // Replace all changes every reference, including the one written as the comment
                // Temp and those in the IF and ENDIF rows.
                b.Call("button_replaceAll_Click", null, EventArgs.Empty);
                Assert.Equal(new[] { "V2 : V2 + V2", "[IF]V2 > 0", "[ENDIF]V2 : 0" }, Texts(b.Episodes));
            }
        }

        [Fact]
        public void SplitAndRotateKeepBothGridsInStep()
        {
            using (var b = new Board("V1 : 1\nV1 : 2\n"))
            {
                var split = FormRunner.Field<SplitContainer>(b.form, "splitter_V2");
                // A left press shows the second grid. A right press flips the splitter's
                // orientation.
                b.Call("toolStripButton_splitScenario_MouseDown", null, Mouse(MouseButtons.Left));
                Assert.False(split.Panel2Collapsed);
                Orientation o = split.Orientation;
                b.Call("toolStripButton_splitScenario_MouseDown", null, Mouse(MouseButtons.Right));
                Assert.NotEqual(o, split.Orientation);

                // edits made in the second grid show in both
                b.Select(b.Grid2, 1);
                // The handler is called by hand so the form works on Grid2's selection. The insert
                // after row 1 and the move up give V1 : 1, 0, V1 : 2, and Grid2 keeps row 1
                // selected.
                b.Call("dgv_scenario2_SelectionChanged", b.Grid2, EventArgs.Empty);
                b.Call("button_insertEpisode_MouseDown", null, Mouse(MouseButtons.Left));
                b.Call("Button_episodeUp_Click", null, EventArgs.Empty);
                Assert.Equal(new[] { "V1 : 1", "0", "V1 : 2" }, Texts(b.Episodes));
                Assert.True(b.Grid2.Rows[1].Selected);
                b.AssertGridsInStep();
            }
        }

        [Fact]
        public void ChooseHighlightedKinds()
        {
            // The stored setting is read first and written back in finally, because the general
            // config outlives the test.
            string saved = OP.getParameterFromGeneralConfigFile("formulaHighlight:");
            try
            {
                using (var b = new Board("R1 : V1\n"))
                {
                    // With an empty stored setting, clicking OUT_digit leaves exactly that kind in
                    // the config.
                    OP.writeParameterToGeneralConfigFile("", "formulaHighlight:");
                    b.Call("ReadHighlightsFlagsFromFile");
                    b.Call("SelectFormulaHighlights_ItemClicked", null, new ToolStripItemClickedEventArgs(new ToolStripMenuItem { Tag = "OUT_digit" }));
                    Assert.Equal("OUT_digit", OP.getParameterFromGeneralConfigFile("formulaHighlight:"));
                    // Refills both tables, then checks that the form's flag table has OUT_digit
                    // on.
                    b.Call("FillEpisodesTwoTables");
                    Assert.True(FormRunner.Field<Dictionary<KIND, bool>>(b.form, "formulaHighlights")[KIND.OUT_digit]);
                }
            }
            finally
            {
                OP.writeParameterToGeneralConfigFile(saved, "formulaHighlight:");
            }
        }

        [Fact]
        public void BoardsTableSelectHideAndSwap()
        {
            using (var b = new Board("V1 : 1\n", "V5 : 2\nV5 : 3\n"))
            {
                var devtable = FormRunner.Field<DataGridView>(b.form, "devtable");
                // With board 1 selected, the grid shows its two episodes.
                devtable.Rows[1].Selected = true;
                Assert.Equal(2, b.Grid.Rows.Count);

                bool hide = FormRunner.Field<bool>(b.form, "HideUnusedDevices");
                // A left click on the pdevice header toggles HideUnusedDevices.
                FormRunner.MouseAt(devtable, devtable.Columns["pdevice"].Index, -1, MouseButtons.Left);
                Assert.Equal(!hide, FormRunner.Field<bool>(b.form, "HideUnusedDevices"));

                // swap into the board that is selected: the grid follows, the swap is in the history
                int history = FormRunner.Field<System.Collections.IList>(b.form, "chronology").Count;
                FormRunner.Field<DataGridView>(b.form, "devtable").Rows[1].Selected = true;
                // devNumber_fromMenu is set to 0 and the clicked item's Tag to 1, and the
                // scenarios of boards 0 and 1 are swapped.
                typeof(FormBoard).GetField("devNumber_fromMenu", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(b.form, 0);
                b.Call("SwapScenarios_DropDownItemClicked", null, new ToolStripItemClickedEventArgs(new ToolStripMenuItem { Tag = 1 }));
                Assert.Equal(new[] { "V5 : 2", "V5 : 3" }, Texts(PROJECT.Devices[0].Scenario.Episodes));
                Assert.Equal(new[] { "V1 : 1" }, Texts(PROJECT.Devices[1].Scenario.Episodes));
                // Board 1 is still selected, so the grid must hold the very episode now in board
                // 1. The swap adds exactly one chronology entry.
                Assert.Same(PROJECT.Devices[1].Scenario.Episodes[0], Desc(b.Grid.Rows[0]));
                Assert.Equal(history + 1, FormRunner.Field<System.Collections.IList>(b.form, "chronology").Count);
            }
        }
        #endregion

        #region language rules

        /// <summary>
        /// ProjectText is called only to set PROJECT's static elements, so names such as V1, Temp
        /// and Pump resolve. Its returned text is dropped.
        /// </summary>
        static EPISODE Parse(string text)
        {
            ProjectText("");
            return new EPISODE(text);
        }

        /// <summary>
        /// Each row pairs a faulty formula with its exact error text. Whenever primitives exist, at
        /// least one of them must carry an error.
        /// </summary>
        [Theory]
        [InlineData("V9 : 1", "unknown name \"V9\"")]
        [InlineData("V1 : (V2 + 1", "the bracket is not closed")]
        [InlineData("V1 : V2 + 1)", "this bracket has no '('")]
        [InlineData("V1 : V2 +", "an operand is missing after \"+\"")]
        [InlineData("V1 : V2 V2", "an operation sign is missing before \"V2\"")]
        [InlineData("V1 : 2.55", "one decimal at most: 2.55")]
        [InlineData("V1 : 1 < V2 < 3", "comparisons are joined with & or |")]
        [InlineData("V1 : 2 : 3", "':' stands only after the element to set")]
        [InlineData("5 : V1", "only an element can be set")]
        [InlineData("V1 : ?5", "'?' stands before an element name")]
        [InlineData("K1 : 1", "a constant is not set by formulas: K1")]
        [InlineData("V1 : 1 # 2", "sign not in the language: '#'")]
        [InlineData("", "the formula is empty")]
        public void ParserErrors(string formula, string error)
        {
            EPISODE ep = Parse(formula);
            Assert.True(ep.Error);
            Assert.Equal(error, ep.ErrorText);
            Assert.True(ep.primitives.Count == 0 || ep.primitives.Any(p => !p.error.Absent));
        }

        [Fact]
        public void ParserGivesPostfixTenthsAndNames()
        {
            // Pump and Temp resolve to R1 and V1, and ?Temp reads V1's previous value. Numbers are
            // held in tenths: 2.5 becomes 25 and 1 becomes 10. The unary minus follows its
            // operand, and & comes before | in the postfix. The line break splits the text into
            // two statements.
            EPISODE ep = Parse("Pump : -?Temp + 2.5 * (K1 - 1) >= SEC | INIT & !\nV2 : 0.5");
            Assert.False(ep.Error, ep.ErrorText);
            Assert.Equal(2, ep.statements.Count);
            Statement s = ep.statements[0];
            Assert.Equal("R1", s.target.nominal);
            Assert.Equal("V1 - 25 K1 10 - * + SEC >= INIT ! & |",
                string.Join(" ", s.postfix.Select(p => p.kind == PrimKind.number ? p.value.ToString() : p.unary ? "-" : p.nominal)));
            Assert.True(s.postfix[0].previous);
            // The second statement's 0.5 is stored as 5, again in tenths.
            Assert.Equal(5, ep.statements[1].postfix[0].value);
            Prim pump = ep.primitives[0];
            Assert.True(pump.HasRealElement && pump.isTarget && pump.mnemo == ASM.Mnemonic.Formula);
            Assert.True(ep.primitives.Single(p => p.nominal == "\n").IsSeparator);
        }

        [Fact]
        public void TextForFileKeepsCommentMarkerAndLines()
        {
            Parse("");
            var ep = new EPISODE("V1 : 1\nV2 : 2");
            ep.Pass = PassType.ELSE;
            // The file form puts the pass marker first and escapes the inner line break as
            // backslash n. A comment keeps its pass inside the [#ENDIF] marker, and its backslash
            // and brackets stay as text.
            Assert.Equal("[ELSE]V1 : 1\\nV2 : 2", ep.TextForFile);
            var comment = new EPISODE("[#ENDIF]a \\ b [c]");
            Assert.True(comment.IsComment);
            Assert.Equal(PassType.IF_end, comment.Pass);
            Assert.Equal("a \\ b [c]", comment.Text);
            // Each episode rebuilt from its own TextForFile must match in text, pass and comment
            // state.
            foreach (EPISODE e in new[] { ep, comment, new EPISODE("0") })
            {
                var copy = new EPISODE(e.TextForFile);
                Assert.Equal(e.Text, copy.Text);
                Assert.Equal(e.Pass, copy.Pass);
                Assert.Equal(e.IsComment, copy.IsComment);
            }
        }

        [Fact]
        public void StructureErrorsAndJumps()
        {
            Parse("");
            // Rows: 0 IF, 1 body, 2 ELSEIF, 3 ELSE, 4 a second ELSEIF, 5 ENDIF, 6 another ENDIF, 7
            // IF, 8 body. ReorderPassLevels then computes the pass errors and jumps checked below.
            var s = new SCENARIO("[IF]V1 > 1\nV2 : 1\n[ELSEIF]V1 > 0\n[ELSE]V2 : 2\n[ELSEIF]V1 : 3\n[ENDIF]V2 : 3\n[ENDIF]V2 : 4\n[IF]V1\nV2 : 5\n");
            s.ReorderPassLevels();
            Assert.Equal(new[] { "", "", "", "", "ELSEIF after ELSE", "", "end IF without IF", "IF without end IF", "" },
                s.Episodes.Select(e => e.passError));
            Assert.Equal("a condition sets nothing: no ':' in it", s.Episodes[4].ErrorText);
            Assert.True(s.syntaxError);
            // IF: true to 1, false to the ELSEIF; the branch's last line leaves the block;
            // the empty ELSEIF branch goes past the block when true
            Assert.Equal(new[] { 2, 1 }, new[] { s.Episodes[0].episode_skipIfzero, s.Episodes[0].episode_skipFinaly });
            // When true, the IF on row 0 goes to row 1, and when false to the ELSEIF on row 2. Row
            // 1 ends its branch and jumps to 6. The ELSEIF goes to 3 when false and to 6 when
            // true.
            Assert.Equal(6, s.Episodes[1].episode_skipFinaly);
            Assert.Equal(new[] { 3, 6 }, new[] { s.Episodes[2].episode_skipIfzero, s.Episodes[2].episode_skipFinaly });
            // Row 3, the ELSE, lies in the block from 0 to 5. Row 6, an ENDIF without an IF, gives
            // end -1.
            int begin = 0, end = 0;
            s.FindIFrange(3, ref begin, ref end);
            Assert.Equal(new[] { 0, 5 }, new[] { begin, end });
            s.FindIFrange(6, ref begin, ref end);
            Assert.Equal(-1, end);
        }

        [Fact]
        public void MarkingSetsElementErrorsUseAndRAMLists()
        {
            // Board 0 reads V5, which belongs to board 1. Board 1 reads V1 and also sets it. V2's
            // comment becomes SEC so that the element gets the reserved-word error.
            var project = new PROJECT(ProjectText("V1 : V5 + 1\n", "V5 : V1\nV1 : 2\n"));
            PROJECT.Elements["V2"].comment = "SEC";
            project.MarkEpisodesErrors_createRAMlists();
            // Each board's RAM list holds its own elements in table order, then the other boards'
            // elements it uses: board 0 ends with V5, and board 1 has V5 and then V1 at index 1.
            Assert.Equal(new[] { "V1", "V2", "K1", "R1", "V5" }, PROJECT.Devices[0].RAM.Keys);
            Assert.Equal(new[] { "V5", "V1" }, PROJECT.Devices[1].RAM.Keys);
            Assert.Equal(1, PROJECT.Devices[1].RAM["V1"].index);
            Assert.False(PROJECT.Devices[0].Scenario.syntaxError);
            // Setting V1 on board 1 is an error, because V1 belongs to board 0.
            Assert.Equal("V1 is set only on its board 0", PROJECT.Devices[1].Scenario.Episodes[1].ErrorText);
            // V5 counts as used because board 0 reads it. K1 appears in no formula.
            Assert.True(PROJECT.Elements["V5"].isUsedInFormulas);
            Assert.False(PROJECT.Elements["K1"].isUsedInFormulas);
            Assert.Equal("the comment is a reserved word: SEC", PROJECT.Elements["V2"].error);
            Assert.Equal("no port is assigned", PROJECT.Elements["R1"].error);
        }
        #endregion
    }
}
