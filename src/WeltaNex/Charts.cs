using System;
using System.Drawing;

namespace WeltaNex
{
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
        public float DrawGap;
        //Cell region
        Bitmap flag;
        Graphics flagGraphics;
        Point point1;
        Font drawFont;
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
            if (flagGraphics != null) flagGraphics.Dispose();
            if (drawFont != null) drawFont.Dispose();
            flag = new Bitmap(635, 215);
            flagGraphics = Graphics.FromImage(flag);
            using (var brush = new System.Drawing.Drawing2D.LinearGradientBrush(new Point(65, 0), new Point(65, 200), Color.LightGray, Color.LightSlateGray))
                flagGraphics.FillRectangle(brush, 65, 0, 550, 200);//填色
            flagGraphics.DrawRectangle(Pens.Gray, 65, 0, 550, 200);
            // The three vertical lines split the 550 px plot into 137.5 px steps, matching the 25,
            // 50 and 75 percent labels. The horizontal lines split the 200 px height into
            // quarters.
            flagGraphics.DrawLine(Pens.Gray, (float)340, 0, (float)340, 200);
            flagGraphics.DrawLine(Pens.Gray, (float)202.5, 0, (float)202.5, 200);
            flagGraphics.DrawLine(Pens.Gray, (float)477.5, 0, (float)477.5, 200);
            flagGraphics.DrawLine(Pens.Gray, (float)65, 100, (float)615, 100);
            flagGraphics.DrawLine(Pens.Gray, (float)65, 50, (float)615, 50);
            flagGraphics.DrawLine(Pens.Gray, (float)65, 150, (float)615, 150);

            point1 = new Point(62, 200);
            drawFont = new Font("新細明體", 9);
            flagGraphics.DrawString("0", drawFont, Brushes.Gray, point1);
            point1 = new Point(194, 200);
            flagGraphics.DrawString("25", drawFont, Brushes.Gray, point1);
            point1 = new Point(332, 200);
            flagGraphics.DrawString("50", drawFont, Brushes.Gray, point1);
            point1 = new Point(469, 200);
            flagGraphics.DrawString("75", drawFont, Brushes.Gray, point1);
            point1 = new Point(603, 200);
            flagGraphics.DrawString("100%", drawFont, Brushes.Gray, point1);
            return flag;
        }
        /// <summary>
        /// This must be called before any of the LBA drawing methods, since it creates the sample
        /// arrays. Earlier samples are discarded.
        /// </summary>
        public void InitDraw(long ArrayCount)
        {
            ReadArray = new double[ArrayCount];
            ReadArrayIndex = 0;
            WriteArray = new double[ArrayCount];
            WriteArrayIndex = 0;
            // Converting to float first keeps the gap fractional, since 550 / ArrayCount on a long
            // would truncate. With 200 samples the gap is 2.75 px.
            float a = ArrayCount;
            DrawGap = 550 / a;
        }
        public Bitmap DrawReadLBA(int index, double value, double kByte)
        {
            double maxValue = value;
            double minValue = value;
            // An index at or past the array length stores nothing and returns the previous bitmap.
            if (index < ReadArray.Length)
            {
                // The value is stored scaled down by 10,000,000, and all MB figures below divide
                // kByte by this stored value.
                ReadArray[index] = value / 10000000;
                // A single point cannot form a line, so the first sample is only stored. The
                // bitmap is returned as it stands, which is null if DrawBase was never called.
                if (index == 0)
                {
                    return flag;
                }

                double baseY = 0;
                double baseMaxMB = 0;
                double baseMinMB = 0;
                double baseMedMB = 0;
                string maxMB;
                string minMB;
                string medMB;

                //偵測所有存下來的maxValue與minValue
                for (int i = 0; i < index + 1; i++)
                {
                    if (i == 0)
                    {
                        maxValue = ReadArray[i];
                        minValue = ReadArray[i];
                    }
                    else
                    {
                        // The names run opposite to the values: maxValue keeps the smallest stored
                        // value and minValue the largest. Throughput is kByte / stored / 1024, so
                        // the smallest stored value gives the top of the scale.
                        if (ReadArray[i] < maxValue)
                            maxValue = ReadArray[i];
                        if (ReadArray[i] > minValue)
                            minValue = ReadArray[i];
                    }
                }

                // Each call replaces the bitmap with a fresh grid, so the whole curve from sample
                // 0 is redrawn against the new scale.
                DrawBase();
                // With kByte 4096 and stored values 0.5 and 2, baseMaxMB is 8 and baseMinMB is 2.
                // A stored zero makes this division give infinity rather than throw, and the
                // branches below replace that result.
                baseMaxMB = (kByte / maxValue) / 1024; //MB
                baseMinMB = (kByte / minValue) / 1024; //MB
                // If both ends are zero, a fixed 0 to 250 scale is used. If only one end is zero,
                // it is set a hair from the other end so the span stays finite.
                if (maxValue == 0 && minValue == 0)
                {
                    baseMaxMB = 250;
                    baseMinMB = 0;
                }
                else if (maxValue == 0)
                {
                    baseMaxMB = baseMinMB + 0.0000000000001;
                }
                else if (minValue == 0)
                {
                    baseMinMB = baseMaxMB - 0.0000000000001;
                }
                // An equal top and bottom would make the span zero, so dropping the bottom to 0
                // keeps the divisor for baseY nonzero.
                if (baseMaxMB == baseMinMB)
                    baseMinMB = 0;
                baseMedMB = (baseMaxMB + baseMinMB) / 2;
                maxMB = baseMaxMB.ToString("F3");
                minMB = baseMinMB.ToString("F3");
                medMB = baseMedMB.ToString("F3");

                point1 = new Point(0, 2);
                flagGraphics.DrawString(maxMB + "MB", drawFont, Brushes.Green, point1);
                point1 = new Point(0, 182);
                flagGraphics.DrawString(minMB + "MB", drawFont, Brushes.Green, point1);

                // This is pixels per MB: baseMinMB lands at y 195 and baseMaxMB at y 5. With a 2
                // to 8 MB span, baseY is about 31.7, so 5 MB sits at y 100.
                baseY = 190 / (baseMaxMB - baseMinMB);
                // When every stored value is equal, the whole curve is drawn flat at y 195.
                if (minValue == maxValue)
                    baseY = 0;

                for (int i = 0; i < index; i++)
                {
                    // Each step joins sample i to sample i+1, so the loop stops at index and never
                    // reads past the newest stored sample.
                    float DrawRead1 = (float)195 - float.Parse((  ((kByte /ReadArray[i]) / 1024 - baseMinMB)*baseY).ToString());
                    float DrawRead2 = (float)195 - float.Parse((  ((kByte /ReadArray[i +1]) / 1024 - baseMinMB)*baseY).ToString());
                    // Sample i sits DrawGap * i right of the left edge at 65, so sample ArrayCount
                    // would land on the right edge at 615.
                    float DrawRead01 = DrawGap * i + 65;
                    float DrawRead02 = DrawGap * (i + 1) + 65;

                    flagGraphics.DrawLine(Pens.Blue, DrawRead01, DrawRead1, DrawRead02, DrawRead2);
                }
            }

            return flag;
        }
        public Bitmap DrawWriteLBA(int index, double value, double kByte)
        {
            double maxValue = value;
            double minValue = value;
            if (index < WriteArray.Length)
            {
                WriteArray[index] = value / 10000000;
                if (index == 0)
                {
                    return flag;
                }

                double baseY = 0;
                double baseMaxMB = 0;
                double baseMinMB = 0;
                double baseMedMB = 0;
                string maxMB;
                string minMB;
                string medMB;

                //偵測所有存下來的maxValue與minValue
                for (int i = 0; i < index + 1; i++)
                {
                    if (i == 0)
                    {
                        maxValue = WriteArray[i];
                        minValue = WriteArray[i];
                    }
                    else
                    {
                        if (WriteArray[i] < maxValue)
                            maxValue = WriteArray[i];
                        if (WriteArray[i] > minValue)
                            minValue = WriteArray[i];
                    }
                }

                DrawBase();
                baseMaxMB = (kByte / maxValue) / 1024; 
                baseMinMB = (kByte / minValue) / 1024; 
                if (maxValue == 0 && minValue == 0)
                {
                    baseMaxMB = 250;
                    baseMinMB = 0;
                }
                else if (maxValue == 0)
                {
                    baseMaxMB = baseMinMB + 0.0000000000001;
                }
                else if (minValue == 0)
                {
                    baseMinMB = baseMaxMB - 0.0000000000001;
                }
                if (baseMaxMB == baseMinMB)
                    baseMinMB = 0;
                baseMedMB = (baseMaxMB + baseMinMB) / 2;
                maxMB = baseMaxMB.ToString("F3");
                minMB = baseMinMB.ToString("F3");
                medMB = baseMedMB.ToString("F3");

                point1 = new Point(0, 2);
                flagGraphics.DrawString(maxMB + "MB", drawFont, Brushes.Green, point1);
                point1 = new Point(0, 182);
                flagGraphics.DrawString(minMB + "MB", drawFont, Brushes.Green, point1);

                baseY = 190 / (baseMaxMB - baseMinMB);
                if (minValue == maxValue)
                    baseY = 0;

                for (int i = 0; i < index; i++)
                {
                    float DrawWrite1 = (float)195 - float.Parse((  ((kByte / WriteArray[i])/1024 - baseMinMB)*baseY).ToString());
                    float DrawWrite2 = (float)195 - float.Parse((  ((kByte / WriteArray[i+1])/1024- baseMinMB)* baseY).ToString());
                    float DrawWrite01 = DrawGap * i + 65;
                    float DrawWrite02 = DrawGap * (i + 1) + 65;

                    flagGraphics.DrawLine(Pens.Red, DrawWrite01, DrawWrite1, DrawWrite02, DrawWrite2);
                }
            }

            return flag;
        }
        public Bitmap DrawWriteReadLBA(int index, double Wvalue, double Rvalue, double kByte)
        {
            double Wmax = Wvalue;
            double Wmin = Wvalue;
            double Rmax = Rvalue;
            double Rmin = Rvalue;

            // Only the write array's length is checked; InitDraw gives both arrays the same
            // length.
            if (index < WriteArray.Length)
            {
                WriteArray[index] = Wvalue / 10000000;
                ReadArray[index] = Rvalue / 10000000;
                if (index == 0)
                {
                    return flag;
                }

                double baseY = 0;
                double baseMaxMB = 0;
                double baseMinMB = 0;
                double baseMedMB = 0;
                string maxMB;
                string minMB;
                string medMB;

                //偵測所有存下來的maxValue與minValue
                for (int i = 0; i < index + 1; i++)
                {
                    if (i == 0)
                    {
                        Wmax = WriteArray[i];
                        Wmin = WriteArray[i];
                        Rmax = ReadArray[i];
                        Rmin = ReadArray[i];
                    }
                    else
                    {
                        if (WriteArray[i] < Wmax)
                            Wmax = WriteArray[i];
                        if (WriteArray[i] > Wmin)
                            Wmin = WriteArray[i];
                        if (ReadArray[i] < Rmax)
                            Rmax = ReadArray[i];
                        if (ReadArray[i] > Rmin)
                            Rmin = ReadArray[i];
                    }
                }
                // Merging the two series' extremes gives one scale for both curves, so the read
                // and write lines can be compared by height.
                if (Wmin < Rmin) Wmin = Rmin;
                if (Wmax > Rmax) Wmax = Rmax;

                DrawBase();
                baseMaxMB = (kByte / Wmax) / 1024; //MB
                baseMinMB = (kByte / Wmin) / 1024; //MB
                if (Wmax == 0 && Wmin == 0)
                {
                    baseMaxMB = 250;
                    baseMinMB = 0;
                }
                else if (Wmax == 0)
                {
                    baseMaxMB = baseMinMB + 0.0000000000001;
                }
                else if (Wmin == 0)
                {
                    baseMinMB = baseMaxMB - 0.0000000000001;
                }
                if (baseMaxMB == baseMinMB)
                    baseMinMB = 0;
                baseMedMB = (baseMaxMB + baseMinMB) / 2;
                maxMB = baseMaxMB.ToString("F3");
                minMB = baseMinMB.ToString("F3");
                medMB = baseMedMB.ToString("F3");

                point1 = new Point(0, 2);
                flagGraphics.DrawString(maxMB + "MB", drawFont, Brushes.Green, point1);
                point1 = new Point(0, 182);
                flagGraphics.DrawString(minMB + "MB", drawFont, Brushes.Green, point1);

                baseY = 190 / (baseMaxMB - baseMinMB);
                if (Wmin == Wmax)
                    baseY = 0;

                for (int i = 0; i < index; i++)
                {
                    float DrawWrite1 = (float)195 - float.Parse((  ((kByte / WriteArray[i]) / 1024 - baseMinMB) * baseY).ToString());//y1
                    float DrawWrite2 = (float)195 - float.Parse((  ((kByte / WriteArray[i+1]) / 1024 - baseMinMB) * baseY).ToString());//y2
                    float DrawRead1 = (float)195 - float.Parse((  ((kByte / ReadArray[i]) / 1024 - baseMinMB) * baseY).ToString());
                    float DrawRead2 = (float)195 - float.Parse((  ((kByte / ReadArray[i+1]) / 1024 - baseMinMB) * baseY).ToString());
                   
                    float DrawRead01 = DrawGap * i + 65;//x1
                    float DrawRead02 = DrawGap * (i + 1) + 65;//x2
                    
                    flagGraphics.DrawLine(Pens.Red, DrawRead01, DrawWrite1, DrawRead02, DrawWrite2);//Drawwrite
                    flagGraphics.DrawLine(Pens.Blue, DrawRead01, DrawRead1, DrawRead02, DrawRead2);
                }
            }
            return flag;
        }
    }

    class DrawHistogram
    {
        //Cell region
        public double[] WriteArray = new double[15];
        public double[] ReadArray = new double[15];
        private double[] WMBspeed = new double[15];
        private double[] RMBspeed = new double[15];
        public double[] dbWriteArray = new double[15];
        public double[] dbReadArray = new double[15];
        private double[] dbWMBspeed = new double[15];
        private double[] dbRMBspeed = new double[15];

        public Bitmap flag;
        Graphics flagGraphics;
        /// <summary>
        /// x is the number of 5 MB/s bands, and the 360 px plot height is split evenly among them
        /// with the top label reading 5 * x. With x = 8, bands are 45 px tall and labels run from
        /// 40 down to 5.
        /// </summary>
        public Bitmap DrawBase(int x)
        {
            // The previous chart's Graphics is released; its bitmap may still be shown.
            if (flagGraphics != null) flagGraphics.Dispose();
            flag = new Bitmap(580, 400);
            flagGraphics = Graphics.FromImage(flag);
            Font font = new Font("新細明體", 9);

            using (var brush = new System.Drawing.Drawing2D.LinearGradientBrush(new Point(20, 20), new Point(20, 380), Color.LightGray, Color.LightSlateGray))
                flagGraphics.FillRectangle(brush, 20, 20, 540, 360);//填色

            flagGraphics.DrawRectangle(Pens.Gray, 20, 20, 540, 360);//方框
            float x_Rect = 360f / x;
            for (int i = 0; i < x; i++)
            {

                flagGraphics.DrawLine(Pens.Gray, (float)(20), x_Rect * (i + 1) + 20, 560, x_Rect * (i + 1) + 20);
                flagGraphics.DrawString((5 * x - i * 5).ToString(), font, Brushes.DarkGray,
                    new Point(0, (int)(x_Rect * i + 20 - 6)));
            }

            x_Rect = (float)33.75;
            for (int i = 0; i < 16; i++)
            {

                flagGraphics.DrawLine(Pens.Gray, (float)x_Rect * (i + 1) + 20, 20, (float)x_Rect * (i + 1) + 20, 380);
                string str;
                if (i == 0)
                    str = "0.5";
                else
                    str = Math.Pow(2, (i - 1)).ToString();
                if (i != 15)
                    flagGraphics.DrawString(str, font, Brushes.DarkGray,
                        new Point((int)(x_Rect * (i + 1) + 20 - (str.Length * 3.5f)), 380));//draw string
            }
            flagGraphics.DrawString("MB \\ sec.", font, Brushes.DarkGray, 20, 0);

            //ColorBlock
            flagGraphics.FillRectangle(Brushes.Blue, (float)469.5, (float)2.5, 10, 10);
            flagGraphics.DrawString("Read", font, Brushes.Blue, 480, 0);
            flagGraphics.FillRectangle(Brushes.Red, (float)519.5, (float)2.5, 10, 10);
            flagGraphics.DrawString("Write", font, Brushes.Red, 530, 0);
            font.Dispose();
            return flag;
        }
        public Bitmap DrawSpeedTest(int index, double Wvalue, double Rvalue, double kByte)
        {
            double maxMBspeed = 0;

            // An index of 15 or more changes nothing and returns the previous bitmap, which is
            // null if none was drawn.
            if (index < WriteArray.Length)
            {

                // A zero value leaves that slot as it was, so one side can be updated without
                // clearing the other.
                if (Wvalue != 0)
                {
                    WriteArray[index] = Wvalue / 10000000;
                    WMBspeed[index] = (kByte / 1024) / WriteArray[index];
                }
                if (Rvalue != 0)
                {
                    ReadArray[index] = Rvalue / 10000000;
                    RMBspeed[index] = (kByte / 1024) / ReadArray[index];
                }
                for (int i = 0; i < 15; i++)
                {
                    if (maxMBspeed < WMBspeed[i])
                        maxMBspeed = WMBspeed[i];
                    if (maxMBspeed < RMBspeed[i])
                        maxMBspeed = RMBspeed[i];
                }
                // The top of the scale is the next multiple of 5 above the fastest bar, never
                // below 25. A peak of 37.2 gives x = 8 and a 40 MB/s top, while a peak of 3 gives
                // x = 5.
                int x = (int)((maxMBspeed / 5) + 1);
                if (x < 5)
                    x = 5;

                flag = DrawBase(x);

                float x_Rect = 360f / x;
                float y_Rect = (float)33.75;
                for (int i = 0; i < 15; i++)
                {
                    //red
                    if (WMBspeed[i] != 0)
                    {
                        // Bar height is the speed's share of 5 * x, scaled to 360 px, so 37.2 MB/s
                        // on a 40 MB/s scale is 334.8 px. Nonzero speeds get at least 1 px so they
                        // stay visible.
                        float height = (float)(360 * WMBspeed[i] / (5 * x));
                        if (height < 1)
                            height = 1;

                        // Write bars sit just right of the slot's column line and read bars just
                        // left of it, each 10 px wide.
                        flagGraphics.FillRectangle(Brushes.Red, 20 + y_Rect * (i + 1) + 1, 380 - height, 10, height);

                        flagGraphics.DrawRectangle(Pens.Pink, 20 + y_Rect * (i + 1) + 1, 380 - height, 10, height);
                    }
                    //blue
                    if (RMBspeed[i] != 0)
                    {
                        float height = (float)(360 * RMBspeed[i] / (5 * x));
                        if (height < 1)
                            height = 1;

                        flagGraphics.FillRectangle(Brushes.Blue, 20 + y_Rect * (i + 1) - 11, 380 - height, 10, height);
                        flagGraphics.DrawRectangle(Pens.LightBlue, 20 + y_Rect * (i + 1) - 11, 380 - height, 10, height);

                    }
                }
            }
            return flag;
        }
        /// <summary>
        /// This compares the current run with the speeds kept from earlier DrawSpeedTest calls on
        /// the same instance; those slots are drawn here but not changed.
        /// </summary>
        public Bitmap DrawSpeedTest_DoubleCheck(int index, double Wvalue, double Rvalue, double kByte)
        {
            double maxMBspeed = 0;

            if (index < dbWriteArray.Length)
            {

                if (Wvalue != 0)
                {
                    dbWriteArray[index] = Wvalue / 10000000;
                    dbWMBspeed[index] = (kByte / 1024) / dbWriteArray[index];
                }
                if (Rvalue != 0)
                {
                    dbReadArray[index] = Rvalue / 10000000;
                    dbRMBspeed[index] = (kByte / 1024) / dbReadArray[index];
                }
                // The scale includes both runs so their bars share one height scale.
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

                flag = DrawBase(x);
                float x_Rect = 360f / x;
                float y_Rect = (float)33.75;
              
                for (int i = 0; i < 15; i++)
                {
                   //red
                    if (WMBspeed[i] != 0)
                    {
                        float height = (float)(360 * WMBspeed[i] / (5 * x));
                        if (height < 1)
                            height = 1;

                        // Earlier-run bars are 5 px wide in dark colours, with write at +6 and
                        // read at -6 from the column line. This run's bars take the other 5 px on
                        // each side, with write at +1 and read at -11.
                        flagGraphics.FillRectangle(Brushes.DarkRed, 20 + y_Rect * (i + 1) + 6, 380 - height, 5, height);

                        flagGraphics.DrawRectangle(Pens.Black, 20 + y_Rect * (i + 1) + 6, 380 - height, 5, height);
                    }
                    //blue
                    if (RMBspeed[i] != 0)
                    {
                        float height = (float)(360 * RMBspeed[i] / (5 * x));
                        if (height < 1)
                            height = 1;

                        flagGraphics.FillRectangle(Brushes.DarkBlue, 20 + y_Rect * (i + 1) - 6, 380 - height, 5, height);
                        flagGraphics.DrawRectangle(Pens.Black, 20 + y_Rect * (i + 1) - 6, 380 - height, 5, height);

                    }
                }

                for (int i = 0; i < 15; i++)
                {
                    //red
                    if (dbWMBspeed[i] != 0)
                    {
                        float height = (float)(360 * dbWMBspeed[i] / (5 * x));
                        if (height < 1)
                            height = 1;

                        flagGraphics.FillRectangle(Brushes.Red, 20 + y_Rect * (i + 1) + 1, 380 - height, 5, height);

                        flagGraphics.DrawRectangle(Pens.Pink, 20 + y_Rect * (i + 1) + 1, 380 - height, 5, height);
                    }
                    //blue
                    if (dbRMBspeed[i] != 0)
                    {
                        float height = (float)(360 * dbRMBspeed[i] / (5 * x));
                        if (height < 1)
                            height = 1;

                        flagGraphics.FillRectangle(Brushes.Blue, 20 + y_Rect * (i + 1) - 11, 380 - height, 5, height);
                        flagGraphics.DrawRectangle(Pens.LightBlue, 20 + y_Rect * (i + 1) - 11, 380 - height, 5, height);

                    }

                }

            }

            return flag;
        }
    }

}
