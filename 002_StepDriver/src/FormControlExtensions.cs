/*
 * Runs an action on the thread that owns the control: from any other thread it goes through
 * Control.Invoke, which waits until the action has finished, and otherwise the action runs at
 * once.
 */
using System;
using System.Windows.Forms;

namespace StepDriver
{
    public static class FormControlExtensions
    {
        public static void InvokeIfRequired(this Control control,Action action)
        {
            if (control.InvokeRequired)
            {
                control.Invoke((MethodInvoker)delegate ()
                {
                    action.Invoke();
                });
            }
            else
            {
                action.Invoke();
            }
        }
    }
}
