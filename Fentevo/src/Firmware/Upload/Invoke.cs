/*
 * Runs an action on a control, marshalling it through Invoke when called from a thread other than
 * the control's.
 */
using System;

namespace Fentevo.Firmware.Upload
{
  internal static class Invoke
  {
    public static void InvokeIfRequired<T>(this T control, Action<T> action) where T: System.ComponentModel.ISynchronizeInvoke
    {
      if (control.InvokeRequired)
        control.Invoke(new Action(() => action.Invoke(control)), null);
      else
        action.Invoke(control);
    }//InvokeIfRequired
  }//class
}//namespace
