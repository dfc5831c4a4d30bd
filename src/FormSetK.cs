/*
 * Provides a small borderless popup that edits four integer settings of an ELEMENT (maximum,
 * minimum, value and step), plus helper types nested in FormBoard. Each setting is a Block pairing
 * an EditBox with its Label. Edits come from typing, the mouse wheel or clicking a label, and each
 * passes through CheckBoxesTextAndPaintForecolor, which snaps min and max to the step, clamps the
 * value and marks boxes that differ from the element. Enter writes the boxes into the element and
 * reports the change to the owning FormBoard, and Escape reverts them. Closing with pending
 * differences sets the board's RequestSave flag, and the form closes itself once it loses
 * activation.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using libR5;
using System.Timers;
using System.Diagnostics;




namespace base5 {
  public partial class FormBoard : eForm {
    /// <summary>
    /// Holds tooltip text for a grid column or its header. The four-argument constructor sets
    /// selector to true and the second text to empty, so Tip then returns the first text.
    /// </summary>
    class DGVtip {
      public string dgv;
      public string column;
      public bool header;
      private bool selector;
      private string tip1, tip2;
      public DGVtip (string dgv, string column, bool header, string tiptext1) : this (dgv, column, header,true,tiptext1,"") {}
      public DGVtip(string dgv, string column, bool header, bool selector, string tiptext1, string tiptext2) {
        this.dgv = dgv;
        this.column = column;
        this.tip1 = tiptext1;
        this.tip2 = tiptext2;
        this.selector = selector;
        this.header = header;
      }
      public string Tip  {
        get {
          if (selector)
            return tip1;
          else
            return tip2;
        }
      }
    }
    class EpisodeDescriptor {
      public EpisodeRowType rowtype;
      public EPISODE episode;
      /// <summary>
      /// Stays -1 unless it is set from outside the constructor.
      /// </summary>
      public int asmnum = -1;
      public EpisodeDescriptor(EpisodeRowType r,EPISODE n) {
        rowtype = r;
        episode = n;
      }
    }
    class MenuPortItemsList {
      public string header;
      public List<string> items;
      public MenuPortItemsList(string p,List<string> its) {
        header = p;
        items = its;
      }
    }
    private delegate void forAllSelectedMenuItems(MENUitem M);
    class Average {
      private int textIndex;
      private int degree;
      public Average(int i, int d) {
        textIndex = i;
        degree = d;
      }
    }
    class Digit {
      public Panel panelSegments;
      public Button buttonVar;
      public Label labelMask;
      public Digit(Panel P,Button B, Label L) {
        panelSegments = P;
        buttonVar = B;
        labelMask = L;
      }
    }
    private enum Design {
      Create,
      Debug,
      Programing,
      sensor,
      tablet,
      screen
    }
    private enum ElementBriefDestination {
      brief,
      tracker
    }
    private enum EpisodeRowType {
      formula,
      asm
    }
    private enum auxWindowModes {
      port,
      editor,
      no
    }
  }


  public partial class FormSetK : Form {
    FormBoard main;
    public ELEMENT E;
    Point startloc;
    Block Bmax;
    Block Bmin;
    Block Bval;
    Block Bstep;
    List<Block> LB;
    Color colorLabelFore;
    /// <summary>
    /// True only while the constructor fills the boxes, so Box_TextChanged skips normalizing until
    /// all four boxes hold the element's values.
    /// </summary>
    private bool init = true;

    class Block {
      public EditBox box;
      public Label label;
      public string labelText;
      public Block(EditBox b,Label L) {
        box = b;
        label = L;
        labelText = Lang.TranslateAndCheck(L.Text);
      }
      /// <summary>
      /// The setter hands the integer divided by ten to the formatter, so 125 is formatted from
      /// 12.5. The getter parses the box text as a signed integer.
      /// </summary>
      public int value {
        get {
          return Syntax.StringToIntSigned(box.Text);
        }
        set {
          box.Text = Syntax.decimalToString_rangedInt((decimal)value/(decimal)10, true);
        }
      }
    }
    public FormSetK(FormBoard f,ELEMENT el, Point locate) {
      InitializeComponent();
      main = f;
      E = el;
      startloc = locate;
      LostFocus += new EventHandler(FormSetK_LostFocus);
      
      colorLabelFore = label_max.ForeColor;
      Bmax = new Block(K_max, label_max);
      Bmin = new Block(K_min, label_min);
      Bval = new Block(K_value, label_value);
      Bstep = new Block(K_step, label_step);
      LB = new List<Block> {Bmax,Bmin,Bval,Bstep};
      foreach (Block b in LB) {
        b.box.ignoreTextChange = true;
        b.box.FocusingControl = this;
      }
      
      K_max.MouseWheel += max_MouseWheel;
      K_min.MouseWheel += min_MouseWheel;
      K_value.MouseWheel += value_MouseWheel;
      K_step.MouseWheel += step_MouseWheel;

      // The element values are loaded before the first status paint, so every label starts without
      // the asterisk.
      Bmax.value = E.K_max;
      Bmin.value = E.K_min;
      Bval.value = E.K_value;
      Bstep.value = E.K_step;
      ShowChangesStatus();

      init = false;
    }
    private void FormSetK_LostFocus(object sender, EventArgs e) {
    }
    /// <summary>
    /// The multiplier is chosen by exact modifier match: Ctrl gives ten steps, Shift a hundred, and
    /// Ctrl+Shift a thousand. Any other combination, such as one with Alt, gives one step. With
    /// step 20 and Shift held, one wheel notch moves 2000.
    /// </summary>
    private int wheelStep {
      get {
        int a = Bstep.value;
        if (ModifierKeys == Keys.Control)
          return a*10;
        else if (ModifierKeys == Keys.Shift)
          return a*100;
        else if (ModifierKeys == (Keys.Shift | Keys.Control))
          return a*1000;
        else
          return a;
      }
    }
    private void FormSetK_Load(object sender, EventArgs e) {
      FormBorderStyle = FormBorderStyle.None;
      Location = startloc;
    }
    private string TEXT(string text) {
      return Lang.TranslateAndCheck(text);
    }

    private void max_MouseWheel(object sender, MouseEventArgs e) {
      WheelValue(e,Bmax,false);
    }
    private void min_MouseWheel(object sender, MouseEventArgs e) {
      WheelValue(e,Bmin,false);
    }
    private void value_MouseWheel(object sender, MouseEventArgs e) {
      WheelValue(e,Bval,false);
    }
    private void step_MouseWheel(object sender, MouseEventArgs e) {
      WheelValue(e,Bstep,true);
    }
    private void WheelValue(MouseEventArgs e,Block B,bool step) {
      int a = wheelStep;
      // For the step box the step is divided back out, so the step itself changes by the bare
      // multiplier 1, 10, 100 or 1000. A zero step makes wheelStep zero, which is replaced by 1 so
      // the step can move off zero.
      if (step) {
        if (a!=0)
          a /= Bstep.value;
        else
          a = 1;
      }
      // Any non-positive Delta, zero included, counts as scrolling down.
      if (e.Delta>0)
        B.value += a;
      else
        B.value -= a;
      CheckBoxesTextAndPaintForecolor();
    }

    private void Box_KeyPress(object sender, KeyPressEventArgs e) {
      EditBox B = (EditBox)sender;
      // A comma becomes a dot before the filter below, so either decimal separator is accepted.
      if (e.KeyChar == ',')
        e.KeyChar = '.';
      // Escape closes the form only when nothing differs. Otherwise the first Escape reverts every
      // box to the element and keeps the form open.
      if (e.KeyChar == (char)Keys.Escape) {
        if (noChanges)
          Close();
        else {
          Bmax.value = E.K_max;
          Bmin.value = E.K_min;
          Bval.value = E.K_value;
          Bstep.value = E.K_step;
          CheckBoxesTextAndPaintForecolor();
          return;
        }
      }
      // Enter copies all four boxes into the element, then normalizes the boxes and records a
      // change event on the board. With nothing changed, it closes the form instead.
      if (e.KeyChar == '\r') {
        if (noChanges)
          Close();
        else {
          E.K_max = Bmax.value;
          E.K_min = Bmin.value;    
          E.K_value = Bval.value;  
          E.K_step = Bstep.value;  
          CheckBoxesTextAndPaintForecolor();
          main.StoreCurrentEvent(MessageType.change, main.adjustedPortElementName);
          e.Handled = true;
          return;
        }
      }
      // Allowed keys are backspace, digits, a minus only at the start, and a single dot not at the
      // start. Everything else is swallowed, including Escape after Close.
      if ((e.KeyChar == (char)Keys.Back
          || char.IsDigit(e.KeyChar)
          || (e.KeyChar=='-'     &&
            B.SelectionStart == 0)
          || ( (e.KeyChar == '.') && 
            (!(B.Text.Contains(e.KeyChar)) )
            && ( B.SelectionStart>0)
          )
        ))
      { 
        e.Handled = false;
      }
      else
      {
        e.Handled = true;
      }
    }
    /// <summary>
    /// True when every box equals the matching element field. It decides Escape, Enter and the save
    /// request on close.
    /// </summary>
    private bool noChanges {
      get {
        if (E.K_max == Bmax.value && E.K_min == Bmin.value && E.K_value == Bval.value && E.K_step == Bstep.value )
          return true;
        else
          return false;
      }
    }
    private void Box_TextChanged(object sender, EventArgs e) {
      if (init)
        return;
      CheckBoxesTextAndPaintForecolor();
    }
    /// <summary>
    /// Worked case: min 35, max 120, value 130 and step 20 give max 120, min 20 and value 120.
    /// Integer division truncates toward zero, so with step 10 a min of -25 becomes -20. A step of
    /// zero or less is written back as 1.
    /// </summary>
    private void CheckBoxesTextAndPaintForecolor() {
      int min = Bmin.value;
      int max = Bmax.value;
      int val = Bval.value;
      int step = Bstep.value;
      if (step <= 0)
        step = 1;
      max = (max/step)*step;
      min = (min/step)*step;
      // Raising max to min keeps the range non-empty before the value is clamped into it.
      if (max<min)
        max = min;
      if (min>max)
        min = max;
      if (val>max)
        val = max;
      if (val<min)
        val = min;
      Bmax.value = max;
      Bmin.value = min;
      Bval.value = val;
      Bstep.value = step;
      ShowChangesStatus();
    }
    private void ShowChangesStatus() {
      ShowChangesStatus(Bmax,label_max,E.K_max);
      ShowChangesStatus(Bmin,label_min,E.K_min);
      ShowChangesStatus(Bval,label_value,E.K_value);
      ShowChangesStatus(Bstep,label_step,E.K_step);
    }
    /// <summary>
    /// An asterisk on the label and the active background mark a box whose value differs from the
    /// element field passed in.
    /// </summary>
    private static void ShowChangesStatus (Block B,Label L,int result) {
      if (B.value == result) {
        L.Text = B.labelText;
        B.box.BackColor = Farbs.editor_backDefault;
      }
      else  {
        L.Text = B.labelText + "*";
        B.box.BackColor = Farbs.editor_backActive;
      }
    }
    /// <summary>
    /// The board's RequestSave flag is set when any box still differs from the element at close.
    /// The boxes are not written into the element here.
    /// </summary>
    private void FormSetK_FormClosed(object sender, FormClosedEventArgs e) {
      if (!noChanges)
        main.RequestSave = true;
    }

    /// <summary>
    /// Activating any other window closes the popup. Box values not committed with Enter are left
    /// out of the element.
    /// </summary>
    private void FormSetK_Deactivate(object sender, EventArgs e) {
      Close();
    }

    private void label_MouseEnter(object sender, EventArgs e) {
      Label L = (Label)sender;
      L.ForeColor = Color.Maroon;
    }

    private void label_MouseLeave(object sender, EventArgs e) {
      Label L = (Label)sender;
      L.ForeColor = colorLabelFore;
    }

    /// <summary>
    /// Clicking a label restores only that box from the element, then renormalizes all four.
    /// </summary>
    private void label_max_MouseDown(object sender, MouseEventArgs e) {
      Bmax.value = E.K_max;
      CheckBoxesTextAndPaintForecolor();
    }
    private void label_min_MouseDown(object sender, MouseEventArgs e) {
      Bmin.value = E.K_min;
      CheckBoxesTextAndPaintForecolor();
    }

    private void label_value_MouseDown(object sender, MouseEventArgs e) {
      Bval.value = E.K_value;
      CheckBoxesTextAndPaintForecolor();
    }

    private void label_step_MouseDown(object sender, MouseEventArgs e) {
      Bstep.value = E.K_step;
      CheckBoxesTextAndPaintForecolor();
    }

    /// <summary>
    /// A double-click reapplies normalization without changing any input. K_step has no
    /// double-click handler.
    /// </summary>
    private void box_MouseDoubleClick(object sender, MouseEventArgs e) {
      CheckBoxesTextAndPaintForecolor();
    }


  }
}
