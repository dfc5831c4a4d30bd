using System;
using System.Drawing;
using System.Windows.Forms;
using libR5;

namespace base5 {
  partial class FormSetK {
    /// <summary>
    /// Erforderliche Designervariable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// Verwendete Ressourcen bereinigen.
    /// </summary>
    /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
    protected override void Dispose(bool disposing) {
      if (disposing && (components != null)) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Vom Designer generierter Code

    /// <summary>
    /// Erforderliche Methode für die Designerunterstützung.
    /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
    /// </summary>
    private void InitializeComponent() {
      this.label_max = new System.Windows.Forms.Label();
      this.label_value = new System.Windows.Forms.Label();
      this.label_min = new System.Windows.Forms.Label();
      this.label_step = new System.Windows.Forms.Label();
      this.panel1 = new System.Windows.Forms.Panel();
      this.K_value = new libR5.EditBox();
      this.K_step = new libR5.EditBox();
      this.K_min = new libR5.EditBox();
      this.K_max = new libR5.EditBox();
      this.panel1.SuspendLayout();
      this.SuspendLayout();
      // 
      // label_max
      // 
      this.label_max.AutoSize = true;
      this.label_max.Location = new System.Drawing.Point(9, 5);
      this.label_max.Name = "label_max";
      this.label_max.Size = new System.Drawing.Size(50, 13);
      this.label_max.TabIndex = 344;
      this.label_max.Text = "maximum";
      this.label_max.MouseDown += new System.Windows.Forms.MouseEventHandler(this.label_max_MouseDown);
      this.label_max.MouseEnter += new System.EventHandler(this.label_MouseEnter);
      this.label_max.MouseLeave += new System.EventHandler(this.label_MouseLeave);
      // 
      // label_value
      // 
      this.label_value.AutoSize = true;
      this.label_value.Location = new System.Drawing.Point(9, 28);
      this.label_value.Name = "label_value";
      this.label_value.Size = new System.Drawing.Size(33, 13);
      this.label_value.TabIndex = 345;
      this.label_value.Text = "value";
      this.label_value.MouseDown += new System.Windows.Forms.MouseEventHandler(this.label_value_MouseDown);
      this.label_value.MouseEnter += new System.EventHandler(this.label_MouseEnter);
      this.label_value.MouseLeave += new System.EventHandler(this.label_MouseLeave);
      // 
      // label_min
      // 
      this.label_min.AutoSize = true;
      this.label_min.Location = new System.Drawing.Point(9, 51);
      this.label_min.Name = "label_min";
      this.label_min.Size = new System.Drawing.Size(47, 13);
      this.label_min.TabIndex = 346;
      this.label_min.Text = "minimum";
      this.label_min.MouseDown += new System.Windows.Forms.MouseEventHandler(this.label_min_MouseDown);
      this.label_min.MouseEnter += new System.EventHandler(this.label_MouseEnter);
      this.label_min.MouseLeave += new System.EventHandler(this.label_MouseLeave);
      // 
      // label_step
      // 
      this.label_step.AutoSize = true;
      this.label_step.Location = new System.Drawing.Point(9, 74);
      this.label_step.Name = "label_step";
      this.label_step.Size = new System.Drawing.Size(27, 13);
      this.label_step.TabIndex = 347;
      this.label_step.Text = "step";
      this.label_step.MouseDown += new System.Windows.Forms.MouseEventHandler(this.label_step_MouseDown);
      this.label_step.MouseEnter += new System.EventHandler(this.label_MouseEnter);
      this.label_step.MouseLeave += new System.EventHandler(this.label_MouseLeave);
      // 
      // panel1
      // 
      this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.panel1.Controls.Add(this.label_step);
      this.panel1.Controls.Add(this.label_min);
      this.panel1.Controls.Add(this.label_value);
      this.panel1.Controls.Add(this.label_max);
      this.panel1.Location = new System.Drawing.Point(1, 1);
      this.panel1.Name = "panel1";
      this.panel1.Size = new System.Drawing.Size(220, 95);
      this.panel1.TabIndex = 348;
      // 
      // K_value
      // 
      this.K_value.BackColor = System.Drawing.Color.WhiteSmoke;
      this.K_value.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.K_value.Cursor = System.Windows.Forms.Cursors.Hand;
      this.K_value.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
      this.K_value.ForeColor = System.Drawing.Color.Black;
      this.K_value.Location = new System.Drawing.Point(90, 26);
      this.K_value.Name = "K_value";
      this.K_value.ReadOnly = true;
      this.K_value.Size = new System.Drawing.Size(129, 22);
      this.K_value.TabIndex = 343;
      this.K_value.Text = "100";
      this.K_value.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
      this.K_value.TextChanged += new System.EventHandler(this.Box_TextChanged);
      this.K_value.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Box_KeyPress);
      this.K_value.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.box_MouseDoubleClick);
      // 
      // K_step
      // 
      this.K_step.BackColor = System.Drawing.Color.DarkGray;
      this.K_step.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.K_step.Cursor = System.Windows.Forms.Cursors.Hand;
      this.K_step.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
      this.K_step.ForeColor = System.Drawing.Color.Black;
      this.K_step.Location = new System.Drawing.Point(90, 72);
      this.K_step.Name = "K_step";
      this.K_step.ReadOnly = true;
      this.K_step.Size = new System.Drawing.Size(129, 22);
      this.K_step.TabIndex = 342;
      this.K_step.Text = "100";
      this.K_step.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
      this.K_step.TextChanged += new System.EventHandler(this.Box_TextChanged);
      this.K_step.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Box_KeyPress);
      // 
      // K_min
      // 
      this.K_min.BackColor = System.Drawing.Color.LightGray;
      this.K_min.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.K_min.Cursor = System.Windows.Forms.Cursors.Hand;
      this.K_min.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
      this.K_min.ForeColor = System.Drawing.Color.Black;
      this.K_min.Location = new System.Drawing.Point(90, 49);
      this.K_min.Name = "K_min";
      this.K_min.ReadOnly = true;
      this.K_min.Size = new System.Drawing.Size(129, 22);
      this.K_min.TabIndex = 341;
      this.K_min.Text = "100";
      this.K_min.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
      this.K_min.TextChanged += new System.EventHandler(this.Box_TextChanged);
      this.K_min.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Box_KeyPress);
      this.K_min.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.box_MouseDoubleClick);
      // 
      // K_max
      // 
      this.K_max.BackColor = System.Drawing.Color.LightGray;
      this.K_max.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.K_max.Cursor = System.Windows.Forms.Cursors.Hand;
      this.K_max.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
      this.K_max.ForeColor = System.Drawing.Color.Black;
      this.K_max.Location = new System.Drawing.Point(90, 3);
      this.K_max.Name = "K_max";
      this.K_max.ReadOnly = true;
      this.K_max.Size = new System.Drawing.Size(129, 22);
      this.K_max.TabIndex = 340;
      this.K_max.Text = "100";
      this.K_max.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
      this.K_max.TextChanged += new System.EventHandler(this.Box_TextChanged);
      this.K_max.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Box_KeyPress);
      this.K_max.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.box_MouseDoubleClick);
      // 
      // FormSetK
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.BackColor = System.Drawing.Color.LightSteelBlue;
      this.ClientSize = new System.Drawing.Size(222, 97);
      this.Controls.Add(this.K_value);
      this.Controls.Add(this.K_step);
      this.Controls.Add(this.K_min);
      this.Controls.Add(this.K_max);
      this.Controls.Add(this.panel1);
      this.Name = "FormSetK";
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
      this.Text = "FormSettings";
      this.Deactivate += new System.EventHandler(this.FormSetK_Deactivate);
      this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormSetK_FormClosed);
      this.Load += new System.EventHandler(this.FormSetK_Load);
      this.panel1.ResumeLayout(false);
      this.panel1.PerformLayout();
      this.ResumeLayout(false);
      this.PerformLayout();

    }

    #endregion

    private System.Windows.Forms.Label label_max;
    private System.Windows.Forms.Label label_value;
    private System.Windows.Forms.Label label_min;
    private System.Windows.Forms.Label label_step;
    private System.Windows.Forms.Panel panel1;
    private EditBox K_value;
    private EditBox K_step;
    private EditBox K_min;
    private EditBox K_max;

  }
}
