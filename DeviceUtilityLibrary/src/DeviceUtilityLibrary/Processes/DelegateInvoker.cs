/*
 * Calls a delegate through reflection, using the public BeginInvoke or Invoke method of its
 * runtime type. MethodInfo.Invoke wraps errors from the delegate in TargetInvocationException, and
 * the catch rethrows them unchanged.
 */
using System;

namespace DeviceUtilityLibrary.Processes
{
  public class DelegateInvoker
  {
    #region class members
    protected static string a_sBeginInvokeName = "BeginInvoke";
    protected static string a_sInvokeName = "Invoke";
    #endregion class members

    #region class properties
    public static bool ThrowsWrappingExceptionOnCatch
    {
      get
      {
        return true;
      }
    }
    #endregion class properties

    #region class methods
    /// <summary>
    /// BeginInvoke takes the delegate's parameters followed by a callback and a state object, so
    /// p_oaArgs must include those two.
    /// </summary>
    public static void AsyncInvokeDelegate(Delegate p_oDelegate, params Object[] p_oaArgs)
    {
      p_oDelegate.GetType().GetMethod(a_sBeginInvokeName).Invoke(p_oDelegate, p_oaArgs);
    }

    public static void SyncInvokeDelegate(Delegate p_oDelegate, params Object[] p_oaArgs)
    {
      try
      {
        p_oDelegate.GetType().GetMethod(a_sInvokeName).Invoke(p_oDelegate, p_oaArgs);
      }
      catch (System.Exception)
      {
        throw;
      }
    }
    #endregion class methods
  }
}
