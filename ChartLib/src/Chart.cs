/*
 * Draws onto a GDI+ Graphics through a Transform that converts between three coordinate systems:
 * user values, page units with 100 across the width, and device pixels. DefineXAxes and
 * DefineYAxes set the user-to-page scaling and origin, so they are called before drawing in user
 * units. Most drawing calls also come in a form that takes a signal number and first multiplies x
 * by that signal's XScal and y by its YScal. MoveTo, LineTo and DrawLine share one current pen
 * position held in device pixels, so calls in user units and in page units can be chained.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace ChartLib
{
    public class Chart
    {

        #region Attributes

        private Form chartView;
        private string name = "Chart";
        private Transform transform = new Transform();
        private Graphics g;
        private XAxes xAxes;
        private YAxes yAxes;
        /// <summary>
        /// Null until assigned through Signals; DrawScalingFactors then returns without drawing.
        /// </summary>
        private Signals signals;
        //temporary values
        private PointF penPos = new PointF(0, 0);
        /// <summary>
        /// pen and arrowPen are shared by all drawing calls. They keep whatever SetPen, DrawSinus
        /// or MarkUsePageUnits last set.
        /// </summary>
        private Pen pen = new Pen(Color.Black, 1);
        private Pen arrowPen = new Pen(Color.Black, 1);
        /// <summary>
        /// Used only by the labelled DrawVector: the first text character in 12 point, the rest in
        /// 10 point as a subscript.
        /// </summary>
        private Font fontNormal = new Font("Times", 12);
        private Font fontSubScript = new Font("Times", 10);

        #endregion

        #region Constructors
        public Chart(Form form)
        {
            chartView = form;
            g = form.CreateGraphics();
            Init(form.Width, form.Height);
        }

        public Chart(PictureBox pb)
        {
            g = pb.CreateGraphics();
            Init(pb.Width, pb.Height);
        }
        /// <summary>
        /// The parameters come as height then width, while Init takes width then height.
        /// </summary>
        public Chart(Graphics gDev, int devHeight, int devWidth)
        {
            g = gDev;
            Init(devWidth, devHeight);
        }
        #endregion

        #region Properties

        public Form ChartView
        {
            get { return chartView; }
        }

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        public XAxes XAxes
        {
            get { return xAxes; }
        }

        public YAxes YAxes
        {
            get { return yAxes; }
        }

        public Transform Transform
        {
            get { return transform; }
        }

        public Graphics GraphicsDev
        {
            get { return g; }
            set { g = value; }
        }

        public Signals Signals
        {
            get { return signals; }
            set { signals = value; }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Page width is fixed at 100 units and page height follows the device aspect ratio, e.g.
        /// 800 by 600 pixels gives a page of 100 by 75. The arrow cap on arrowPen is 3.6 wide and 5
        /// high, smaller than the 5 by 5 cap on the axis pen.
        /// </summary>
        private void Init(int devWidth, int devHeight)
        {
            g.SmoothingMode = SmoothingMode.HighQuality;
            transform.DevWidth = devWidth;
            transform.DevHeight = devHeight;
            transform.PageWidth = 100;
            transform.PageHeight = 100 * transform.DevHeight / transform.DevWidth;
            transform.X0User = 0;
            transform.Y0User = 0;
            arrowPen.EndCap = LineCap.Custom;
            using (AdjustableArrowCap cap = new AdjustableArrowCap(3.6F, 5.0F, true))
            {
                arrowPen.CustomEndCap = cap;
            }
            arrowPen.StartCap = LineCap.Flat;
        }
        #region Text&Position

        /// <summary>
        /// Writes one legend entry per used signal, starting at page (10, 98), with two entries per
        /// row 40 page units apart and each new row 4 page units lower. Unused signals are skipped
        /// and take no place. Each entry gives the signal value per user unit, the reciprocal of
        /// the scale, e.g. XScal 1000 with unit "s" reads "1 Unit = 1 ms". When onlyX is false, the
        /// y value follows after a slash.
        /// </summary>
        public void DrawScalingFactors(bool onlyX)
        {
            if (signals == null) return;
            string strText;
            double x, y;
            int counts = signals.Count;
            x = 10;
            y = 98;
            int k = 0;
            for (int i = 0; i < counts; i++)
            {
                if (signals[i].IsUsed == false)
                {
                    continue;
                }
                string s = Helper.Format(1 / signals[i].XScal, signals[i].XUnit);
                strText = string.Format("{0}: 1 Unit = {1}",
                  signals[i].Name, s);

                if (onlyX==false)
                {
                    s = Helper.Format(1 / signals[i].YScal, signals[i].YUnit);
                    strText += string.Format(" / {0}", s);
                }
                this.DrawStringUsePageUnits(strText, 10, signals[i].Color, x, y);
                k++;
                x += 40;
                if (k % 2 == 0)
                {
                    x = 10;
                    y -= 4;
                }
            }
        }

        /// <summary>
        /// Changes the line pen and the arrow pen together, so a later DrawVector also uses this
        /// width.
        /// </summary>
        public void SetPen(Color color, float width)
        {
            pen.Color = color;
            pen.Width = width;
            arrowPen.Color = color;
            arrowPen.Width = width;
        }

        public void SetOrigin(double x0, double y0)
        {
            transform.SetOrigin(x0, y0);
        }
        /// <summary>
        /// Only moves the stored pen position and draws nothing. x and y are user values, converted
        /// to device pixels at once.
        /// </summary>
        public void MoveTo(double x,double y)
        {
            float xd = transform.UserToDevX((float)x);
            float yd = transform.UserToDevY((float)y);
            this.penPos = new PointF(xd, yd);
        }
        /// <summary>
        /// The signal number indexes Signals. A number past the end returns null there and the
        /// scaling line throws, and a null Signals throws as well. The same holds for every signal
        /// overload except DrawVector and DrawSinus, which fall back to unscaled black.
        /// </summary>
        public void MoveTo(int signalNr, double x, double y)
        {
            x *= signals[signalNr].XScal;
            y *= signals[signalNr].YScal;
            this.MoveTo(x, y);
        }
        public void MoveToUsePageUnits(double x, double y)
        {
            float xd = transform.PageToDevX((float)x);
            float yd = transform.PageToDevY((float)y);
            this.penPos = new PointF(xd, yd);
        }
        /// <summary>
        /// Draws from the stored device position to (x, y) with the shared pen and makes that point
        /// the new position, so successive calls trace a connected polyline.
        /// </summary>
        public void LineTo(double x, double y)
        {
            float xd = transform.UserToDevX((float)x);
            float yd = transform.UserToDevY((float)y);
            PointF point = new PointF(xd, yd);
            g.DrawLine(pen, penPos, point);
            penPos = point;
        }
        public void LineTo(int signalNr, double x, double y)
        {
            x *= signals[signalNr].XScal;
            y *= signals[signalNr].YScal;
            LineTo (x, y);

        }
       
        /// <summary>
        /// x and y are page units. Because the stored position is in pixels, this can follow a
        /// MoveTo given in user units.
        /// </summary>
        public void LineToUsePageUnits(double x,double y)
        {
            float xd = transform.PageToDevX((float)x);
            float yd = transform.PageToDevY((float)y);
            PointF point = new PointF(xd, yd);
            g.DrawLine(pen, penPos, point);
            penPos = point;
        }

        /// <summary>
        /// The centre is in user units but the radius is in device pixels, so the dot keeps its
        /// size whatever the axis scaling. It is always filled black, whatever SetPen chose.
        /// </summary>
        public void Circle(double x, double y, double radius)
        {
            float xd = transform.UserToDevX((float)x);
            float yd = transform.UserToDevY((float)y);
            g.FillEllipse(Brushes.Black,(float)(xd-radius),(float)(yd-radius),(float)(2*radius),(float)(2*radius));
        }
        public void Circle(int signalNr, double x, double y, double radius) 
        {
            x *= signals[signalNr].XScal;
            y *= signals[signalNr].YScal;
            Circle(x, y, radius);
        }

        //types: 0:X,1:Circle,2:Rect;
        public void MarkUsePageUnits(float x,float y,int type)
        {
            // Type 0 draws an X of two diagonals reaching 1 page unit each way from the point,
            // type 1 an unfilled 4-pixel circle in the current pen, and type 2 a filled 6-pixel
            // black square. Any other value draws nothing.
            switch (type)
            {
                case 0: //draw an x
                    // Any colour chosen with SetPen is replaced by black here, so SetPen is needed
                    // again before coloured lines.
                    pen.Color=Color.Black;
                    pen.Width=2;
                    this.MoveToUsePageUnits(x-1,y-1);
                    this.LineToUsePageUnits(x+1,y+1);
                    this.MoveToUsePageUnits(x+1,y-1);
                    this.LineToUsePageUnits(x-1,y+1);
                    break;
                case 1: //circle
                    g.DrawEllipse(pen,transform.PageToDevX(x)-2,transform.PageToDevY(y)-2,4,4);
                    break;
                case 2: //rectangle
                    float size=6;
                    g.FillRectangle(Brushes.Black,transform.PageToDevX(x)-size/2,transform.PageToDevY(y)-size/2,size,size);
                    break;
            }
        }

        /// <summary>
        /// Converts to page units and hands over to MarkUsePageUnits, so mark sizes stay fixed in
        /// page units or pixels rather than scaling with the axes.
        /// </summary>
        public void Mark(double x, double y, int type)
        {

            float xp = transform.UserToPageX((float)x);
            float yp = transform.UserToPageY((float)y);

            this.MarkUsePageUnits(xp,yp,type);
        }

        public void Mark(int signalNr, double x, double y, int type)
        {
            x *= signals[signalNr].XScal;
            y *= signals[signalNr].YScal;
            Mark(x, y, type);
        }
        
        public void DrawLine(double x, double y)
        {
            float xd = transform.UserToDevX((float)x);
            float yd = transform.UserToDevY((float)y);
            PointF point = new PointF(xd, yd);
            g.DrawLine(pen, penPos, point);
            penPos = point;
        }

        public void DrawLine(int signalNr, double x, double y)
        {
            x *= signals[signalNr].XScal;
            y *= signals[signalNr].YScal;
            DrawLine(x, y);
        }

        public void DrawLineUsePageUnits(double x, double y)
        {
            float xd = transform.PageToDevX((float)x);
            float yd = transform.PageToDevY((float)y);
            PointF point = new PointF(xd, yd);
            g.DrawLine(pen, penPos, point);
            penPos = point;

        }
        /// <summary>
        /// The text's top left corner is placed at the point. A Times New Roman font of the given
        /// size is created and disposed on each call.
        /// </summary>
        public void DrawString(string text, int fontSize, double x, double y)
        {
            DrawString(text, fontSize, Color.Black, x, y);
        }

        public void DrawString(int signalNr, string text, int fontSize, double x, double y)
        {
            x *= signals[signalNr].XScal;
            y *= signals[signalNr].YScal;
            DrawString(text, fontSize, x, y);
        }

        public void DrawString(string text, int fontSize, Color color, double x, double y)
        {

            float xd = transform.UserToDevX((float)x);
            float yd = transform.UserToDevY((float)y);
            PointF point = new PointF(xd, yd);
            using (Font font = new Font("Times New Roman", fontSize))
            using (SolidBrush brush = new SolidBrush(color))
            {
                g.DrawString(text, font, brush, point);
            }
        }

        public void DrawString(int signalNr, string text, int fontSize, Color color, double x, double y)
        {
            x *= signals[signalNr].XScal;
            y *= signals[signalNr].YScal;
            DrawString(text, fontSize, color, x, y);
        }

        /// <summary>
        /// Page-unit counterpart of DrawString; Axes.Draw uses it for the axis caption.
        /// </summary>
        public void DrawStringUsePageUnits(string text, int fontSize, double x, double y)
        {
            DrawStringUsePageUnits(text, fontSize, Color.Black, x, y);

        }
        public void DrawStringUsePageUnits(string text, int fontSize, Color color, double x, double y)
        {

            float xd = transform.PageToDevX((float)x);
            float yd = transform.PageToDevY((float)y);
            PointF point = new PointF(xd, yd);
            using (Font font = new Font("Times New Roman", fontSize))
            using (SolidBrush brush = new SolidBrush(color))
            {
                g.DrawString(text, font, brush, point);
            }
        }


        #endregion

        #region Axes

        /// <summary>
        /// Replaces any earlier x axis. The axis y0 becomes the transform's Y0User, and the x
        /// scaling is axis length over value range, e.g. length 80 for 0 to 10 gives 8 page units
        /// per user unit. If xmax equals xmin, the division yields an infinite factor.
        /// </summary>
        public void DefineXAxes(double x0, double y0, double length, double xmin, double xmax, double dx)
        {
            this.xAxes = new XAxes(this);
            xAxes.Define((float)x0, (float)y0, (float)length, (float)xmin, (float)xmax, (float)dx);
            transform.Y0User = (float)y0;
            transform.UserToPageXProp = (float)(length / (xmax - xmin));
        }

        /// <summary>
        /// Needs DefineXAxes first; until then xAxes is null.
        /// </summary>
        public void DrawXAxes()
        {
            this.xAxes.Draw();
        }

        /// <summary>
        /// Mirrors DefineXAxes: the axis x0 becomes X0User, and the y scaling is length over (ymax
        /// - ymin).
        /// </summary>
        public void DefineYAxes(double x0, double y0, double length, double ymin, double ymax, double dy)
        {
            this.yAxes = new YAxes(this);
            yAxes.Define((float)x0, (float)y0, (float)length, (float)ymin, (float)ymax, (float)dy);
            transform.X0User = (float)x0;
            transform.UserToPageYProp = (float)(length / (ymax - ymin));
        }

        public void DrawYAxes()
        {
            this.yAxes.Draw();
        }

        #endregion

        #region Vectors
        /// <summary>
        /// (x, y) is the vector's extent, added to the start (x0, y0); it is not an end point. Both
        /// are in user units. The arrow pen keeps the given colour afterwards.
        /// </summary>
        public void DrawVector(double x0, double y0, double x, double y, Color color)
        {
            float xd = transform.UserToDevX((float)x0);
            float yd = transform.UserToDevY((float)y0);
            float xd2 = transform.UserToDevX((float)(x0 + x));
            float yd2 = transform.UserToDevY((float)(y0 + y));
            arrowPen.Color = color;
            g.DrawLine(arrowPen, xd, yd, xd2, yd2);
        }

        /// <summary>
        /// Text must not be empty, since its first character is taken. The rest, if any, is drawn
        /// smaller, 5 pixels lower and 3 pixels closer, as a subscript, e.g. "U1" gives U with a
        /// subscript 1. Signals must hold at least two entries, because the colour is compared with
        /// signal 1's, and arrows in that colour are drawn one pixel lower.
        /// </summary>
        public void DrawVector(double x0, double y0, double x, double y, Color color, string text)
        {
            float xd = transform.UserToDevX((float)x0);
            float yd = transform.UserToDevY((float)y0);
            float xd2 = transform.UserToDevX((float)(x0 + x));
            float yd2 = transform.UserToDevY((float)(y0 + y));
            if (color == signals[1].Color)
            {
                yd += 1;
                yd2 += 1;
            }
            arrowPen.Color = color;
            g.DrawLine(arrowPen, xd, yd, xd2, yd2);
            float xp, yp;
            float f = 0.6F;
            xp = xd + f * (xd2 - xd);
            yp = yd + f * (yd2 - yd);

            // The label is anchored at 60 percent of the arrow. When both components have the same
            // sign it goes 2 pixels below that point, otherwise 18 pixels above; a zero component
            // counts as a differing sign.
            if (x * y > 0)
            {
                yp += 2;
            }
            else
            {
                yp -= 18;
            }

            string left = text.Substring(0, 1);
            SolidBrush brush = new SolidBrush(color);
            g.DrawString(left, fontNormal, brush, xp, yp);
            if (text.Length > 1)
            {
                string right = text.Substring(1);
                SizeF size = g.MeasureString(left, fontNormal);

                g.DrawString(right, fontSubScript, brush,
                    xp + size.Width - 3, yp + 5);
            }
            brush.Dispose();

        }

        /// <summary>
        /// The second point is passed on as the vector's extent and scaled like the start. With no
        /// signals, or a signal number past the end, the vector is drawn unscaled in black instead
        /// of failing.
        /// </summary>
        public void DrawVector(int signalNr, double x1, double y1, double x2, double y2)
        {
            Color color = Color.Black;
            if (signals != null && signalNr < signals.Count)
            {
                x1 *= signals[signalNr].XScal;
                y1 *= signals[signalNr].YScal;
                x2 *= signals[signalNr].XScal;
                y2 *= signals[signalNr].YScal;
                color = signals[signalNr].Color;
            }
            DrawVector(x1, y1, x2, y2, color);
        }

        public void DrawVector(int signalNr, double x1, double y1, double x2, double y2, string text)
        {
            Color color = Color.Black;
            if (signals != null && signalNr < signals.Count)
            {

                x1 *= signals[signalNr].XScal;
                y1 *= signals[signalNr].YScal;
                x2 *= signals[signalNr].XScal;
                y2 *= signals[signalNr].YScal;
                color = signals[signalNr].Color;
            }
            DrawVector(x1,y1,x2,y2,color,text);
        }
        #endregion


        #region Waveforms
        /// <summary>
        /// Plots ys·sin(w·x + phase) with phase in degrees, as 50 straight segments from xmin. xmax
        /// must exceed xmin: with equal bounds delta is 0 and the loop never ends. Because x grows
        /// by repeated addition, the last segment can stop just short of xmax. The pen ends black
        /// at width 1, whatever it was before.
        /// </summary>
        public void DrawSinus(double ys, double w, double phase, double xmin, double xmax, string text, Color color)
        {
            this.SetPen(color, 2);
            double x = xmin;
            double y;
            double delta = (xmax - xmin) / 50;
            y = ys * Math.Sin(w * xmin + Math.PI * phase / 180);
            this.MoveTo(xmin, y);
            for (x = xmin; x <= xmax; x += delta)
            {
                y = ys * Math.Sin(w * x + phase * Math.PI / 180);
                this.LineTo(x, y);
            }

            // After the loop, x is the first step past the end, so the label goes one step further
            // right, at 1.2 times the last y drawn.
            this.DrawString(text, 10, color, x + delta, 1.2 * y);
            this.SetPen(Color.Black, 1);
        }

        /// <summary>
        /// Scales the x range and the amplitude by the signal but not w, which then applies to the
        /// scaled x.
        /// </summary>
        public void DrawSinus(int signalNr, double ys, double w, double phase, double xmin, double xmax, string text)
        {
            Color color = Color.Black;
            if (signals != null && signalNr < signals.Count)
            {
                xmin *= signals[signalNr].XScal;
                xmax *= signals[signalNr].XScal;
                ys *= signals[signalNr].YScal;
                color = signals[signalNr].Color;
            }
            DrawSinus(ys, w, phase, xmin, xmax, text, color);
        }
        #endregion
        #endregion
    }
}
