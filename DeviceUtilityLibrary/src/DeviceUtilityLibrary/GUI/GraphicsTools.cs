/*
 * Static drawing helpers paint filled shapes onto a Graphics the caller supplies: rounded
 * rectangles with one corner size or one size per corner, arrows pointing right or down, and
 * triangles in four directions. Each method builds its own SolidBrush from the given colour and
 * disposes it before returning. The arrow and triangle methods also create and dispose their own
 * Pen. The Graphics, and the Pen passed to the rounded-rectangle methods, stay owned by the
 * caller. All halving and thirding uses integer division, so odd sizes round down.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Timers;

namespace DeviceUtilityLibrary.GUI
{
    class GraphicsTools
    {
        /// <summary>
        /// Builds the shape from four straight edges, four full corner ellipses of p_oSize (each
        /// filled, then outlined), and finally a filled octagon joining the ends of the straight
        /// edges. The octagon must be filled last because it paints over the inner parts of each
        /// ellipse outline, leaving only the outer arcs as rounded corners. Example: rectangle
        /// (0,0,100,50) with size 20x20 gives octagon points (10,1), (90,1), (100,10), (100,40),
        /// (90,50), (10,50), (1,40), (1,10), and a top-right ellipse at (80,0,20,20).
        /// </summary>
        public static void drawRoundedRectangle( Graphics p_oGraphics, Pen p_oPen, Color p_oColor, Rectangle p_oRectangle, Size p_oSize )
        {
            Point[] l_aPoints = new Point[ 8 ];

            l_aPoints[ 0 ].X = p_oRectangle.Left + p_oSize.Width / 2;
            // The top and left octagon points are inset by one pixel so the fill stops short of
            // the top and left edge lines drawn with the pen. The right and bottom points sit on
            // Right and Bottom themselves.
            l_aPoints[ 0 ].Y = p_oRectangle.Top + 1;

            // Corner sizes are used as given. If p_oSize.Width is wider than the rectangle, this
            // point falls left of point 0 and the top edge and octagon fold over.
            l_aPoints[ 1 ].X = p_oRectangle.Right - p_oSize.Width / 2;
            l_aPoints[ 1 ].Y = p_oRectangle.Top + 1;

            l_aPoints[ 2 ].X = p_oRectangle.Right;
            l_aPoints[ 2 ].Y = p_oRectangle.Top + p_oSize.Height / 2;

            l_aPoints[ 3 ].X = p_oRectangle.Right;
            l_aPoints[ 3 ].Y = p_oRectangle.Bottom - p_oSize.Height / 2;

            l_aPoints[ 4 ].X = p_oRectangle.Right - p_oSize.Width / 2;
            l_aPoints[ 4 ].Y = p_oRectangle.Bottom;

            l_aPoints[ 5 ].X = p_oRectangle.Left + p_oSize.Width / 2;
            l_aPoints[ 5 ].Y = p_oRectangle.Bottom;

            l_aPoints[ 6 ].X = p_oRectangle.Left + 1;
            l_aPoints[ 6 ].Y = p_oRectangle.Bottom - p_oSize.Height / 2;

            l_aPoints[ 7 ].X = p_oRectangle.Left + 1;
            l_aPoints[ 7 ].Y = p_oRectangle.Top + p_oSize.Height / 2;

            // The interior takes p_oColor while every outline uses the caller's pen, so border and
            // fill can differ in colour.
            Brush l_oBrush = new SolidBrush( p_oColor );

            // top horizontal line
            p_oGraphics.DrawLine( p_oPen,
                p_oRectangle.Left + p_oSize.Width / 2, p_oRectangle.Top,
                p_oRectangle.Right - p_oSize.Width / 2, p_oRectangle.Top );

            // top right corner
            p_oGraphics.FillEllipse( l_oBrush,
                p_oRectangle.Right - p_oSize.Width, p_oRectangle.Top, p_oSize.Width, p_oSize.Height );
            p_oGraphics.DrawEllipse( p_oPen,
                p_oRectangle.Right - p_oSize.Width, p_oRectangle.Top, p_oSize.Width, p_oSize.Height );

            // right vertical line
            p_oGraphics.DrawLine( p_oPen,
                p_oRectangle.Right, p_oRectangle.Top + p_oSize.Height / 2,
                p_oRectangle.Right, p_oRectangle.Bottom - p_oSize.Height / 2 );

            // bottom right corner                
            p_oGraphics.FillEllipse( l_oBrush,
                p_oRectangle.Right - p_oSize.Width, p_oRectangle.Bottom - p_oSize.Height, p_oSize.Width, p_oSize.Height );
            p_oGraphics.DrawEllipse( p_oPen,
                p_oRectangle.Right - p_oSize.Width, p_oRectangle.Bottom - p_oSize.Height, p_oSize.Width, p_oSize.Height );

            // bottom horizonting line
            p_oGraphics.DrawLine( p_oPen, p_oRectangle.Right - p_oSize.Width / 2, p_oRectangle.Bottom, p_oRectangle.Left + p_oSize.Width / 2, p_oRectangle.Bottom );

            // bottom left corner
            p_oGraphics.FillEllipse( l_oBrush,
                p_oRectangle.Left, p_oRectangle.Bottom - p_oSize.Height, p_oSize.Width, p_oSize.Height );
            p_oGraphics.DrawEllipse( p_oPen,
                p_oRectangle.Left, p_oRectangle.Bottom - p_oSize.Height, p_oSize.Width, p_oSize.Height );

            // left vertical line
            p_oGraphics.DrawLine( p_oPen,
                p_oRectangle.Left, p_oRectangle.Bottom - p_oSize.Height / 2,
                p_oRectangle.Left, p_oRectangle.Top + p_oSize.Height / 2 );

            // top left corner                
            p_oGraphics.FillEllipse( l_oBrush,
                p_oRectangle.Left, p_oRectangle.Top, p_oSize.Width, p_oSize.Height );
            p_oGraphics.DrawEllipse( p_oPen,
                p_oRectangle.Left, p_oRectangle.Top, p_oSize.Width, p_oSize.Height );


            p_oGraphics.FillPolygon( l_oBrush, l_aPoints );

            l_oBrush.Dispose();
        }



        /// <summary>
        /// Uses the same construction as the single-size overload. Each corner ellipse, and the
        /// ends of the two straight edges meeting it, use that corner's own size. Example: on
        /// (0,0,100,50) with top-left 20x20 and top-right 10x10, the top edge runs from x 10 to x
        /// 95 and the first two octagon points are (10,1) and (95,1).
        /// </summary>
        public static void drawRoundedRectangle( Graphics p_oGraphics, Pen p_oPen, Color p_oColor, Rectangle p_oRectangle, Size p_oSizeTopLeft, Size p_oSizeTopRight, Size p_oSizeBottomLeft, Size p_oSizeBottomRight )
        {
            Point[] l_aPoints = new Point[ 8 ];

            l_aPoints[ 0 ].X = p_oRectangle.Left + p_oSizeTopLeft.Width / 2;
            l_aPoints[ 0 ].Y = p_oRectangle.Top + 1;

            l_aPoints[ 1 ].X = p_oRectangle.Right - p_oSizeTopRight.Width / 2;
            l_aPoints[ 1 ].Y = p_oRectangle.Top + 1;

            l_aPoints[ 2 ].X = p_oRectangle.Right;
            l_aPoints[ 2 ].Y = p_oRectangle.Top + p_oSizeTopRight.Height / 2;

            l_aPoints[ 3 ].X = p_oRectangle.Right;
            l_aPoints[ 3 ].Y = p_oRectangle.Bottom - p_oSizeBottomRight.Height / 2;

            l_aPoints[ 4 ].X = p_oRectangle.Right - p_oSizeBottomRight.Width / 2;
            l_aPoints[ 4 ].Y = p_oRectangle.Bottom;

            l_aPoints[ 5 ].X = p_oRectangle.Left + p_oSizeBottomLeft.Width / 2;
            l_aPoints[ 5 ].Y = p_oRectangle.Bottom;

            l_aPoints[ 6 ].X = p_oRectangle.Left + 1;
            l_aPoints[ 6 ].Y = p_oRectangle.Bottom - p_oSizeBottomLeft.Height / 2;

            l_aPoints[ 7 ].X = p_oRectangle.Left + 1;
            l_aPoints[ 7 ].Y = p_oRectangle.Top + p_oSizeTopLeft.Height / 2;

            Brush l_oBrush = new SolidBrush( p_oColor );

            // top horizontal line
            p_oGraphics.DrawLine( p_oPen,
                p_oRectangle.Left + p_oSizeTopLeft.Width / 2, p_oRectangle.Top,
                p_oRectangle.Right - p_oSizeTopRight.Width / 2, p_oRectangle.Top );

            // top right corner
            p_oGraphics.FillEllipse( l_oBrush,
                p_oRectangle.Right - p_oSizeTopRight.Width, p_oRectangle.Top, p_oSizeTopRight.Width, p_oSizeTopRight.Height );
            p_oGraphics.DrawEllipse( p_oPen,
                p_oRectangle.Right - p_oSizeTopRight.Width, p_oRectangle.Top, p_oSizeTopRight.Width, p_oSizeTopRight.Height );

            // right vertical line
            p_oGraphics.DrawLine( p_oPen,
                p_oRectangle.Right, p_oRectangle.Top + p_oSizeTopRight.Height / 2,
                p_oRectangle.Right, p_oRectangle.Bottom - p_oSizeBottomRight.Height / 2 );

            // bottom right corner                
            p_oGraphics.FillEllipse( l_oBrush,
                p_oRectangle.Right - p_oSizeBottomRight.Width, p_oRectangle.Bottom - p_oSizeBottomRight.Height, p_oSizeBottomRight.Width, p_oSizeBottomRight.Height );
            p_oGraphics.DrawEllipse( p_oPen,
                p_oRectangle.Right - p_oSizeBottomRight.Width, p_oRectangle.Bottom - p_oSizeBottomRight.Height, p_oSizeBottomRight.Width, p_oSizeBottomRight.Height );

            // bottom horizonting line
            p_oGraphics.DrawLine( p_oPen, p_oRectangle.Right - p_oSizeBottomRight.Width / 2, p_oRectangle.Bottom, p_oRectangle.Left + p_oSizeBottomLeft.Width / 2, p_oRectangle.Bottom );

            // bottom left corner
            p_oGraphics.FillEllipse( l_oBrush,
                p_oRectangle.Left, p_oRectangle.Bottom - p_oSizeBottomLeft.Height, p_oSizeBottomLeft.Width, p_oSizeBottomLeft.Height );
            p_oGraphics.DrawEllipse( p_oPen,
                p_oRectangle.Left, p_oRectangle.Bottom - p_oSizeBottomLeft.Height, p_oSizeBottomLeft.Width, p_oSizeBottomLeft.Height );

            // left vertical line
            p_oGraphics.DrawLine( p_oPen,
                p_oRectangle.Left, p_oRectangle.Bottom - p_oSizeBottomLeft.Height / 2,
                p_oRectangle.Left, p_oRectangle.Top + p_oSizeTopLeft.Height / 2 );

            // top left corner                
            p_oGraphics.FillEllipse( l_oBrush,
                p_oRectangle.Left, p_oRectangle.Top, p_oSizeTopLeft.Width, p_oSizeTopLeft.Height );
            p_oGraphics.DrawEllipse( p_oPen,
                p_oRectangle.Left, p_oRectangle.Top, p_oSizeTopLeft.Width, p_oSizeTopLeft.Height );


            p_oGraphics.FillPolygon( l_oBrush, l_aPoints );

            l_oBrush.Dispose();
        }

        /// <summary>
        /// Draws a right-pointing block arrow as one seven-point polygon. (p_iX, p_iY) is the
        /// middle of the tail end, p_iLength the distance to the tip, and p_iSize the full height
        /// of the head. The shaft takes the first two thirds of the length and the head takes the
        /// rest. The shaft is inset by p_iSize / 3 from the head's top and bottom.
        /// </summary>
        public static void drawHorizontalArrow( Graphics p_oGraphics, Color p_oColor, int p_iX, int p_iY, int p_iLength, int p_iSize )
        {
            SolidBrush l_oBrush = new SolidBrush( p_oColor );
            Pen l_oPen = new Pen( p_oColor, 1f );

            int l_iThird1 = p_iSize / 3;
            int l_iThird3 = p_iLength / 3;
            // The shaft length is what remains after the head's third, so rounding loss goes to
            // the shaft: length 31 gives a head of 10 and a shaft of 21.
            int l_iThird2 = p_iLength - l_iThird3;

            Point[] l_aPointArray = new Point[ 7 ];
            // Example: p_iX 0, p_iY 50, length 30, size 12 give third1 4 and shaft 20. The points
            // are (0,48), (20,48), (20,44), (30,50), (20,56), (20,52), (0,52): a 4-pixel shaft, a
            // head from y 44 to 56, and the tip on the centre line at (30,50).
            l_aPointArray[ 0 ] = new Point( p_iX, p_iY - p_iSize / 2 + l_iThird1 );
            l_aPointArray[ 1 ] = new Point( p_iX + l_iThird2, p_iY - p_iSize / 2 + l_iThird1 );
            l_aPointArray[ 2 ] = new Point( p_iX + l_iThird2, p_iY - p_iSize / 2 );
            l_aPointArray[ 3 ] = new Point( p_iX + p_iLength, p_iY - p_iSize / 2 + p_iSize / 2 );
            l_aPointArray[ 4 ] = new Point( p_iX + l_iThird2, p_iY + p_iSize / 2 );
            l_aPointArray[ 5 ] = new Point( p_iX + l_iThird2, p_iY + p_iSize / 2 - l_iThird1 );
            l_aPointArray[ 6 ] = new Point( p_iX, p_iY + p_iSize / 2 - l_iThird1 );

            // Filling and then outlining in the same colour with a one-pixel pen paints the
            // polygon's border pixels as well as its interior.
            p_oGraphics.FillPolygon( l_oBrush, l_aPointArray );
            p_oGraphics.DrawPolygon( l_oPen, l_aPointArray );

            l_oPen.Dispose();
            l_oBrush.Dispose();
        }

        /// <summary>
        /// Draws the same arrow as drawHorizontalArrow with the axes swapped. (p_iX, p_iY) is the
        /// centre of the tail at the top, and the tip is at (p_iX, p_iY + p_iLength), pointing
        /// down. Example: p_iX 50, p_iY 0, length 30, size 12 give a shaft from x 48 to 52 ending
        /// at y 20, and a head spanning x 44 to 56.
        /// </summary>
        public static void drawVerticalArrow( Graphics p_oGraphics, Color p_oColor, int p_iX, int p_iY, int p_iLength, int p_iSize )
        {
            SolidBrush l_oBrush = new SolidBrush( p_oColor );
            Pen l_oPen = new Pen( p_oColor, 1f );

            int l_iThird1 = p_iSize / 3;
            int l_iThird3 = p_iLength / 3;
            int l_iThird2 = p_iLength - l_iThird3;

            Point[] l_aPointArray = new Point[ 7 ];
            l_aPointArray[ 0 ] = new Point( p_iX - p_iSize / 2 + l_iThird1, p_iY );
            l_aPointArray[ 1 ] = new Point( p_iX - p_iSize / 2 + l_iThird1, p_iY + l_iThird2 );
            l_aPointArray[ 2 ] = new Point( p_iX - p_iSize / 2, p_iY + l_iThird2 );

            l_aPointArray[ 3 ] = new Point( p_iX - p_iSize / 2 + p_iSize / 2, p_iY + p_iLength );

            l_aPointArray[ 4 ] = new Point( p_iX + p_iSize / 2, p_iY + l_iThird2 );
            l_aPointArray[ 5 ] = new Point( p_iX + p_iSize / 2 - l_iThird1, p_iY + l_iThird2 );
            l_aPointArray[ 6 ] = new Point( p_iX + p_iSize / 2 - l_iThird1, p_iY );

            p_oGraphics.FillPolygon( l_oBrush, l_aPointArray );
            p_oGraphics.DrawPolygon( l_oPen, l_aPointArray );

            l_oPen.Dispose();
            l_oBrush.Dispose();
        }


        /// <summary>
        /// (p_iX, p_iY) is always the first corner of the base; p_iWidth is the base length and
        /// p_iHeight the distance from base to apex. For UP and DOWN the base runs right from that
        /// corner, with the apex above or below its midpoint. For RIGHT and every other value the
        /// base runs downward; the apex lies to the right for RIGHT and to the left in the final
        /// branch.
        /// </summary>
        public static void drawTriangle( Graphics p_oGraphics, Color p_oColor, int p_iX, int p_iY, int p_iWidth, int p_iHeight, TriangleOrientation p_enOrientation )
        {
            SolidBrush l_oBrush = new SolidBrush( p_oColor );
            Pen l_oPen = new Pen( p_oColor, 1f );

            Point[] l_aPointArray = new Point[ 3 ];

            if ( p_enOrientation == TriangleOrientation.UP )
            {
                l_aPointArray[ 0 ] = new Point( p_iX, p_iY );
                l_aPointArray[ 1 ] = new Point( p_iX + p_iWidth, p_iY );
                l_aPointArray[ 2 ] = new Point( p_iX + p_iWidth / 2, p_iY - p_iHeight );
            }
            else if ( p_enOrientation == TriangleOrientation.DOWN )
            {
                l_aPointArray[ 0 ] = new Point( p_iX, p_iY );
                l_aPointArray[ 1 ] = new Point( p_iX + p_iWidth, p_iY );
                l_aPointArray[ 2 ] = new Point( p_iX + p_iWidth / 2, p_iY + p_iHeight );
            }
            else if ( p_enOrientation == TriangleOrientation.RIGHT )
            {
                // In the sideways cases p_iWidth is measured along Y and p_iHeight along X.
                // Example: RIGHT at (10,10) with width 8 and height 5 gives (10,10), (10,18),
                // (15,14).
                l_aPointArray[ 0 ] = new Point( p_iX, p_iY );
                l_aPointArray[ 1 ] = new Point( p_iX, p_iY + p_iWidth );
                l_aPointArray[ 2 ] = new Point( p_iX + p_iHeight, p_iY + p_iWidth / 2 );
            }
            else
            {
                l_aPointArray[ 0 ] = new Point( p_iX, p_iY );
                l_aPointArray[ 1 ] = new Point( p_iX, p_iY + p_iWidth );
                l_aPointArray[ 2 ] = new Point( p_iX - p_iHeight, p_iY + p_iWidth / 2 );
            }

            p_oGraphics.FillPolygon( l_oBrush, l_aPointArray );
            p_oGraphics.DrawPolygon( l_oPen, l_aPointArray );

            l_oPen.Dispose();
            l_oBrush.Dispose();
        }
    }
}
