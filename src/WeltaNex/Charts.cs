/*
 * Turns disk benchmark timings into GDI+ bitmaps. DrawDiagram plots read and write throughput per
 * sample as line curves across a percentage axis, and DrawHistogram draws paired read/write bars
 * in fifteen slots. Callers pass elapsed times in ticks and a transfer size in kilobytes. Each
 * method converts the ticks to seconds, stores them in a per-slot array, and derives MB/s as kByte
 * / 1024 / seconds. Each redraw starts from a fresh bitmap made by the class's DrawBase, rescales
 * to the stored extremes and repaints every stored sample up to the given index. InitDraw must run
 * before any DrawDiagram curve call, because it allocates the arrays.
 */
using System;
using System.Drawing;

namespace WeltaNex
{
    /// <summary>
    /// Keeps read and write durations in seconds, one per sample, and draws throughput curves on a
    /// 635x215 bitmap whose plot area spans x 65 to 615 and y 0 to 200.
    /// </summary>
    class DrawDiagram
    {
        /// <summary>
        /// 繪製硬碟的LBA曲線
        /// </summary>
        public double[] ReadArray;
        public int ReadArrayIndex;
        public long ReadKByte;
        public double[] WriteArray;
        public int WriteArrayIndex;
        public long WriteKByte;
        /// <summary>
        /// Horizontal pixel step between neighbouring samples, set by InitDraw so that ArrayCount
        /// samples span the 550-px plot width.
        /// </summary>
        public float DrawGap;
        //Cell region
        Bitmap chart;
        /// <summary>
        /// Drawing surface over chart. DrawBase replaces it together with chart, and every curve
        /// method paints through it, so DrawBase must have run before anything is drawn.
        /// </summary>
        Graphics chartGraphics;
        /// <summary>
        /// Scratch position reused for each text label.
        /// </summary>
        Point point1;
        Font drawFont;
        /// <summary>
        /// Leaves both sample arrays null; InitDraw allocates them.
        /// </summary>
        public DrawDiagram()
        {
            ReadArrayIndex = 0;
            WriteArrayIndex = 0;
            ReadKByte = 0;
            WriteKByte = 0;
            DrawGap = 0;
        }
        //繪製方格
        public Bitmap DrawBase()
        {
            // The previous sample's Graphics and Font are released; its bitmap may still be shown.
            if (chartGraphics != null) chartGraphics.Dispose();
            if (drawFont != null) drawFont.Dispose();
            // A new bitmap on each call. The left 65 px hold the MB labels and the bottom 15 px
            // hold the percent labels.
            chart = new Bitmap(635, 215);
            chartGraphics = Graphics.FromImage(chart);
            using (var brush = new System.Drawing.Drawing2D.LinearGradientBrush(new Point(65, 0), new Point(65, 200), Color.LightGray, Color.LightSlateGray))
                chartGraphics.FillRectangle(brush, 65, 0, 550, 200);//填色
            chartGraphics.DrawRectangle(Pens.Gray, 65, 0, 550, 200);
            // Vertical gridlines at the quarter points of the 550-px plot (65 + 137.5, 65 + 275
            // and 65 + 412.5), matching the 25, 50 and 75 labels below.
            chartGraphics.DrawLine(Pens.Gray, 340f, 0, 340f, 200);
            chartGraphics.DrawLine(Pens.Gray, 202.5f, 0, 202.5f, 200);
            chartGraphics.DrawLine(Pens.Gray, 477.5f, 0, 477.5f, 200);
            // Horizontal gridlines split the 200-px height into fixed quarters and do not follow
            // the MB scale.
            chartGraphics.DrawLine(Pens.Gray, 65f, 100, 615f, 100);
            chartGraphics.DrawLine(Pens.Gray, 65f, 50, 615f, 50);
            chartGraphics.DrawLine(Pens.Gray, 65f, 150, 615f, 150);

            point1 = new Point(62, 200);
            // Kept in a field because the curve methods write their MB labels with it after
            // calling DrawBase; the next DrawBase disposes it.
            drawFont = new Font("新細明體", 9);
            chartGraphics.DrawString("0", drawFont, Brushes.Gray, point1);
            point1 = new Point(194, 200);
            chartGraphics.DrawString("25", drawFont, Brushes.Gray, point1);
            point1 = new Point(332, 200);
            chartGraphics.DrawString("50", drawFont, Brushes.Gray, point1);
            point1 = new Point(469, 200);
            chartGraphics.DrawString("75", drawFont, Brushes.Gray, point1);
            point1 = new Point(603, 200);
            chartGraphics.DrawString("100%", drawFont, Brushes.Gray, point1);
            return chart;
        }
        /// <summary>
        /// Must run before any curve call. It allocates both arrays with ArrayCount slots and
        /// resets the indexes, so calling it again discards all earlier samples.
        /// </summary>
        public void InitDraw(long ArrayCount)
        {
            ReadArray = new double[ArrayCount];
            ReadArrayIndex = 0;
            WriteArray = new double[ArrayCount];
            WriteArrayIndex = 0;
            // The float literal keeps the gap fractional, since 550 / ArrayCount on a long would
            // truncate. With 200 samples the gap is 2.75 px.
            DrawGap = 550f / ArrayCount;
        }
        /// <summary>
        /// Stores one read sample at index and returns the chart with the read curve redrawn from
        /// sample 0 to index. The current kByte is applied to every stored sample, so all points
        /// are recomputed with it. An index at or past the array length stores nothing and returns
        /// the existing chart.
        /// </summary>
        public Bitmap DrawReadLBA(int index, double value, double kByte)
        {
            double minTime = value;
            double maxTime = value;
            if (index < ReadArray.Length)
            {
                // Ticks to seconds: 5,000,000 ticks become 0.5 s.
                ReadArray[index] = value / TimeSpan.TicksPerSecond;
                // A single point cannot form a segment, so the first sample is only stored. The
                // chart returned is the one DrawBase last made, or null if DrawBase has not run
                // yet.
                if (index == 0)
                {
                    return chart;
                }

                double baseY = 0;
                double baseMaxMB = 0;
                double baseMinMB = 0;
                string maxMB;
                string minMB;

                //偵測所有存下來的minTime與maxTime
                for (int i = 0; i < index + 1; i++)
                {
                    if (i == 0)
                    {
                        minTime = ReadArray[i];
                        maxTime = ReadArray[i];
                    }
                    else
                    {
                        // minTime keeps the smallest stored duration and maxTime the largest.
                        // Throughput is kByte / stored / 1024, so the smallest stored value gives
                        // the top of the scale.
                        if (ReadArray[i] < minTime)
                            minTime = ReadArray[i];
                        if (ReadArray[i] > maxTime)
                            maxTime = ReadArray[i];
                    }
                }

                // Replaces chart and chartGraphics with an empty grid, so the whole curve is
                // painted from scratch on every call.
                DrawBase();
                // Example: with kByte 1024 and stored times 0.25 s and 0.5 s, baseMaxMB is 4 and
                // baseMinMB is 2.
                baseMaxMB = (kByte / minTime) / 1024; //MB
                baseMinMB = (kByte / maxTime) / 1024; //MB
                // For a positive kByte, a zero duration makes kByte / 0 infinite. If both ends are
                // zero, the scale falls back to 0 to 250. If only one end is zero, that bound is
                // set 1e-13 from the finite bound so the range stays nonzero.
                if (minTime == 0 && maxTime == 0)
                {
                    baseMaxMB = 250;
                    baseMinMB = 0;
                }
                else if (minTime == 0)
                {
                    baseMaxMB = baseMinMB + 0.0000000000001;
                }
                else if (maxTime == 0)
                {
                    baseMinMB = baseMaxMB - 0.0000000000001;
                }
                // Equal bounds would make the division below divide by zero, so the minimum drops
                // to 0 and gives a 0-to-max scale.
                if (baseMaxMB == baseMinMB)
                    baseMinMB = 0;
                maxMB = baseMaxMB.ToString("F3");
                minMB = baseMinMB.ToString("F3");

                // The max label goes at the top-left and the min label near the bottom-left, both
                // inside the 65-px margin.
                point1 = new Point(0, 2);
                chartGraphics.DrawString(maxMB + "MB", drawFont, Brushes.Green, point1);
                point1 = new Point(0, 182);
                chartGraphics.DrawString(minMB + "MB", drawFont, Brushes.Green, point1);

                // Pixels per MB/s over a 190-px band. In the example this is 190 / (4 - 2) = 95.
                baseY = 190 / (baseMaxMB - baseMinMB);
                // When every stored time is equal, all points are drawn flat at y 195.
                if (maxTime == minTime)
                    baseY = 0;

                // Draws index segments, each joining sample i to sample i + 1.
                for (int i = 0; i < index; i++)
                {
                    // y = 195 - (MB/s - baseMinMB) * baseY, so baseMinMB lands at y 195 and
                    // baseMaxMB at y 5. In the example, 0.25 s is 4 MB/s and maps to 195 - 2 * 95
                    // = 5.
                    float DrawRead1 = 195 - (float)(((kByte /ReadArray[i]) / 1024 - baseMinMB)*baseY);
                    float DrawRead2 = 195 - (float)(((kByte /ReadArray[i +1]) / 1024 - baseMinMB)*baseY);
                    // x = 65 + DrawGap * i. With 200 samples at 2.75 px, sample 199 sits at x
                    // 612.25.
                    float DrawRead01 = DrawGap * i + 65;
                    float DrawRead02 = DrawGap * (i + 1) + 65;

                    chartGraphics.DrawLine(Pens.Blue, DrawRead01, DrawRead1, DrawRead02, DrawRead2);
                }
            }

            return chart;
        }
        /// <summary>
        /// Write counterpart of DrawReadLBA, using WriteArray and a red pen; its scaling, edge
        /// cases and coordinates match step for step.
        /// </summary>
        public Bitmap DrawWriteLBA(int index, double value, double kByte)
        {
            double minTime = value;
            double maxTime = value;
            if (index < WriteArray.Length)
            {
                WriteArray[index] = value / TimeSpan.TicksPerSecond;
                if (index == 0)
                {
                    return chart;
                }

                double baseY = 0;
                double baseMaxMB = 0;
                double baseMinMB = 0;
                string maxMB;
                string minMB;

                //偵測所有存下來的minTime與maxTime
                for (int i = 0; i < index + 1; i++)
                {
                    if (i == 0)
                    {
                        minTime = WriteArray[i];
                        maxTime = WriteArray[i];
                    }
                    else
                    {
                        if (WriteArray[i] < minTime)
                            minTime = WriteArray[i];
                        if (WriteArray[i] > maxTime)
                            maxTime = WriteArray[i];
                    }
                }

                DrawBase();
                baseMaxMB = (kByte / minTime) / 1024; 
                baseMinMB = (kByte / maxTime) / 1024; 
                if (minTime == 0 && maxTime == 0)
                {
                    baseMaxMB = 250;
                    baseMinMB = 0;
                }
                else if (minTime == 0)
                {
                    baseMaxMB = baseMinMB + 0.0000000000001;
                }
                else if (maxTime == 0)
                {
                    baseMinMB = baseMaxMB - 0.0000000000001;
                }
                if (baseMaxMB == baseMinMB)
                    baseMinMB = 0;
                maxMB = baseMaxMB.ToString("F3");
                minMB = baseMinMB.ToString("F3");

                point1 = new Point(0, 2);
                chartGraphics.DrawString(maxMB + "MB", drawFont, Brushes.Green, point1);
                point1 = new Point(0, 182);
                chartGraphics.DrawString(minMB + "MB", drawFont, Brushes.Green, point1);

                baseY = 190 / (baseMaxMB - baseMinMB);
                if (maxTime == minTime)
                    baseY = 0;

                for (int i = 0; i < index; i++)
                {
                    float DrawWrite1 = 195 - (float)(((kByte / WriteArray[i])/1024 - baseMinMB)*baseY);
                    float DrawWrite2 = 195 - (float)(((kByte / WriteArray[i+1])/1024- baseMinMB)* baseY);
                    float DrawWrite01 = DrawGap * i + 65;
                    float DrawWrite02 = DrawGap * (i + 1) + 65;

                    chartGraphics.DrawLine(Pens.Red, DrawWrite01, DrawWrite1, DrawWrite02, DrawWrite2);
                }
            }

            return chart;
        }
        /// <summary>
        /// Stores a write sample and a read sample at the same index and draws both curves against
        /// one shared MB/s scale. The bound check uses only WriteArray, so ReadArray needs at least
        /// as many slots, which InitDraw provides.
        /// </summary>
        public Bitmap DrawWriteReadLBA(int index, double Wvalue, double Rvalue, double kByte)
        {
            double wMinTime = Wvalue;
            double wMaxTime = Wvalue;
            double rMinTime = Rvalue;
            double rMaxTime = Rvalue;

            if (index < WriteArray.Length)
            {
                WriteArray[index] = Wvalue / TimeSpan.TicksPerSecond;
                ReadArray[index] = Rvalue / TimeSpan.TicksPerSecond;
                if (index == 0)
                {
                    return chart;
                }

                double baseY = 0;
                double baseMaxMB = 0;
                double baseMinMB = 0;
                string maxMB;
                string minMB;

                //偵測所有存下來的maxValue與minValue
                for (int i = 0; i < index + 1; i++)
                {
                    if (i == 0)
                    {
                        wMinTime = WriteArray[i];
                        wMaxTime = WriteArray[i];
                        rMinTime = ReadArray[i];
                        rMaxTime = ReadArray[i];
                    }
                    else
                    {
                        if (WriteArray[i] < wMinTime)
                            wMinTime = WriteArray[i];
                        if (WriteArray[i] > wMaxTime)
                            wMaxTime = WriteArray[i];
                        if (ReadArray[i] < rMinTime)
                            rMinTime = ReadArray[i];
                        if (ReadArray[i] > rMaxTime)
                            rMaxTime = ReadArray[i];
                    }
                }
                // Merges the two ranges so one scale covers both curves. The longest time of
                // either direction sets the lower MB bound and the shortest sets the upper one.
                if (wMaxTime < rMaxTime) wMaxTime = rMaxTime;
                if (wMinTime > rMinTime) wMinTime = rMinTime;

                DrawBase();
                baseMaxMB = (kByte / wMinTime) / 1024; //MB
                baseMinMB = (kByte / wMaxTime) / 1024; //MB
                if (wMinTime == 0 && wMaxTime == 0)
                {
                    baseMaxMB = 250;
                    baseMinMB = 0;
                }
                else if (wMinTime == 0)
                {
                    baseMaxMB = baseMinMB + 0.0000000000001;
                }
                else if (wMaxTime == 0)
                {
                    baseMinMB = baseMaxMB - 0.0000000000001;
                }
                if (baseMaxMB == baseMinMB)
                    baseMinMB = 0;
                maxMB = baseMaxMB.ToString("F3");
                minMB = baseMinMB.ToString("F3");

                point1 = new Point(0, 2);
                chartGraphics.DrawString(maxMB + "MB", drawFont, Brushes.Green, point1);
                point1 = new Point(0, 182);
                chartGraphics.DrawString(minMB + "MB", drawFont, Brushes.Green, point1);

                baseY = 190 / (baseMaxMB - baseMinMB);
                // Because wMinTime and wMaxTime now hold the combined extremes, the curves go flat
                // only when every write and read time is identical.
                if (wMaxTime == wMinTime)
                    baseY = 0;

                for (int i = 0; i < index; i++)
                {
                    float DrawWrite1 = 195 - (float)(((kByte / WriteArray[i]) / 1024 - baseMinMB) * baseY);//y1
                    float DrawWrite2 = 195 - (float)(((kByte / WriteArray[i+1]) / 1024 - baseMinMB) * baseY);//y2
                    float DrawRead1 = 195 - (float)(((kByte / ReadArray[i]) / 1024 - baseMinMB) * baseY);
                    float DrawRead2 = 195 - (float)(((kByte / ReadArray[i+1]) / 1024 - baseMinMB) * baseY);
                   
                    // Both curves share these x positions.
                    float DrawRead01 = DrawGap * i + 65;//x1
                    float DrawRead02 = DrawGap * (i + 1) + 65;//x2
                    
                    chartGraphics.DrawLine(Pens.Red, DrawRead01, DrawWrite1, DrawRead02, DrawWrite2);//Drawwrite
                    chartGraphics.DrawLine(Pens.Blue, DrawRead01, DrawRead1, DrawRead02, DrawRead2);
                }
            }
            return chart;
        }
    }

    /// <summary>
    /// Fifteen-slot bar chart of write and read throughput on a 580x400 bitmap. A second pass, kept
    /// in the db arrays, can be drawn beside the first.
    /// </summary>
    class DrawHistogram
    {
        //Cell region
        public double[] WriteArray = new double[15];
        public double[] ReadArray = new double[15];
        /// <summary>
        /// Per-slot MB/s of the first pass. Only DrawSpeedTest writes these, and only when its
        /// input is nonzero, so a slot keeps its last nonzero result.
        /// </summary>
        private double[] WMBspeed = new double[15];
        private double[] RMBspeed = new double[15];
        public double[] dbWriteArray = new double[15];
        public double[] dbReadArray = new double[15];
        /// <summary>
        /// Second-pass speeds, written only by DrawSpeedTest_DoubleCheck.
        /// </summary>
        private double[] dbWMBspeed = new double[15];
        private double[] dbRMBspeed = new double[15];

        public Bitmap chart;
        Graphics chartGraphics;
        /// <summary>
        /// Builds a fresh chart whose vertical axis has x bands of 5 MB/s each, so the top reads 5
        /// * x. The plot area spans x 20 to 560 and y 20 to 380.
        /// </summary>
        public Bitmap DrawBase(int x)
        {
            // The previous chart's Graphics is released; its bitmap may still be shown.
            if (chartGraphics != null) chartGraphics.Dispose();
            chart = new Bitmap(580, 400);
            chartGraphics = Graphics.FromImage(chart);
            Font font = new Font("新細明體", 9);

            using (var brush = new System.Drawing.Drawing2D.LinearGradientBrush(new Point(20, 20), new Point(20, 380), Color.LightGray, Color.LightSlateGray))
                chartGraphics.FillRectangle(brush, 20, 20, 540, 360);//填色

            chartGraphics.DrawRectangle(Pens.Gray, 20, 20, 540, 360);//方框
            // Height of one 5 MB/s band. With x = 8, each band is 45 px and the labels run 40, 35,
            // ..., 5 from the top.
            float x_Rect = 360f / x;
            for (int i = 0; i < x; i++)
            {

                chartGraphics.DrawLine(Pens.Gray, 20, x_Rect * (i + 1) + 20, 560, x_Rect * (i + 1) + 20);
                chartGraphics.DrawString((5 * x - i * 5).ToString(), font, Brushes.DarkGray,
                    new Point(0, (int)(x_Rect * i + 20 - 6)));
            }

            // Sixteen columns of 33.75 px fill the 540-px width. Line i+1 sits at 20 + 33.75 * (i
            // + 1), and the last one falls on the right border at 560.
            x_Rect = 33.75f;
            for (int i = 0; i < 16; i++)
            {

                chartGraphics.DrawLine(Pens.Gray, x_Rect * (i + 1) + 20, 20, x_Rect * (i + 1) + 20, 380);
                string str;
                // Slot labels are 0.5 on the first line, then powers of two from 1 up to 8192 on
                // the fifteenth line. The sixteenth line is the border and gets no label.
                if (i == 0)
                    str = "0.5";
                else
                    str = Math.Pow(2, (i - 1)).ToString();
                // Each label is shifted left 3.5 px per character so it sits roughly centred under
                // its line.
                if (i != 15)
                    chartGraphics.DrawString(str, font, Brushes.DarkGray,
                        new Point((int)(x_Rect * (i + 1) + 20 - (str.Length * 3.5f)), 380));//draw string
            }
            chartGraphics.DrawString("MB \\ sec.", font, Brushes.DarkGray, 20, 0);

            //ColorBlock
            chartGraphics.FillRectangle(Brushes.Blue, 469.5f, 2.5f, 10, 10);
            // Legend: blue marks read bars and red marks write bars.
            chartGraphics.DrawString("Read", font, Brushes.Blue, 480, 0);
            chartGraphics.FillRectangle(Brushes.Red, 519.5f, 2.5f, 10, 10);
            chartGraphics.DrawString("Write", font, Brushes.Red, 530, 0);
            font.Dispose();
            return chart;
        }
        /// <summary>
        /// Records one slot's write and read times and returns a freshly drawn chart with all
        /// fifteen slots. A zero Wvalue or Rvalue leaves that side of the slot unchanged, so
        /// separate calls can fill the two sides. An out-of-range index draws nothing and returns
        /// the last chart.
        /// </summary>
        public Bitmap DrawSpeedTest(int index, double Wvalue, double Rvalue, double kByte)
        {
            double maxMBspeed = 0;

            if (index < WriteArray.Length)
            {

                if (Wvalue != 0)
                {
                    WriteArray[index] = Wvalue / TimeSpan.TicksPerSecond;
                    // MB/s from kByte and seconds: 2048 KB in 0.5 s is 4 MB/s.
                    WMBspeed[index] = (kByte / 1024) / WriteArray[index];
                }
                if (Rvalue != 0)
                {
                    ReadArray[index] = Rvalue / TimeSpan.TicksPerSecond;
                    RMBspeed[index] = (kByte / 1024) / ReadArray[index];
                }
                // The scale follows the fastest value across every slot in both directions, not
                // just the new sample.
                for (int i = 0; i < 15; i++)
                {
                    if (maxMBspeed < WMBspeed[i])
                        maxMBspeed = WMBspeed[i];
                    if (maxMBspeed < RMBspeed[i])
                        maxMBspeed = RMBspeed[i];
                }
                // Picks a band count whose top lies above the peak. A peak of 37.2 MB/s gives
                // (int)8.44 = 8 bands, a 40 MB/s top. At least 5 bands, a 25 MB/s top, are drawn.
                int x = (int)((maxMBspeed / 5) + 1);
                if (x < 5)
                    x = 5;

                chart = DrawBase(x);

                float columnWidth = 33.75f;
                for (int i = 0; i < 15; i++)
                {
                    //red
                    if (WMBspeed[i] != 0)
                    {
                        // Bar height in pixels; in the example, 360 * 37.2 / 40 = 334.8. Heights
                        // under 1 px are raised to 1 so a tiny speed stays visible.
                        float height = (float)(360 * WMBspeed[i] / (5 * x));
                        if (height < 1)
                            height = 1;

                        // The write bar starts 1 px right of the slot's gridline and is 10 px
                        // wide.
                        chartGraphics.FillRectangle(Brushes.Red, 20 + columnWidth * (i + 1) + 1, 380 - height, 10, height);

                        chartGraphics.DrawRectangle(Pens.Pink, 20 + columnWidth * (i + 1) + 1, 380 - height, 10, height);
                    }
                    //blue
                    if (RMBspeed[i] != 0)
                    {
                        float height = (float)(360 * RMBspeed[i] / (5 * x));
                        if (height < 1)
                            height = 1;

                        // The read bar starts 11 px left of the gridline, so each pair straddles
                        // its slot label.
                        chartGraphics.FillRectangle(Brushes.Blue, 20 + columnWidth * (i + 1) - 11, 380 - height, 10, height);
                        chartGraphics.DrawRectangle(Pens.LightBlue, 20 + columnWidth * (i + 1) - 11, 380 - height, 10, height);

                    }
                }
            }
            return chart;
        }
        /// <summary>
        /// Like DrawSpeedTest, but stores into the db arrays and draws both passes at half width.
        /// The peak is taken over all four speed arrays, so both passes share one axis.
        /// </summary>
        public Bitmap DrawSpeedTest_DoubleCheck(int index, double Wvalue, double Rvalue, double kByte)
        {
            double maxMBspeed = 0;

            if (index < dbWriteArray.Length)
            {

                if (Wvalue != 0)
                {
                    dbWriteArray[index] = Wvalue / TimeSpan.TicksPerSecond;
                    dbWMBspeed[index] = (kByte / 1024) / dbWriteArray[index];
                }
                if (Rvalue != 0)
                {
                    dbReadArray[index] = Rvalue / TimeSpan.TicksPerSecond;
                    dbRMBspeed[index] = (kByte / 1024) / dbReadArray[index];
                }
                for (int i = 0; i < 15; i++)
                {
                    if (maxMBspeed < dbWMBspeed[i])
                        maxMBspeed = dbWMBspeed[i];
                    if (maxMBspeed < dbRMBspeed[i])
                        maxMBspeed = dbRMBspeed[i];
                    if (maxMBspeed < WMBspeed[i])
                        maxMBspeed = WMBspeed[i];
                    if (maxMBspeed < RMBspeed[i])
                        maxMBspeed = RMBspeed[i];
                }
                int x = (int)((maxMBspeed / 5) + 1);
                if (x < 5)
                    x = 5;

                chart = DrawBase(x);
                float columnWidth = 33.75f;
              
                // First-pass bars, 5 px wide in dark colours: write from +6 to +11 and read from
                // -6 to -1 relative to the gridline.
                for (int i = 0; i < 15; i++)
                {
                   //red
                    if (WMBspeed[i] != 0)
                    {
                        float height = (float)(360 * WMBspeed[i] / (5 * x));
                        if (height < 1)
                            height = 1;

                        chartGraphics.FillRectangle(Brushes.DarkRed, 20 + columnWidth * (i + 1) + 6, 380 - height, 5, height);

                        chartGraphics.DrawRectangle(Pens.Black, 20 + columnWidth * (i + 1) + 6, 380 - height, 5, height);
                    }
                    //blue
                    if (RMBspeed[i] != 0)
                    {
                        float height = (float)(360 * RMBspeed[i] / (5 * x));
                        if (height < 1)
                            height = 1;

                        chartGraphics.FillRectangle(Brushes.DarkBlue, 20 + columnWidth * (i + 1) - 6, 380 - height, 5, height);
                        chartGraphics.DrawRectangle(Pens.Black, 20 + columnWidth * (i + 1) - 6, 380 - height, 5, height);

                    }
                }

                // Second-pass bars fill the remaining gaps: write from +1 to +6 and read from -11
                // to -6, so each slot shows four adjacent 5-px bars.
                for (int i = 0; i < 15; i++)
                {
                    //red
                    if (dbWMBspeed[i] != 0)
                    {
                        float height = (float)(360 * dbWMBspeed[i] / (5 * x));
                        if (height < 1)
                            height = 1;

                        chartGraphics.FillRectangle(Brushes.Red, 20 + columnWidth * (i + 1) + 1, 380 - height, 5, height);

                        chartGraphics.DrawRectangle(Pens.Pink, 20 + columnWidth * (i + 1) + 1, 380 - height, 5, height);
                    }
                    //blue
                    if (dbRMBspeed[i] != 0)
                    {
                        float height = (float)(360 * dbRMBspeed[i] / (5 * x));
                        if (height < 1)
                            height = 1;

                        chartGraphics.FillRectangle(Brushes.Blue, 20 + columnWidth * (i + 1) - 11, 380 - height, 5, height);
                        chartGraphics.DrawRectangle(Pens.LightBlue, 20 + columnWidth * (i + 1) - 11, 380 - height, 5, height);

                    }

                }

            }

            return chart;
        }
    }

}
