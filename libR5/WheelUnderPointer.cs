using System.Reflection;
using System.Windows.Forms;

namespace libR5
{
    /// <summary>
    /// Gives the mouse wheel to the control under the pointer, as WinForms does. Mono hands the
    /// wheel to the focused control and its parents only (to no control when none has the focus),
    /// so a control that takes no focus (a button, a picture box, a panel) never gets it. Mono
    /// dispatches the message it read, whatever a filter changes in it: the wheel is delivered here,
    /// through the control's own WndProc (its parents get it from there as usual), and the message
    /// is dropped. A wheel over the control that gets it anyway, or outside that control's window
    /// (the active window's when no control has the focus), goes Mono's way.
    /// </summary>
    public class WheelUnderPointer : IMessageFilter
    {
        const int WM_MOUSEWHEEL = 0x020A;
        static readonly MethodInfo wndProc = typeof(Control).GetMethod("WndProc", BindingFlags.Instance | BindingFlags.NonPublic);

        public bool PreFilterMessage(ref Message m)
        {
            if (m.Msg != WM_MOUSEWHEEL) return false;
            Control receiver = Control.FromHandle(m.HWnd);
            // the deepest visible, enabled control under the pointer in the receiver's window (the active
            // one when no control has the focus)
            Control target = null, child = receiver != null ? receiver.TopLevelControl : Form.ActiveForm;
            while (child != null)
            {
                target = child;
                child = target.GetChildAtPoint(target.PointToClient(Control.MousePosition), GetChildAtPointSkip.Invisible | GetChildAtPointSkip.Disabled);
            }
            if (target == null || target == receiver || !target.RectangleToScreen(target.ClientRectangle).Contains(Control.MousePosition)) return false;
            wndProc.Invoke(target, new object[] { Message.Create(target.Handle, m.Msg, m.WParam, m.LParam) });
            return true;
        }
    }
}
