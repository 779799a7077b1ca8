/*
 * Supports a GPS scatter plot. Small data holders carry map scaling, raw integer fixes and
 * UTC/satellite panel values, and GetPositionLLA turns a raw fix into degrees and metres-style
 * doubles. PlotImage draws into a fixed 2000x2000 off-screen bitmap whose centre stands for the
 * client control's centre, then copies a centred window of it onto the control. Initialize must
 * run before DrawAxes, DrawData or DrawRing, which use the bitmap without a null check. Clear does
 * nothing until then.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace PriraLor
{
    /// <summary>
    /// Defaults give a 1:1 ratio, zero bounds and zero offsets, and m_Rect starts as a new
    /// PictureBox that has not been added to any form.
    /// </summary>
    public class CVGPSMapInfo{
        public double m_dXRatio;
        public double m_dYRatio;
        public int m_lLatMax;
        public int m_lLatMin;
        public int m_lLonMax;
        public int m_lLonMin;
        public PictureBox m_Rect;
        public int m_nXOffset;
        public int m_nYOffset;


        public CVGPSMapInfo()
        {
            m_dXRatio = 1;
            m_dYRatio = 1;
            m_lLatMax = 0;
            m_lLatMin = 0;
            m_lLonMax = 0;
            m_lLonMin = 0;
            m_Rect = new PictureBox();
            m_nXOffset = 0;
            m_nYOffset = 0;
        }
    };

    /// <summary>
    /// Fixed-point integers as GetPositionLLA reads them: latitude and longitude in millionths of a
    /// degree, HDOP and VDOP in hundredths.
    /// </summary>
    public class CScatterPlotPosition { // ScatterPlotPosition
        public int m_lLatitude;
        public int m_lLongitude;
        public int m_lAltitude;
        public int m_lHDOP;
        public int m_lVDOP;

        public CScatterPlotPosition(int lLat, int lLon, int lAlt, int lHDOP, int lVDOP) {
            m_lLatitude = lLat;
            m_lLongitude = lLon;
            m_lAltitude = lAlt;
            m_lHDOP = lHDOP;
            m_lVDOP = lVDOP;
        }
        public CScatterPlotPosition(){
            m_lLatitude = 0;
            m_lLongitude = 0;
            m_lAltitude = 0;
            m_lHDOP = 0;
            m_lVDOP = 0;

        }
    };

    /// <summary>
    /// Both constructors leave m_dHDOP and m_dVDOP at their default of 0. Only GetPositionLLA sets
    /// them.
    /// </summary>
    public class CGPSPositionLLA{
        public double m_dLatitude;
        public double m_dLongitude;
        public double m_dAltitude;
        public double m_dHDOP;
        public double m_dVDOP;

        public CGPSPositionLLA(double dLat, double dLon, double dAlt) {
            m_dLatitude = dLat;
            m_dLongitude = dLon;
            m_dAltitude = dAlt;
        }

        public CGPSPositionLLA() {
            m_dLatitude = 0;
            m_dLongitude = 0;
            m_dAltitude = 0;
        }

        /// <summary>
        /// Scales each integer field of plotPos into a new object, for example latitude 37123456
        /// becomes 37.123456 and HDOP 150 becomes 1.5.
        /// </summary>
        public static CGPSPositionLLA GetPositionLLA(CScatterPlotPosition plotPos){

            CGPSPositionLLA posLLA = new CGPSPositionLLA();

            posLLA.m_dLatitude = plotPos.m_lLatitude / 1000000.0;
            posLLA.m_dLongitude = plotPos.m_lLongitude / 1000000.0;
            // Dividing by a million and multiplying by 1000 nets a division by 1000, so 125000
            // becomes 125.0.
            posLLA.m_dAltitude = plotPos.m_lAltitude/1000000.0*1000;
            posLLA.m_dHDOP = plotPos.m_lHDOP / 100.0;
            posLLA.m_dVDOP = plotPos.m_lVDOP / 100.0;
            return posLLA;
        }
    };

    public class CScatterPlotPanel
    {
        public int m_UTCHr;
        public int m_UTCMin;
        public int m_UTCSec;
        public int m_SVTracked;

        public CScatterPlotPanel(int hour, int min, int sec, int svTracked)
        {
            m_UTCHr = hour;
            m_UTCMin = min;
            m_UTCSec = sec;
            m_SVTracked = svTracked;
        }
        public CScatterPlotPanel() { 
            m_UTCHr = 0;
            m_UTCMin = 0;
            m_UTCSec = 0;
            m_SVTracked = 0;
        }
    };

    class PlotImage : IDisposable
    {
        private System.Drawing.Bitmap m_bitMap;
        private Point plotCenter;

        public PlotImage(){
            m_bitMap = null;
        }

        /// <summary>
        /// Releases the current bitmap if there is one. The field keeps its reference, so
        /// Initialize assigns a new bitmap straight after calling this.
        /// </summary>
        void DisposeBitmap()
        {
            if (m_bitMap != null)
            {
                m_bitMap.Dispose();

            }
        }

        public void Initialize()
        {
            // The centre is the middle of the 2000x2000 bitmap, so client points up to 1000 pixels
            // from the control's centre fit.
            plotCenter = new Point(1000, 1000); // not related to actual control's size.
            // Disposes any earlier bitmap so that calling Initialize again does not leave the old
            // one unreleased.
            DisposeBitmap();
            m_bitMap = new Bitmap(2000, 2000 );
            System.Drawing.Graphics graph = System.Drawing.Graphics.FromImage(m_bitMap);
            // Clear uses the same Info colour, so a cleared plot matches a fresh one.
            graph.Clear(System.Drawing.SystemColors.Info);
            graph.Dispose();
        }

        public void Clear()
        {
            if (m_bitMap != null)
            {
                System.Drawing.Graphics graph = System.Drawing.Graphics.FromImage(m_bitMap);
                graph.Clear(System.Drawing.SystemColors.Info);
                graph.Dispose();
            }
        }

        /// <summary>
        /// Draws a gray cross across the whole bitmap through the centre. It then draws a brown
        /// cross sized to the client control: for a 400x300 client, the horizontal arm runs from x
        /// 800 to 1200 and the vertical arm from y 850 to 1150.
        /// </summary>
        public void DrawAxes(PictureBox clientRect, System.Drawing.Pen pen)
        {
            System.Drawing.Graphics graph = System.Drawing.Graphics.FromImage(m_bitMap);
            
            System.Drawing.Pen scatterPlotPen = new System.Drawing.Pen(System.Drawing.Brushes.Gray);

            graph.DrawLine(scatterPlotPen, new Point(0, plotCenter.Y), new Point(plotCenter.X * 2, plotCenter.Y)); // horizontal
            graph.DrawLine(scatterPlotPen, new Point(plotCenter.Y, 0), new Point(plotCenter.Y, plotCenter.Y * 2)); // vertical

           
            Point leftpoint = new Point(0, 0);
            Point rightpoint = new Point(0, 0);
            Point topPoint = new Point(0, 0);
            Point bottomPoint = new Point(0, 0);

            int clientWidth = clientRect.Width;
            int clientHeight = clientRect.Height;

            leftpoint.X = (int)(plotCenter.X - clientWidth / 2 + clientWidth * 0);
            leftpoint.Y = plotCenter.Y;

            rightpoint.X = (int)(plotCenter.X + clientWidth / 2 - clientWidth * 0);
            rightpoint.Y = plotCenter.Y;

            topPoint.X = plotCenter.X;
            topPoint.Y = (int)(plotCenter.Y - clientHeight / 2 + clientHeight * 0);

            bottomPoint.X = plotCenter.X;
            bottomPoint.Y = (int)(plotCenter.Y + clientHeight / 2 - clientHeight * 0);

            System.Drawing.Pen axesPen = new System.Drawing.Pen(System.Drawing.Brushes.Brown);

            axesPen.Width = 1;

            graph.DrawLine(axesPen, leftpoint, rightpoint); // horizontal
            graph.DrawLine(axesPen, topPoint, bottomPoint); // vertical
            axesPen.Dispose();
            scatterPlotPen.Dispose();
            graph.Dispose();

        }

        /// <summary>
        /// coordX and coordY are client-pixel positions. Subtracting half the client size and
        /// adding plotCenter moves the client centre onto the bitmap centre. The -2 centres a 5x5
        /// square on the point: a 400x300 client with point (200,150) fills 998..1002 on both axes.
        /// </summary>
        public void DrawData(PictureBox clientRect, int coordX, int coordY, System.Drawing.SolidBrush brDot)
        {
            System.Drawing.Rectangle imagerect;
            int clientWidth = clientRect.Width;
            int clientHeight = clientRect.Height;

            imagerect = new Rectangle(coordX - clientWidth / 2 + plotCenter.X - 2, coordY - clientHeight / 2 + plotCenter.Y - 2, 5, 5);

            System.Drawing.Graphics graph = System.Drawing.Graphics.FromImage(m_bitMap);
            graph.FillRectangle(brDot, imagerect);
            graph.Dispose();

        }

        /// <summary>
        /// A circle of the given radius in pixels around the centre, labelled at its top right.
        /// </summary>
        public void DrawRing(PictureBox clientRect, int radius, System.Drawing.Pen pen, string label)
        {
            System.Drawing.Graphics graph = System.Drawing.Graphics.FromImage(m_bitMap);
            graph.DrawEllipse(pen, plotCenter.X - radius, plotCenter.Y - radius, 2 * radius, 2 * radius);
            // 0.71 is about cos 45°, so the label starts at the circle's upper-right point. It is
            // raised by one font height so the text sits above that point.
            graph.DrawString(label, clientRect.Font, System.Drawing.Brushes.Gray, plotCenter.X + radius * 0.71F, plotCenter.Y - radius * 0.71F - clientRect.Font.Height);
            graph.Dispose();
        }

        /// <summary>
        /// marginPercentage is a fraction of the client size, split equally between the two sides.
        /// For a 400x300 client and 0.1, the margin is 40x30 and displayRect is (20,15,360,270).
        /// The source window is (820,865,360,270) around plotCenter, copied pixel for pixel without
        /// scaling.
        /// </summary>
        public void ShowImage(System.Drawing.Graphics clientGraphics, System.Drawing.Rectangle clientRect, double marginPercentage)
        {
            Size margin = new Size((int)(clientRect.Width * marginPercentage), (int)(clientRect.Height * marginPercentage));

            Rectangle displayRect= new Rectangle(
					margin.Width/2, margin.Height/2,
					clientRect.Width - margin.Width, clientRect.Height - margin.Height );

            Rectangle sizeRect = new Rectangle(
                plotCenter.X - displayRect.Width / 2, plotCenter.Y - displayRect.Height / 2,
                displayRect.Width, displayRect.Height);

            clientGraphics.DrawImage(m_bitMap,displayRect,sizeRect, GraphicsUnit.Pixel );
        }

        #region IDisposable Members


        /// <summary>
        /// Only the managed bitmap is released, and only when called with disposing true from
        /// Dispose().
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Free other state (managed objects).
                if (m_bitMap != null)
                {
                    this.m_bitMap.Dispose();

                }
            }
        }

    

        /// <summary>
        /// Disposes the bitmap through Dispose(true) and suppresses finalization for this object.
        /// </summary>
        public void Dispose()
        {
            // Dispose of unmanaged resources.
            Dispose(true);
            // Suppress finalization.
            GC.SuppressFinalize(this);
        }

        #endregion

    }

   
}
