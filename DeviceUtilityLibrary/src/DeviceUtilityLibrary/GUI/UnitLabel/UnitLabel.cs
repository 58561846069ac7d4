/*
 * Label whose text is the unit name for its UnitID, fetched from one IUnitHandler that all
 * UnitLabels share through a static field. The same handler converts values to and from that unit,
 * and with no handler set, values pass through unchanged.
 */
using System.Windows.Forms;

namespace DeviceUtilityLibrary.GUI.UnitLabel
{
	/// <summary>
	/// Summary description for UnitLabel.
	/// </summary>
	public class UnitLabel : System.Windows.Forms.Label
	{
		static protected IUnitHandler a_oUnitHandler = null;
		
		public static IUnitHandler UnitHandler
		{
			get
			{
				return a_oUnitHandler;
			}
			set
			{
				// Labels that already exist keep their text until their next updateUnit call, such
				// as when their UnitID is set again.
				a_oUnitHandler = value;
			}
		}
		
		protected string a_osUnitId = "";
		
		public string UnitID
		{
			get
			{
				return a_osUnitId;
			}

			set
			{
				a_osUnitId = value;
				updateUnit();
			}
			
		} // end of Property UnitID
				
				
		public UnitLabel()
		{
			base.Text = "";
		}
		
		
		public virtual void updateUnit()
		{
			if (a_oUnitHandler != null)
			{
				base.Text = a_oUnitHandler.getUnit(a_osUnitId);
			}
		}
		
		
		public float convertToUnit(float p_fOriginalValue)
		{
			return ((a_oUnitHandler != null)
					? a_oUnitHandler.convertToUnit(UnitID, p_fOriginalValue)
					: p_fOriginalValue);
		}
		
		
		public float convertFromUnit(float p_fConvertedValue)
		{
			return ((a_oUnitHandler != null)
					? a_oUnitHandler.convertFromUnit(UnitID, p_fConvertedValue)
					: p_fConvertedValue);
		}	
	}
}
