using System;
using System.Reflection;
using System.Windows.Forms;
using base5;

namespace base5.Tests
{
    // Drives FormBoard as a user does: builds the form as the program does, shows it,
    // lets its timers tick, calls its private handlers by name.
    public static class FormRunner
    {
        public static FormBoard Start()
        {
            FormBoard form = new FormBoard();
            form.Show();
            Pump(300);
            return form;
        }

        // Runs the message loop for a while. A loop that ends by a timer, not DoEvents until the
        // queue is empty: on a busy machine the 20 ms status timer can keep the queue from ever
        // emptying.
        public static void Pump(int milliseconds)
        {
            ApplicationContext loop = new ApplicationContext();
            Timer stop = new Timer() { Interval = Math.Max(1, milliseconds) };
            stop.Tick += (s, e) => { stop.Stop(); loop.ExitThread(); };
            stop.Start();
            Application.Run(loop);
            stop.Dispose();
        }

        public static object Call(object target, string method, params object[] args)
        {
            MethodInfo m = target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public);
            return m.Invoke(target, args);
        }

        // The mouse at the middle of a grid's cell (row -1: the column's header), through the grid's
        // own input: OnMouseDown, or OnMouseMove and the like.
        public static void MouseAt(DataGridView grid, int column, int row, MouseButtons button, string input = "OnMouseDown")
        {
            System.Drawing.Rectangle r = grid.GetCellDisplayRectangle(column, row, false);
            typeof(Control).GetMethod(input, BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(grid, new object[] { new MouseEventArgs(button, 1, r.X + r.Width / 2, r.Y + r.Height / 2, 0) });
        }

        public static T Field<T>(object target, string name)
        {
            FieldInfo f = target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public);
            if (f != null) return (T)f.GetValue(target);
            PropertyInfo p = target.GetType().GetProperty(name, BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public);
            return (T)p.GetValue(target);
        }
    }
}
