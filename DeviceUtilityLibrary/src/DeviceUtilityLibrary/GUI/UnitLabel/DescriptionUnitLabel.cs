/*
 * Label whose text is its Description followed by the handler's unit in square brackets; the text
 * is rebuilt only when updateUnit runs, not when Description is set.
 */
namespace DeviceUtilityLibrary.GUI.UnitLabel
{
    public class DescriptionUnitLabel : UnitLabel
    {
        protected string a_osDescription = "";

        public string Description
        {
            set { a_osDescription = value; }
            get { return a_osDescription; }
        }

        public DescriptionUnitLabel()
        {
            Text = "";
        }

        public override void updateUnit()
        {
            Text = a_osDescription;

            if (a_oUnitHandler != null)
            {
                // Example: description Pressure with unit bar gives "Pressure [bar]"; without a
                // unit handler, the text is the description alone.
                Text += " [" + a_oUnitHandler.getUnit(a_osUnitId) + "]";
            }
        }
    }
}
