/*
 * Maps float values linearly to pixel positions along a graph axis and picks a grid step for it.
 * getScaleWidth tries the steps 0.002, 0.005, 0.01, 0.02 and so on, and returns the first that
 * splits the range into more than one part and fewer than the number of parts the pixel length
 * allows. getOffset uses that step to place the first grid line, and transformValue and
 * transformValueBack convert in both directions with the stretch and pixel length kept by the base
 * class.
 */
using System;

namespace DeviceUtilityLibrary.GUI.Graph
{
    public class AxisNumeric : Axis
    {        
        public AxisNumeric(AxisOrientation p_enOrientation, AxisPosition p_enPosition)
            : base(p_enOrientation, p_enPosition)
        {
        }       

        public override string getScaleValue(float p_fScaleValue)
        {
            return p_fScaleValue.ToString(a_osNumberFormat);
        }

        public override float getScaleWidth(int p_iPixel)
        {
            float fRange = Math.Abs(MaxValue - MinValue);

            // The pixel devision for scaling.
            int iScalePart = (int)((float)p_iPixel / a_iScaleDensity);

            // Scaling sequence
            int iBaseNumber = 1;
            int iExp = -3;
            double dScaleWidth;

            // Find scaling.
            do
            {
                switch (iBaseNumber)
                {
                    case 1:
                        iBaseNumber = 2;
                        break;

                    case 2:
                        iBaseNumber = 5;
                        break;

                    case 5:
                        iBaseNumber = 1;
                        iExp += 1;
                        break;
                }

                dScaleWidth = Math.Pow(10, iExp) * iBaseNumber;

                // Example: with range 10 and p_iPixel / a_iScaleDensity equal to 5, every step up
                // to 2 gives 5 or more parts, so 5 is the first step that fits (2 parts) and is
                // returned.
                if (fRange / dScaleWidth > 1 && fRange / dScaleWidth < iScalePart)
                {
                    return (float)dScaleWidth;
                }
            }
            while (Math.Pow(10.0, iExp) * iBaseNumber < fRange);            

            // Reached when no step fits before the step grows past the range, for example with a
            // zero range, where the loop stops after trying 0.002; callers then get 0 as the step.
            return 0;
        }

        // Refer to base class.
        public override float getOffset(int p_iPixel)
        {
            float fWidth = getScaleWidth(p_iPixel);
            // Distance from MinValue to the next multiple of the step in the direction of the
            // axis. A step of 0 gives NaN.
            float fOffset = Math.Abs(MinValue % fWidth);
            // A rising axis with positive MinValue, or a falling axis with MinValue at or below
            // zero, has a remainder that points backward, so it is turned into the forward
            // distance: MinValue 3 on a rising axis with step 5 gives remainder 3 and offset 2,
            // which puts the first line at 5.
            if ((fOffset != 0) && ((MinValue > 0) == (MinValue < MaxValue)))
                fOffset = fWidth - fOffset;
            return fOffset;
        }

        // Refer to base class.
        public override int transformValue(float p_fValue, bool p_bShift)
        {
            // a_fStretch is pixels per value unit, so MinValue 0 with stretch 2 maps value 10 to
            // pixel 20; the cast truncates toward zero.
            int iPixelPosition = (int)((p_fValue - MinValue) * a_fStretch);

            // Shifting mirrors the position so that MinValue lands on the last pixel; with a
            // length of 100, pixel 20 becomes 79.
            if (p_bShift)
                iPixelPosition = -iPixelPosition + a_iPixelLength - 1;
            
            return iPixelPosition;
        }

        // Refer to base class.
        protected override float transformValueBack(int p_iPixelPosition, bool p_bShift)
        {
            // The mirroring is undone first so that this stays the inverse of transformValue,
            // apart from that method's truncation.
            if (p_bShift)
                p_iPixelPosition = -p_iPixelPosition + a_iPixelLength - 1;

            float fValue = (p_iPixelPosition / a_fStretch) + MinValue;

            return fValue;
        }
    }
}
