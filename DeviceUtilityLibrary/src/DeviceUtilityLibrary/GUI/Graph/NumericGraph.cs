/*
 * A graph control fixed to the numeric mode of its GraphControl base.
 */
using System.Windows.Forms;

namespace DeviceUtilityLibrary.GUI.Graph
{
    public class NumericGraph : GraphControl
    {
        public NumericGraph()
            : base(GraphMode.NUMERIC)
        { }
    }
}
