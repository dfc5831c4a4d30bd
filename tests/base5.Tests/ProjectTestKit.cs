using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using libR5;

namespace base5.Tests
{
    // Helpers of the project, history and element tests: project files of their own in the work
    // folders, answers to the message windows, private members by exact signature, and keys,
    // clicks and mouse drags sent through the X server as a user's.
    public static class ProjectTestKit
    {
        // Two boards (0 and 2) with a scenario each, a variable, a constant and a port.
        public const string SampleText =
            "<#device#>\nnumber: 0\nscenario:\nV1 = 1\n#>\n" +
            "<#device#>\nnumber: 2\nscenario:\nR1 = V1\nK1 = 2\n#>\n" +
            "<#element#>\nbrief: V1\nkind: variable\ndevice: 0\ncomment: speed\n#>\n" +
            "<#element#>\nbrief: K1\nkind: constant\ndevice: 2\ncomment: limit\nKvalue: 50\n#>\n" +
            "<#element#>\nbrief: R1\nkind: OUT_digit\ndevice: 2\ncomment: pump\nunit: bin\n#>\n";

        public static string ProjectFile(string name)
        {
            return Work.FolderPROJECTS + name + PROJECT.fileExtention_project;
        }

        public static void WriteProject(string name, string text)
        {
            Work.directory_place = Application.StartupPath;
            Work.createWorkDirectoriesIfNecessary();
            File.WriteAllText(ProjectFile(name), text, Encoding.Default);
        }

        public static void Delete(params string[] paths)
        {
            foreach (string path in paths)
                if (File.Exists(path)) File.Delete(path);
        }

        public static void DeleteProjects(params string[] names)
        {
            foreach (string name in names)
                Delete(ProjectFile(name), Work.FolderArchiveDeleted + name + PROJECT.fileExtention_project,
                    Work.FolderArchiveDeleted + PROJECT.autoSaveSign + name + PROJECT.fileExtention_project);
        }

        // Starts the form on the named project, written from the text: the config names it as the
        // last project, so the form opens it as at a program start. (The work folders are shared
        // with other tests, whose projects this library may not read yet.)
        public static FormBoard StartWith(string name, string text)
        {
            WriteProject(name, text);
            OP.writeParametersListToGeneralConfigFile(new[] { name, "0" }, "project:");
            FormBoard form = FormRunner.Start();
            // another test may have written the config meanwhile
            if (form.Project.Name != name) PickProject(form, name);
            return form;
        }

        public static void PickProject(FormBoard form, string name)
        {
            var menu = (ContextMenuStrip)FormRunner.Call(form, "CreateProjectSelectionMenu");
            foreach (ToolStripItem item in menu.Items)
                if (item.Text == name) Invoke(form, "selectProjectItem_Click", menu, new ToolStripItemClickedEventArgs(item));
            FormRunner.Pump(50);
        }

        static Func<string, Reply> answer;
        static Timer answerTimer;
        static Form answered;

        // Answers the message windows as a user does: while set, a timer clicks the button of
        // each open mWindow that the function gives for its message, or closes the window when
        // it has no such button.
        public static Func<string, Reply> AutoAnswer
        {
            set
            {
                answer = value;
                if (answerTimer == null)
                {
                    answerTimer = new Timer { Interval = 20 };
                    answerTimer.Tick += (s, e) => AnswerOpenWindow();
                }
                answerTimer.Stop();
                if (value != null) answerTimer.Start();
            }
        }

        static void AnswerOpenWindow()
        {
            foreach (Form w in Application.OpenForms)
                if (w is mWindow && w.Visible && w != answered)
                {
                    answered = w;
                    Reply reply = answer(w.Controls.OfType<Label>().First().Text);
                    Button b = w.Controls.OfType<Button>().FirstOrDefault(x => (Reply)x.Tag == reply);
                    if (b != null) b.PerformClick();
                    else w.Close();
                    return;
                }
        }

        // Closes the form without questions and without leaving its project in the config.
        public static void Finish(FormBoard form)
        {
            AutoAnswer = text => Reply.No;
            if (form.Visible) form.Close();
            AutoAnswer = null;
            // Mono hides a closed form without disposing it: its timers are stopped so that they
            // do not tick in later tests.
            foreach (FieldInfo f in typeof(FormBoard).GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public))
                if (f.FieldType == typeof(Timer)) ((Timer)f.GetValue(form)).Stop();
            FormRunner.Pump(50);
        }

        public static void Invoke(object target, string method, params object[] args)
        {
            Type[] types = Array.ConvertAll(args, a => a.GetType());
            MethodInfo m = null;
            foreach (MethodInfo candidate in target.GetType().GetMethods(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public))
            {
                if (candidate.Name != method) continue;
                ParameterInfo[] ps = candidate.GetParameters();
                if (ps.Length != args.Length) continue;
                bool fits = true;
                for (int i = 0; i < ps.Length; i++)
                    if (args[i] != null && !ps[i].ParameterType.IsAssignableFrom(types[i])) fits = false;
                if (fits) m = candidate;
            }
            try
            {
                m.Invoke(target, args);
            }
            catch (TargetInvocationException e)
            {
                throw e.InnerException;
            }
        }

        public static void Set(object target, string name, object value)
        {
            const BindingFlags all = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;
            FieldInfo f = target.GetType().GetField(name, all);
            if (f != null) f.SetValue(target, value);
            else target.GetType().GetProperty(name, all).SetValue(target, value);
        }

        public static T Get<T>(object target, string name)
        {
            return FormRunner.Field<T>(target, name);
        }

        public static MouseEventArgs Click(MouseButtons button)
        {
            return new MouseEventArgs(button, 1, 0, 0, 0);
        }

        #region Keys on the X server
        [DllImport("libX11.so.6")]
        static extern IntPtr XOpenDisplay(IntPtr name);
        [DllImport("libX11.so.6")]
        static extern byte XKeysymToKeycode(IntPtr display, IntPtr keysym);
        [DllImport("libX11.so.6")]
        static extern int XSync(IntPtr display, bool discard);
        [DllImport("libX11.so.6")]
        static extern int XSetInputFocus(IntPtr display, IntPtr focus, int revertTo, IntPtr time);
        [DllImport("libXtst.so.6")]
        static extern int XTestFakeKeyEvent(IntPtr display, uint keycode, bool down, IntPtr delay);
        [DllImport("libXtst.so.6")]
        static extern int XTestFakeMotionEvent(IntPtr display, int screen, int x, int y, IntPtr delay);
        [DllImport("libXtst.so.6")]
        static extern int XTestFakeButtonEvent(IntPtr display, uint button, bool down, IntPtr delay);

        static IntPtr display;

        // Types the text on the X server into the form's focused control, as a user does: each key
        // ('\r' is Return) is held while the form handles it, the modifier (an X keysym) around them.
        public static void Type(Form form, string text, int modifier = 0)
        {
            if (display == IntPtr.Zero) display = XOpenDisplay(IntPtr.Zero);
            XSetInputFocus(display, form.Handle, 1, IntPtr.Zero);
            Key(modifier, true);
            foreach (char c in text)
            {
                Key(c == '\r' ? 0xFF0D : c, true);
                Key(c == '\r' ? 0xFF0D : c, false);
            }
            Key(modifier, false);
        }

        static void Key(int keysym, bool down)
        {
            if (keysym == 0) return;
            XTestFakeKeyEvent(display, XKeysymToKeycode(display, (IntPtr)keysym), down, IntPtr.Zero);
            XSync(display, false);
            FormRunner.Pump(50);
        }

        // Mono's part of a click in the program outside its menus: they close. Menus earlier tests
        // left open would keep the keyboard.
        public static void CloseMenus()
        {
            typeof(ToolStripManager).GetMethod("FireAppClicked", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, null);
        }

        // A click of the X pointer's button (1 left, 3 right; 4 and 5 turn the wheel up and down) in the
        // middle of the control or of a part of it.
        public static void Click(Control control, uint button = 1, Rectangle part = default(Rectangle))
        {
            Hover(control, 50, part);
            foreach (bool down in new[] { true, false })
            {
                XTestFakeButtonEvent(display, button, down, IntPtr.Zero);
                XSync(display, false);
                FormRunner.Pump(50);
            }
        }

        // The X pointer moved to the middle of the control or of a part of it, and resting there for a while.
        public static void Hover(Control control, int milliseconds, Rectangle part = default(Rectangle))
        {
            if (display == IntPtr.Zero) display = XOpenDisplay(IntPtr.Zero);
            if (part.IsEmpty) part = control.ClientRectangle;
            Point p = control.PointToScreen(new Point(part.X + part.Width / 2, part.Y + part.Height / 2));
            XTestFakeMotionEvent(display, -1, p.X, p.Y, IntPtr.Zero);
            XSync(display, false);
            FormRunner.Pump(milliseconds);
        }
        #endregion

        #region Pointer
        public static Point CellOnScreen(DataGridView grid, int column, int row)
        {
            // the part on screen (Mono lays out a column shown by a mode switch at the next resize)
            Rectangle r = Rectangle.Intersect(grid.GetCellDisplayRectangle(column, row, false), grid.ClientRectangle);
            return grid.PointToScreen(new Point(r.X + r.Width / 2, r.Y + r.Height / 2));
        }

        // Drags with the left button from one screen point to another as real X pointer events
        // (Control held if asked), a step each 30 ms from a timer, which ticks on inside the drag
        // loop that the program runs meanwhile. Returns whether the program's DoDragDrop came back
        // within 5 s of the release; if not, the form's timers are stopped, Escape pressed (which
        // ends Mono's drag loops) and the form hidden (no more painting), so that the test fails
        // rather than hangs.
        public static bool Drag(Form form, Point from, Point to, bool control = false)
        {
            if (display == IntPtr.Zero) display = XOpenDisplay(IntPtr.Zero);
            uint ctrl = XKeysymToKeycode(display, (IntPtr)0xFFE3), esc = XKeysymToKeycode(display, (IntPtr)0xFF1B);
            var loop = new ApplicationContext();
            var timer = new Timer { Interval = 30 };
            int step = 0;
            bool back = true;
            timer.Tick += (s, e) =>
            {
                int i = step++;
                if (i == 0 && control) XTestFakeKeyEvent(display, ctrl, true, IntPtr.Zero);
                if (i <= 10) XTestFakeMotionEvent(display, -1, from.X + (to.X - from.X) * Math.Max(0, i - 2) / 8, from.Y + (to.Y - from.Y) * Math.Max(0, i - 2) / 8, IntPtr.Zero);
                if (i == 1 || i == 11) XTestFakeButtonEvent(display, 1, i == 1, IntPtr.Zero);
                if (i == 11 && control) XTestFakeKeyEvent(display, ctrl, false, IntPtr.Zero);
                XSync(display, false);
                // the loop is ended from its own level only: a nested loop (Mono's drag loop, the
                // DoEvents that ends it) would take the end for its own
                bool inDrag = Environment.StackTrace.Contains("DoDragDrop");
                if (i > 11 && !inDrag) { timer.Stop(); loop.ExitThread(); }
                else if (i == 180)
                {
                    back = false;
                    foreach (FieldInfo f in form.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public))
                        if (f.FieldType == typeof(Timer)) ((Timer)f.GetValue(form)).Stop();
                    XTestFakeKeyEvent(display, esc, true, IntPtr.Zero);
                    XTestFakeKeyEvent(display, esc, false, IntPtr.Zero);
                    XSync(display, false);
                    form.Hide();
                }
            };
            timer.Start();
            Application.Run(loop);
            timer.Dispose();
            FormRunner.Pump(50);
            return back;
        }
        #endregion
    }
}
