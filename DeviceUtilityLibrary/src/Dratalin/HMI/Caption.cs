/*
 * Text display that also stores where its caption is placed, Top by default; the Placement setter
 * calls NotifyControl after storing the new value, while the constructors set the field directly
 * without that call.
 */
using System.Drawing;

namespace Dratalin.HMI
{
	public class Caption : TextDisplay
	{
		private CaptionPlacement m_placement;

		public	Caption()
		{			
			m_placement	= CaptionPlacement.Top;			
		}

		public	Caption(bool visible, CaptionPlacement placement,  string text, Font font,  Color color ) : base( visible, text, font, color )
		{		
			m_placement	= placement;			
			
		}

		public CaptionPlacement Placement
		{
			get { return(m_placement); }
			set 
				{
				m_placement = value; NotifyControl();
				}
		}

	}
}
