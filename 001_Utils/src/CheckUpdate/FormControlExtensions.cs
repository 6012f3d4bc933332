/*
 * Runs an action on the thread that owns the control, using a blocking Invoke when the caller is
 * on another thread.
 */
using System;
using System.Windows.Forms;
namespace CheckUpdate
{
    public static class FormControlExtensions
    {
        public static void InvokeIfRequired(this Control control, Action action)
        {
            if (control.InvokeRequired)
            {
                control.Invoke(new MethodInvoker(action));
            }
            else
            {
                action();
            }
        }
    }

}
