using System;

namespace DeviceUtilityLibrary.GUI.Graph
{
	/// <summary>
	/// Summary description for XYDataFloatArray.
	/// </summary>
	public class XYDataFloatArray : IXYData
	{
		/// <summary>
		/// Row i holds one point: column 0 is x and column 1 is y.
		/// </summary>
		private float[,]  a_afFloatArray;
		private Int32	  a_iLength;

		public float[,] Array
		{
			get
			{
				return a_afFloatArray;
			}
		}

		/// <summary>
		/// Values start at zero and are filled through Array. Count is fixed at construction.
		/// </summary>
		public XYDataFloatArray(Int32 p_iLenght)
		{
			this.a_afFloatArray	= new float[p_iLenght, 2];
			this.a_iLength		= p_iLenght;
		}

		/// <summary>
		/// The lenght of the dataset
		/// </summary>
		public Int32 Count
		{
			get
			{
				return a_iLength;
			}
		}

		/// <summary>
		/// a x value
		/// </summary>
		/// <param name="p_iIndex">the index</param>
		/// <returns>the x-coordinate</returns>
		public object getX(Int32 p_iIndex)
		{
			// The x value is returned boxed as a float.
			return a_afFloatArray[p_iIndex,0];
		}
		
		/// <summary>
		/// the y value for the passed index
		/// </summary>
		/// <param name="p_iIndex">the index</param>
		/// <returns>the y-value</returns>
		public float getY(Int32 p_iIndex)
		{
			return a_afFloatArray[p_iIndex,1];
		}
	}
}
