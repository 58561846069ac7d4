/*
 * Links a sub-component to the control that shows it. NotifyControl uses reflection to find a
 * public SubComponentChanged method on the control's runtime type and calls it with this
 * component's own Type; with no control or no such method, nothing happens. ReadOnlyDisplay's
 * setters call it after each change.
 */
using System;
using System.Reflection;
using System.Windows.Forms;

namespace Dratalin.HMI
{
  public class ViComponent
  {
    /// <summary>
		/// Constructs the component.
		/// </summary>
		public ViComponent()
		{
		}

		/// <summary>
		/// Gets/sets the control reference of this control.
		/// </summary>
		public Control ControlRef
		{
			get	{ return m_controlRef; }
			set	{ m_controlRef = value; }
		}

		public void NotifyControl()
		{
      if (m_controlRef != null)
      {

        Type controlType = m_controlRef.GetType();

        MethodInfo meth = controlType.GetMethod("SubComponentChanged");

        if (meth != null)
        {
          Object[] parameters = new Object[] { this.GetType() };

          meth.Invoke(m_controlRef, parameters);
        }

      }

		}

		# region Member Variables

    private Control m_controlRef = null;

    # endregion

  }
}
