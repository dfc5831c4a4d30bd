/*
 * Lets the user manage the project's elements and edit scenario episodes on the board form, and
 * switches the form between its design modes. Element actions such as retyping, port assignment,
 * adding and deleting change PROJECT.Elements first. They then rebuild the port template
 * references and update the elements grid, and most of them record an event through
 * StoreCurrentEvent. The Wmode and Dmode property setters are the central switches: Dmode checks
 * its preconditions, sets the visibility of panels, timers and buttons, and always resets Wmode to
 * no. Wmode shows or hides the formula editor and ports panels. Several flags such as
 * dontHandleTextChange and dontHandleElementSelectionChange are raised around programmatic changes
 * so that the matching event handlers skip work they would otherwise repeat.
 */
using libR5;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace base5 {

    public partial class FormBoard { 
#region scenario Elements operations
        #region UI selection
     
        /// <summary>
        /// typeAndName holds the new KIND name at index 0 and the current brief name at index 1. The element
        /// is re-keyed under a fresh brief name chosen for the new kind, and its port is released.
        /// Every device scenario is then updated to refer to the new name.
        /// </summary>
        private void TransformElementType(string[] typeAndName) {

            // Enum.Parse throws if the name is not a KIND member, so the caller must pass an exact
            // kind name.
            KIND newKind = (KIND)Enum.Parse(typeof(KIND), typeAndName[0]);
            string oldname_br = typeAndName[1];
            // The new brief name is chosen before the old key is removed, so the name being
            // replaced is still counted as taken while the new one is picked.
            string newname_br = PROJECT.SelectNewBriefName(newKind.ToString());

            // The same ELEMENT object is kept and only re-keyed, so its other fields such as
            // comment and unit survive the change of type.
            ELEMENT L = PROJECT.Elements[oldname_br];
            L.Type = newKind;
            L.Device = SelectedDeviceIndex;
            // The old port may not accept the new kind, so its template in the current profile is
            // freed and the element is left with no port mark.
            if(currentProfile.PortTemplates.ContainsKey(L.portmark))
                currentProfile.PortTemplates[L.portmark].element = "";
            L.portmark = "";

            // The old key is removed before the new one is added, so the dictionary never holds
            // the same element under two names.
            PROJECT.Elements.Remove(oldname_br);
            PROJECT.Elements.Add(newname_br, L);

            // Scenario references are renamed before the port template references are rebuilt, so
            // no scenario keeps pointing at the removed key.
            foreach(var device in PROJECT.Devices)
                device.Scenario.ReplaceMembersNominals(oldname_br, newname_br);
            Project.SetElementsReferencesInProfilePortTemplates();

            FillElementWindow();
            StoreCurrentEvent(MessageType.rename, oldname_br + " -> " + newname_br);
        }        

        private void portmarkSet_DropDownItemClicked(object sender, ToolStripItemClickedEventArgs e) {
            // The submenu that raised the event carries the device index in its Tag, the clicked
            // item carries the element's brief name in its Tag, and the item text is the port mark
            // itself.
            ToolStripMenuItem mi = (ToolStripMenuItem)sender;
            int dev = (int)mi.Tag;
            string elm = (string)e.ClickedItem.Tag;
            ELEMENT F = PROJECT.Elements[elm];
            F.portmark = e.ClickedItem.Text;
            F.Device = dev;
            // Selects the device row and the port cell in the side grids, so the new assignment is
            // visible right away.
            ReselectDevice_pointPort(F);
            // Only rows whose Tag matches the brief are repainted, because the rest of the grid is
            // unchanged.
            foreach(DataGridViewRow Ro in windowElements.Rows)
                if((string)Ro.Tag == elm)
                    windowElements.InvalidateRow(Ro.Index);
            Project.SetElementsReferencesInProfilePortTemplates();
            StoreCurrentEvent(MessageType.rename, elm);
        }

        private void releasePort_Click(object sender, EventArgs e) {
            ToolStripItem item = (ToolStripItem)sender;
            // Only the mark is cleared here, and the device index is left as it was. The rebuild
            // that follows frees the port template because nothing refers to it any longer.
            PROJECT.Elements[(string)item.Tag].portmark = "";
            Project.SetElementsReferencesInProfilePortTemplates();
            windowElements.Refresh();
            RequestSave = true;
        }

        /// <summary>
        /// Scans the device's port templates in the dictionary's enumeration order and takes the
        /// first free one whose CanBe list contains the element's type. It returns false and leaves
        /// the element unchanged if no such port exists.
        /// </summary>
        private bool AssignElementToFreePort_oneDevice(string elm, int dev) {
            DEVICE d = PROJECT.Devices[dev];
            ELEMENT E = PROJECT.Elements[elm];
            foreach(var portmark in d.Profile.PortTemplates.Keys) {
                var ptmpl = d.Profile.PortTemplates[portmark];
                if(ptmpl.element == "")
                    if(ptmpl.CanBe.Contains(E.Type)) {
                        E.portmark = portmark;
                        E.Device = dev;
                        // The template is claimed here, so a later call for another element will
                        // skip this port without a full rebuild of the references.
                        ptmpl.element = elm;
                        return true;
                    }
            }
            return false;
        }

        private void windowElements_CellDoubleClick(object sender, DataGridViewCellEventArgs e) {
            // A row index of -1 means the header row was double-clicked, and there is no element
            // behind it.
            if(e.RowIndex == -1)
                return;
            // Holding Alt turns the double click into a no-op.
            if(ModifierKeys == Keys.Alt)
                return;
            string brief = (string)windowElements.Rows[e.RowIndex].Tag;
            ELEMENT E = PROJECT.Elements[brief];

            // Double-clicking the port column points to the element's port in every design mode,
            // before the mode-specific handling below.
            if(e.ColumnIndex == windowElements.Columns["port"].Index) {
                ReselectDevice_pointPort(E);
            }

            switch(Dmode) {
                case Design.Create:
                    // In Create mode only the comment and unit cells can be edited, and only while
                    // the formula editor is closed.
                    if(e.ColumnIndex == windowElements.Columns["comment"].Index || e.ColumnIndex == windowElements.Columns["unit"].Index) {
                        if(!editorActive)
                            BeginElementCellEditing();
                    }
                    break;
                case Design.Debug:
                    if(e.ColumnIndex == windowElements.Columns["value"].Index) {
                        BeginElementCellEditing();
                    } else if(e.ColumnIndex == windowElements.Columns["past"].Index) {
                        BeginElementCellEditing();
                    } else if(e.ColumnIndex == windowElements.Columns["watch"].Index) {
                        BeginElementCellEditing();
                    }
                    // The clicked cell is repainted in Debug mode even when no editing starts.
                    windowElements.InvalidateCell(e.ColumnIndex, e.RowIndex);
                    break;
            }
        }

        private void ReselectDevice_pointPort(ELEMENT E) {
            // A device index of -1 marks an element that has no port on any board.
            if(E.Device == -1)
                return;      // no port at board
            devtable.Rows[E.Device].Selected = true;
            // The break leaves only the cell loop of the current row, so later rows are still
            // scanned and any of their cells with the same text also become selected.
            foreach(DataGridViewRow Ro in portsWindow.Rows)
                foreach(DataGridViewCell C in Ro.Cells)
                    if((string)C.Value == E.portmark) {
                        C.Selected = true;
                        break;                          // only one! port mark could be shown
                    }
        }

        private void windowElements_KeyPress(object sender, KeyPressEventArgs e) {
        }

        private void windowElements_KeyDown(object sender, KeyEventArgs e) {
            if(Dmode == Design.Create) {
                if(e.KeyCode == Keys.Delete) {
                    DeleteSelectedRowsinElementsWindow();
                }
                if(e.Control && e.KeyCode == Keys.Z) {
                }
                if(e.Control && e.KeyCode == Keys.Y) {
                }
            }
        }

        private void windowElements_SelectionChanged(object sender, EventArgs e) {
            // The flag is raised while code removes rows, so row removals during a delete do not
            // rewrite the selectedRow flags.
            if(dontHandleElementSelectionChange)
                return;
            // All flags are cleared first and then set again for the current selection, so
            // ELEMENT.selectedRow always matches the grid exactly.
            foreach(ELEMENT E in PROJECT.Elements.Values)
                E.selectedRow = false;
            for(int i = 0; i < windowElements.SelectedRows.Count; i++) {
                string brief = (string)windowElements.SelectedRows[i].Tag;
                // The guard skips rows whose element is no longer in the dictionary.
                if(PROJECT.Elements.ContainsKey(brief))
                    PROJECT.Elements[brief].selectedRow = true;
            }
        }

        private void windowElements_SortCompare(object sender, DataGridViewSortCompareEventArgs e) {
            // Sorting compares the ELEMENT data behind each row, found by the brief name in the
            // row Tag, rather than the cell values shown.
            string brief1 = (string)windowElements.Rows[e.RowIndex1].Tag;
            string brief2 = (string)windowElements.Rows[e.RowIndex2].Tag;
            ELEMENT E1 = PROJECT.Elements[brief1];
            ELEMENT E2 = PROJECT.Elements[brief2];
            if(e.Column.Name == "comment")
                e.SortResult = String.Compare(E1.comment, E2.comment);
            else if(e.Column.Name == "brief")
                e.SortResult = String.Compare(brief1, brief2);
            else if(e.Column.Name == "unit")
                e.SortResult = String.Compare(E1.UnitSign, E2.UnitSign);
            else if(e.Column.Name == "icon")
                e.SortResult = String.Compare(E1.TypeText, E2.TypeText);
            else if(e.Column.Name == "devnum")
                e.SortResult = E1.Device - E2.Device;
            // Columns not named above leave SortResult at its default of 0, so those rows compare
            // as equal and the built-in comparison is still suppressed.
            e.Handled = true;
        }

        private void ShowDeleteMenuItemForElementsWindow() {
            // The menu is offered only outside cell editing and outside debug.
            if(!windowElements.IsCurrentCellInEditMode && !debug) {
                ContextMenuStrip cms = new ContextMenuStrip();
                cms.ShowImageMargin = false;
                cms.ShowCheckMargin = false;
                // The item label ends with the selected row count in parentheses, such as "(3)"
                // for three selected rows.
                ToolStripMenuItem mi = new ToolStripMenuItem(TEXT("delete selected") + 
                    " (" + windowElements.SelectedRows.Count.ToString() + ")", null, item_deleteSelectedElements_Click);
                mi.ForeColor = Color.Red;
                cms.Items.Add(mi);
                cms.Show(Control.MousePosition);
            }
        }
        private void item_deleteSelectedElements_Click(object sender, EventArgs e) {
            DeleteSelectedRowsinElementsWindow();
        }

        private void DeleteSelectedRowsinElementsWindow() {
            if (windowElements.SelectedRows.Count == 0)
                return;
            // The count is taken before any rows are removed, because the selection shrinks as
            // rows go.
            int deletedCount = windowElements.SelectedRows.Count;
            // Elements are removed from the project first, and the grid is then cleaned against
            // the dictionary instead of against the live selection.
            foreach (DataGridViewRow Ro in windowElements.SelectedRows) {
                PROJECT.Elements.Remove((string)Ro.Tag);
            }

            dontHandleElementSelectionChange = true;
            // The loop walks backwards so that RemoveAt does not shift the rows that are still to
            // be checked.
            for (int i = windowElements.Rows.Count - 1; i >= 0; i--) {
                string brief = (string)windowElements.Rows[i].Tag;
                if (!PROJECT.Elements.ContainsKey(brief))
                    windowElements.Rows.RemoveAt(i);
            }
            dontHandleElementSelectionChange = false;
            Project.SetElementsReferencesInProfilePortTemplates();
            StoreCurrentEvent(MessageType.delmember, deletedCount);
            Sound.Ok();
        }

        /// <summary>
        /// Removes every selected row from the given grid and returns the brief names taken from
        /// their Tags. Rows are collected in ascending order and removed from the last one up, so
        /// earlier indices stay valid. For example, with rows 1 and 4 selected, row 4 is removed
        /// first, then row 1, and the list returned is [brief of 4, brief of 1].
        /// </summary>
        private List<string> DeleteSelectedRowsInDGV(DataGridView DGV) {
            List<int> selInd = new List<int>();

            for (int I = 0; I < DGV.Rows.Count; I++)
                if (DGV.Rows[I].Selected)
                    selInd.Add(I);

            List<string> selBriefs = new List<string>();
            for (int i = selInd.Count - 1; i >= 0; i--) {
                string brief = (string)DGV.Rows[selInd[i]].Tag;
                selBriefs.Add(brief);
                DGV.Rows.RemoveAt(selInd[i]);
            }

            // The selection is cleared so that no row is left selected after the removals.
            DGV.ClearSelection();

            return selBriefs;
        }

        private void button_delElements_Click(object sender, EventArgs e) {
            DeleteSelectedRowsinElementsWindow();
        }
        
        #endregion
        #region new element input
        private void Button_addElement_MouseDown(object sender, MouseEventArgs e) {
            if(e.Button == MouseButtons.Left) {
                AddNewElement();
            } else if(e.Button == MouseButtons.Right) {
            }
        }

        private void AddNewElement() {
            AddNewElement_storeEvent(elementSelectionFilter);
            Sound.Ok();
        }

        /// <summary>
        /// Adds a new element of the named kind and returns its brief name. It returns an empty
        /// string, and adds nothing, when no new brief name could be chosen.
        /// </summary>
        private string AddNewElement_storeEvent(string type) {
            string brief = PROJECT.SelectNewBriefName(type);
            if (brief == "")
                return brief;

            ELEMENT E = new ELEMENT();
            KIND kind;
            // The result of TryParse is ignored, so an unknown type name leaves kind at its
            // default KIND value.
            Enum.TryParse(type, out kind);
            E.Type = kind;

            // The comment starts out equal to the brief name, so the new row shows a readable
            // label from the start.
            E.comment = brief;

            PROJECT.Elements.Add(brief, E);

            // A port element is tied to the selected device and gets that device's first
            // compatible free port, if there is one.
            if (E.IsPort) {
                E.Device = SelectedDeviceIndex;
                AssignElementToFreePort_oneDevice(brief, E.Device);
            }
            AddRowToElementsWindow(brief);
            ReselectDevice_pointPort(E);
            windowElements.ClearSelection();
            // The new row is the last one in the grid, and it is made the only selected row.
            windowElements.Rows[windowElements.Rows.Count - 1].Selected = true;
            try {
                // This scrolls so that the last ten rows are visible. With fewer than ten rows the
                // index is negative, the indexer throws, and the empty catch leaves the scroll
                // position as it was.
                windowElements.FirstDisplayedCell = windowElements[0, windowElements.Rows.Count - 10];
            } catch {
            }
            E.Device = SelectedDeviceIndex;
            StoreCurrentEvent(MessageType.addNewMember, brief);

            return brief;
        }

        private void menuSelectElement_ItemClicked(object sender, ToolStripItemClickedEventArgs e) {
            // The clicked item's Tag becomes the kind name used by the next add.
            elementSelectionFilter = (string)e.ClickedItem.Tag;
        }
        
        #endregion
#endregion
#region scenario auxiliary windows
        private bool editorActive {
            // True only while the auxiliary area shows the formula editor.
            get { return Wmode == auxWindowModes.editor; }
        }
        /// <summary>
        /// The edited state is not stored in a field: it is kept as the editor's background colour,
        /// and the getter reads it back by comparing against Farbs.editor_textChanged.
        /// </summary>
        private bool episodeWasEdited {
            set {
                if (value)
                    editBox_Formula.BackColor = Farbs.editor_textChanged;
                else
                    editBox_Formula.BackColor = Farbs.editor_textNotChanged;
            }
            get { return editBox_Formula.BackColor == Farbs.editor_textChanged; }
        }
        /// <summary>
        /// Under Mono a mouse-down on another row raises SelectionChanged while no row is selected;
        /// the episode is taken at the next one, which selects the clicked row.
        /// </summary>
        private void ExtractCurrentEpisodeToEditorWindows() {
            if (dgv_scenario.SelectedRows.Count == 0) return;
            // Text is loaded under the flag so that EditWindow_TextChanged does not write it back
            // into the episode or mark it as edited.
            dontHandleTextChange = true;
            if (dgv_scenario.CurrentCell == null)
                editBox_Formula.Text = "";
            else {
                EPISODE epi = EpisodeFromDgvRow(dgv_scenario.CurrentCell.RowIndex);
                // Comment episodes and formula episodes are shown with different colours and
                // fonts.
                if (epi.IsComment) {
                    editBox_Formula.ForeColor = Farbs.episode_CommentFore;
                    editBox_Formula.Font = fontComments;
                } else {
                    editBox_Formula.ForeColor = Farbs.editor_foreDefault;
                    editBox_Formula.Font = fontFormulas;
                }
                SetTextInEditorWindow(epi.Text);
            }
            dontHandleTextChange = false;
            editedEpisodePosition = dgv_scenario.SelectedRows[0].Index;
            // The position is shown with four digits, so row 7 appears as "0007".
            label_editEpisodeNumber.Text = editedEpisodePosition.ToString("D4");
        }
        private void SetTextInEditorWindow(string txt) {
            dontHandleTextChange = true;
            editBox_Formula.Text = txt;
            // The loaded text is kept as the restore point for Escape, and the edited state is
            // reset.
            textBeforeEditing = txt;
            episodeWasEdited = false;
            dontHandleTextChange = false;
        }
        private void windEdit_MouseClick(object sender, MouseEventArgs e) {
        }
        private void editBox_formula_KeyPress(object sender, KeyPressEventArgs e) {
            if (e.KeyChar == (char)Keys.Escape) {
                // Escape with unsaved edits restores the text. The flag set inside
                // SetTextInEditorWindow blocks TextChanged, so the episode text has to be reset
                // explicitly here.
                if (episodeWasEdited) {
                    SetTextInEditorWindow(textBeforeEditing);
                    EPISODE epi = EpisodeFromDgvRow(dgv_scenario.SelectedRows[0].Index);
                    epi.Text = editBox_Formula.Text;
                } else
                    Dmode = Design.Create;
            } else if (e.KeyChar == '\n' || e.KeyChar == '\r' && ModifierKeys == Keys.Control) { // Mono: Ctrl+Return is '\r'
                if (ModifierKeys == Keys.Control)
                    Dmode = Design.Create;
                // the key adds no line break to the formula left
                e.Handled = true;
                return;
            } else {
                // Any other key is accepted only if it is a letter, a digit or one of
                // Syntax.posibleSigns_formula.
                if (!Char.IsLetterOrDigit(e.KeyChar) && !Syntax.posibleSigns_formula.Contains(e.KeyChar))
                    e.Handled = true;
                else
                    e.Handled = false;
            }
        }
        private void EditWindow_TextChanged(object sender, EventArgs e) {
            if (dontHandleTextChange)
                return;
            // Each text change is copied into the episode of the first selected scenario row, so
            // the episode always holds the current editor text.
            EPISODE epi = EpisodeFromDgvRow(dgv_scenario.SelectedRows[0].Index);
            epi.Text = editBox_Formula.Text;
            episodeWasEdited = true;
        }
        private void windEdit_MouseDown(object sender, MouseEventArgs e) {
            if (e.Button == MouseButtons.Right) {
                // A right click moves the caret to the end of the text and clears the selection.
                editBox_Formula.SelectionStart = editBox_Formula.Text.Length;
                editBox_Formula.SelectionLength = 0;
                windowElements.Refresh();
            }
        }

        private void buttonMath_Click(object sender, EventArgs e) {
            Button Bu = (Button)sender;
            string sym = (string)Bu.Tag;

            // The button's Tag text replaces the current selection, or is inserted at the caret if
            // nothing is selected.
            editBox_Formula.SelectedText = sym;
            editBox_Formula.Focus();
        }

        private void button_del_MouseDown(object sender, MouseEventArgs e) {
            // If text is selected, either mouse button deletes the selection.
            if (editBox_Formula.SelectionLength > 0)
                editBox_Formula.SelectedText = "";
            else {
                if (e.Button == MouseButtons.Left) {
                    // With nothing selected this assignment removes nothing. Left button then acts
                    // as Backspace: for "a+b" with the caret at 3, the character at index 2 is
                    // selected and deleted, leaving "a+".
                    editBox_Formula.SelectedText = "";
                    if (editBox_Formula.SelectionStart != 0) {
                        editBox_Formula.SelectionStart--;
                        editBox_Formula.SelectionLength = 1;
                        editBox_Formula.SelectedText = "";
                    }
                } else if (e.Button == MouseButtons.Right) {
                    if (editBox_Formula.SelectionStart < editBox_Formula.TextLength) {
                        int I = editBox_Formula.SelectionStart;
                        editBox_Formula.Text = editBox_Formula.Text.Remove(I, 1);
                        editBox_Formula.SelectionStart = I;
                    }
                }
            }
            editBox_Formula.Focus();
        }

        private void button_extendedAsm_MouseClick(object sender, MouseEventArgs e) {
            Control L = (Control)sender;
            ContextMenuStrip cms = new ContextMenuStrip() {
                ShowCheckMargin = false,
                ShowImageMargin = false
            };
            // Every item inserts its Tag string through selectReservedWord; the display text only
            // labels the item.
            cms.ItemClicked += selectReservedWord;

            AddExtendedAsmItem(L, cms, "seconds", ASM.TimeAsm.SEC);
            AddExtendedAsmItem(L, cms, "minutes", ASM.TimeAsm.MIN);
            AddExtendedAsmItem(L, cms, "hours", ASM.TimeAsm.HOUR);
            AddExtendedAsmItem(L, cms, "week day", ASM.TimeAsm.DAY);
            AddExtendedAsmItem(L, cms, "date", ASM.TimeAsm.DATE);
            AddExtendedAsmItem(L, cms, "month", ASM.TimeAsm.MONTH);
            AddExtendedAsmItem(L, cms, "year", ASM.TimeAsm.YEAR);
            // The last two items get a tooltip and their own colour, which sets them apart from
            // the time fields.
            ToolStripItem it2 = AddExtendedAsmItem(L, cms, "initialization", ASM.Mnemonic.INIT.ToString(), "sign of the first execution after the device is turned on");
            ToolStripItem it3 = AddExtendedAsmItem(L, cms, "availability", Separator.Available, "sign of the data availability in local network");
            it2.ForeColor = Color.Green;
            it3.ForeColor = Color.Navy;

            cms.Show(button_extendedAsm, 0, button_extendedAsm.Height);
        }

        /// <summary>
        /// The overloads end in the string form: a TimeAsm value is stored as its enum name, and
        /// the label is passed through TEXT.
        /// </summary>
        private ToolStripItem AddExtendedAsmItem(Control C, ContextMenuStrip CM, string t, ASM.TimeAsm a) {
            return AddExtendedAsmItem(C, CM, t, a, "");
        }
        private ToolStripItem AddExtendedAsmItem(Control C, ContextMenuStrip CM, string t, ASM.TimeAsm a, string tip) {
            return AddExtendedAsmItem(C, CM, t, a.ToString(), tip);
        }
        private ToolStripItem AddExtendedAsmItem(Control C, ContextMenuStrip CM, string t, string a, string tip) {
            ToolStripItem it = CM.Items.Add(TEXT(t));
            // Items take the background colour of the control that opened the menu.
            it.BackColor = C.BackColor;
            it.ToolTipText = tip;
            it.Tag = a;
            return it;
        }

        private void selectReservedWord(object sender, ToolStripItemClickedEventArgs e) {
            editBox_Formula.SelectedText = (string)e.ClickedItem.Tag;
            editBox_Formula.Focus();
        }

        private void dgv_scenario_CellDoubleClick(object sender, DataGridViewCellEventArgs e) {
            if (e.RowIndex == -1)
                return;
            // Double-clicking opens the formula editor only in Create mode, and only when the cell
            // is not already being edited in place.
            if (Dmode != Design.Create || dgv_scenario.IsCurrentCellInEditMode)
                return;
            // The Wmode setter below overwrites this with the index of the selected row when it
            // opens the editor.
            editedEpisodePosition = -1;
            Wmode = auxWindowModes.editor;
            editBox_Formula.Focus();
        }

        private void dgv_scenario_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e) {
            // Each in-place editor of a scenario cell becomes multiline, accepts Return as a line
            // break and gets an empty context menu.
            EPBox = (DataGridViewTextBoxEditingControl)e.Control;
            EPBox.BackColor = Farbs.editor_backActive;
            EPBox.Multiline = true;
            EPBox.AcceptsReturn = true;
            EPBox.ContextMenu = new ContextMenu();
        }

        private void BeginEpisodeCellEditing() {
            dgv_scenario.BeginEdit(false);
            EPBox = (DataGridViewTextBoxEditingControl)dgv_scenario.EditingControl;
            EPISODE epi = EpisodeFromDgvRow(dgv_scenario.CurrentCell.RowIndex);
#pragma warning disable CS0618 // Type or member is obsolete
            EPBox.Multiline = true;
#pragma warning restore CS0618 // Type or member is obsolete
            EPBox.WordWrap = true;
            EPBox.AcceptsReturn = true;
            EPBox.ContextMenu = new ContextMenu();
            EPBox.Text = epi.Text;
            // Unsubscribing before subscribing keeps repeated calls from attaching the handler
            // more than once.
            EPBox.KeyPress -= EPBox_KeyPress;
            EPBox.KeyPress += EPBox_KeyPress;
        }

        private void Dgv_scenario_CellEndEdit(object sender, DataGridViewCellEventArgs e) {
            // The text is written back and the event recorded only if Return is held when editing
            // ends; ending the edit any other way does not save the text.
            if (System.Windows.Input.Keyboard.IsKeyDown(System.Windows.Input.Key.Return)) {
                EPISODE epi = EpisodeFromDgvRow(e.RowIndex);
                epi.Text = EPBox.Text;
                StoreCurrentEvent(MessageType.episodeChange, dgv_scenario.CurrentCell.RowIndex);
            }
        }

        private void EPBox_KeyPress(object sender, KeyPressEventArgs e) {
            // Backspace is always let through. Apart from that, only letters, digits and the
            // characters in Syntax.posibleSigns_comment are accepted.
            if (e.KeyChar != (char)Keys.Back && !Char.IsLetterOrDigit(e.KeyChar) && !Syntax.posibleSigns_comment.Contains(e.KeyChar))
                e.Handled = true;
            else
                e.Handled = false;
            // After each key press the cell value is set to the editing control's current text.
            dgv_scenario.CurrentCell.Value = EPBox.Text;
        }

        private void EPBox_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e) {
            if (e.KeyCode == Keys.Return) {
                // Marking Return as an input key makes the editing control receive it instead of
                // the grid taking it.
                e.IsInputKey = true;
            }
        }

        private void button_closeEditor_Click(object sender, EventArgs e) {
            Dmode = Design.Create;
        }

        private void EditBox_Formula_MouseDown(object sender, MouseEventArgs e) {
            if (e.Button == MouseButtons.Right) {
            }
        }
#endregion
        #region Wmode is responsible for the hights of upper and middle windows
        private auxWindowModes Wmode {
            set {
                // Leaving the editor with unsaved edits records a change event for the first
                // selected row before the mode changes.
                if (_wmod == auxWindowModes.editor && value != auxWindowModes.editor && episodeWasEdited) {
                    StoreCurrentEvent(MessageType.episodeChange, dgv_scenario.SelectedRows[0].Index);
                }
                _wmod = value;
                // The lower panel of splitter_H3 is collapsed only in mode no; both other modes
                // use it.
                splitter_H3.Panel2Collapsed = (value == auxWindowModes.no);
                ShowPortsPanel = value == auxWindowModes.port;
                panel_editor.Visible = value == auxWindowModes.editor;
                panel_ports.Visible = value == auxWindowModes.port;
                switch (value) {
                    case auxWindowModes.port:
                        ShowPortsPanel = true;
                        break;
                    case auxWindowModes.editor:
                        splitter_V1.Panel2MinSize = _panel_editor_minimumSize.Width;
                        splitter_H3.Panel2MinSize = _panel_editor_minimumSize.Height;
                        // The splitter is placed so that the editor panel gets exactly its minimum
                        // height.
                        splitter_H3.SplitterDistance = splitter_H3.Height - (_panel_editor_minimumSize.Height);
                        // The selection change handler is muted while the selection is cut down to
                        // the single row being edited.
                        dontHandleScenarioSelectionChange = true;
                        // This requires at least one selected scenario row, because
                        // SelectedRows[0] throws on an empty selection.
                        int ind = dgv_scenario.SelectedRows[0].Index;
                        dgv_scenario.MultiSelect = false;
                        dgv_scenario.Rows[ind].Selected = true;
                        editedEpisodePosition = ind;
                        OP.CenterSelectedPositionInDGV(dgv_scenario);
                        ExtractCurrentEpisodeToEditorWindows();
                        dontHandleScenarioSelectionChange = false;
                        break;
                    case auxWindowModes.no:
                        // The left pane keeps room for the line, asmnum and pass columns at their
                        // minimum widths plus 100 pixels.
                        splitter_V1.Panel1MinSize = dgv_scenario.Columns["line"].MinimumWidth + dgv_scenario.Columns["asmnum"].MinimumWidth + dgv_scenario.Columns["pass"].MinimumWidth + 100;
                        ShowPortsPanel = false;
                        dgv_scenario.MultiSelect = true;
                        break;
                }
            }
            get { return _wmod; }
        }
#endregion
#region Design modes, debuging
        private Design Dmode {
            set {
                // Debug can start only if every device that has episodes has a profile and the
                // current scenario has no syntax error; otherwise the setter returns and the mode
                // stays unchanged.
                if (value == Design.Debug) {
                    foreach (var d in PROJECT.Devices) {
                        if (d.Scenario.Episodes.Count > 0 && d.ProfileName == "") {
                            mWindow.ShowError(TEXT("device profile is not selected"));
                            return;
                        }
                    }
                    if (CurrentScenario.syntaxError) {
                        mWindow.ShowError(TEXT("scenario syntax error"));
                        return;
                    }
                }
                // Screen mode needs an embedded screen on the current device's profile, and
                // otherwise the mode stays unchanged.
                if (value == Design.screen && CurrentDevice.Profile.EmbeddedScreen == ScreenType.no) {
                    mWindow.ShowError(TEXT("selected profile has no embedded screen"));
                    return;
                }

                ResetAllFiltersScenario();
                ResetAllFiltersElements();

                // On leaving Debug the selected device row is selected again in devtable.
                if (_dm == Design.Debug && (value != Design.Debug)) {
                    //turn off debug
                    devtable.Rows[SelectedDeviceIndex].Selected = true;
                }
                // The new mode is stored before Wmode is reset, so everything after this line that
                // reads Dmode already sees the new value.
                _dm = value;
                Wmode = auxWindowModes.no;
                if (value != Design.Create)
                    panel_search.Visible = false;
                windowElements.MultiSelect = value != Design.Debug;
                // The play timer runs only in Debug, and the blinker only in screen mode.
                timer_play.Enabled = Dmode == Design.Debug;
                timer_blinker.Enabled = value == Design.screen;
                toolStripMenuItem_Pname.Enabled = value == Design.Create;
                if (Dmode != Design.Create)
                    splitter_V2.Panel2Collapsed = true;
                splitter_V3.Panel1Collapsed = value != Design.Create;
                dgv_scenario.MultiSelect = (value == Design.Create);
                COMactivation = value == Design.Programing;
                // The splitter_H3 area is hidden in the tablet, screen and sensor modes, which
                // show their own panels instead.
                splitter_H3.Visible = (value != Design.tablet) && (value != Design.screen) && (value != Design.sensor);
                tabletAdjust = value == Design.tablet;
                panel_tablet.Visible = value == Design.tablet;
                panel_screen.Visible = value == Design.screen;
                panel_sensorEditor.Visible = value == Design.sensor;
                panel_scenButtons.Visible = value == Design.Create;
                panel_debug.Visible = value == Design.Debug;
                panel_progButtons.Visible = value == Design.Programing;
                // In Programing mode devtable is moved down by the height of the programming
                // buttons panel.
                if (value == Design.Programing)
                    devtable.Top = panel_progButtons.Height;
                else
                    devtable.Top = 0;
                // The top pane keeps room for the column header and one row of the elements grid
                // below splitter_H2.
                splitter_H1.Panel1MinSize = splitter_H2.SplitterDistance + windowElements.ColumnHeadersHeight + windowElements.RowTemplate.Height;
                splitter_V1.Panel1MinSize = button_typeVK.Right;

                switch (value) {
                    case Design.Create:
                        splitter_V2.Left = panel_scenButtons.Right;
                        splitter_V2.Height = panel_scenario.Height;
                        splitter_V2.Width = (panel_scenario.Width - panel_scenButtons.Width);
                        splitter_V1.Panel1MinSize = dgv_scenario.Columns["line"].MinimumWidth + dgv_scenario.Columns["asmnum"].MinimumWidth + dgv_scenario.Columns["pass"].MinimumWidth + 100;
                        HideUnusedDevices = true;
                        break;
                    case Design.Debug:
                        splitter_V2.Left = 0;
                        splitter_V2.Height = panel_scenario.Height - panel_debug.Height;
                        splitter_V2.Width = panel_scenario.Width;
                        // Debug prepares the code and the device state first and then disconnects
                        // COM; COMactivation is on only in Programing mode.
                        PrepareForDebug();
                        COM.Disconnect();
                        break;
                    case Design.Programing:
                        splitter_V2.Left = 0;
                        splitter_V2.Height = panel_scenario.Height;
                        splitter_V2.Width = panel_scenario.Width;
                        splitter_V1.Panel1MinSize = panprogMinWidth;
                        HideUnusedDevices = false;
                        break;
                    case Design.sensor:
                        LoadSensorFromLibrary("");
                        break;
                    case Design.tablet:
                        splitter_V1.Panel2MinSize = _panel_tablet_minimumSize.Width;
                        ExtractTabletSchema();
                        EditBox_tabletName.StopEditing();
                        break;
                    case Design.screen:
                        splitter_V1.Panel2MinSize = _panel_screen_minimumSize.Width;
                        splitter_H1.Panel1MinSize = _panel_screen_minimumSize.Height;
                        CurrentScreenAdj = Project.GetScreenByName(CurrentDevice.screenName);
                        break;
                }

                SetDmodeButtonText();
                // The episode tables are refilled only when a project is loaded.
                if (Project != null)
                    FillEpisodesTwoTables();

                button_insertEpisode.Visible = value == Design.Create;
                button_deleteEpisode.Visible = value == Design.Create;
                button_episodeDown.Visible = value == Design.Create;
                button_episodeUp.Visible = value == Design.Create;
                toolStripButton_portsPanel.Visible = value == Design.Create;
                button_splitScenario.Visible = value == Design.Create;
                button_comment.Visible = value == Design.Create;
                // The elements panel and the episode editing buttons are shown only in Create
                // mode.
                showElementsPanel = (value == Design.Create);
            }
            get { return _dm; }
        }
        private void SetDmodeButtonText() {
            // Modes other than these three leave the menu text unchanged.
            switch (Dmode) {
                case Design.Create:
                    toolStripMenuItem_Dmode.Text = toolStripMenuItem_design.Text;
                    break;
                case Design.Debug:
                    toolStripMenuItem_Dmode.Text = toolStripMenuItem_debug.Text;
                    break;
                case Design.Programing:
                    toolStripMenuItem_Dmode.Text = toolStripMenuItem_programing.Text;
                    break;
            }
        }

        private void PrepareForDebug() {
            // Code is generated before any device state is set up for stepping.
            Project.MakeCode();
            for (int i = 0; i < PROJECT.Devices.Length; i++) {
                DEVICE d = PROJECT.Devices[i];
                // Each device gets its own DGVstate object built from the scenario grid, and
                // records its index in PROJECT.Devices as mynum.
                d.winstat = new Chron.DGVstate(dgv_scenario);
                d.mynum = i;
            }
            // The watch list is read from the general config file under the "debugWatch:" key for
            // this project.
            string[] para = OP.getParametersListFromGeneralConfigFile_multiProject(Project.Name, "debugWatch:");
            DebugWatch.ParseList(para);

            //set initial value of constant elements
            foreach (string S in PROJECT.Elements.Keys) {
                ELEMENT E = PROJECT.Elements[S];
                // Constant elements have their value written into the RAM of each device that
                // holds an entry with the same brief name, before debugging starts.
                if (E.Type == KIND.constant) {
                    foreach (DEVICE d in PROJECT.Devices)
                        if (d.RAM.ContainsKey(S)) d.RAM[S].A = E.K_value;
                }
            }
            HideUnusedDevices = false;
        }
#endregion
#region PC property
        public int PC {
            // PC is forwarded to the current device, so it reads and writes that device's counter
            // and follows device selection.
            get { return CurrentDevice.PC; }
            set { CurrentDevice.PC = value; }
        }
        private List<ASM> asms {
            // Returns the step list of the current scenario, so it changes along with the current
            // scenario.
            get { return CurrentScenario.Steps; }
        }
        public STACK wStack {
            get { return CurrentDevice.wStack; }
        }

        #endregion
    }
}
