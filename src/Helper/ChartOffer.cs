/*
 * Draws a fixed-size 60-day chart onto a WPF Canvas. It adds a framed area with legend titles,
 * axis ticks and labels, then two polylines computed from the ChartData settings. The blue line
 * shows the offer cut per day, which compounds every Step days until it reaches the Limit floor;
 * the gray line shows the running average of that cut. The canvas is cleared first, so each
 * SetChart call replaces the previous drawing, and the call also writes the Factor and Sum texts
 * for the selected Day back into chartData.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;

namespace ValdaTia.Helper
{
    public class ChartOffer
    {
        #region Constants Grid

        /// <summary>
        /// Number of days plotted; the day loops run from 0 through 60 inclusive, giving 61 ticks
        /// and points.
        /// </summary>
        private static readonly int cycle = 60;
        /// <summary>
        /// Number of percent ticks; with maxHeight 500 the integer step 500 / 100 gives 5 pixels
        /// per percent.
        /// </summary>
        private static readonly int scale = 100;
        private static readonly int xRange = 6; // varies from 0 to 6
        private static readonly int yRange = 10; // varies from 0 to 10

        private static readonly int widthCanvas = 840;
        private static readonly int heightCanvas = 580;

        private static readonly int borderCanvas = 40;
        /// <summary>
        /// Distance from the canvas bottom to the zero line, so 0 % sits at y = 580 - 55 = 525.
        /// </summary>
        private static readonly int groundCanvas = 55;
        /// <summary>
        /// X of day 0; each later day adds nextBar pixels, so day 60 lands at 60 + 12 * 60 = 780,
        /// inside the 840 pixel width.
        /// </summary>
        private static readonly int xOffsetBar = 60;
        private static readonly int nextBar = 12;

        /// <summary>
        /// Pixel height of 100 %; the zero line at 525 minus 500 puts 100 % at y = 25.
        /// </summary>
        private static readonly int maxHeight = 500;

        #endregion Constants Grid

        #region Constant Pen

        private static readonly int thicknessLine = 2;
        private static readonly int thicknessDash = 2;
        private static readonly int lengthDash = 8;

        #endregion Constant Pen

        #region Constant Text

        private static readonly int fontSize = 14;
        private static readonly int marginText = 2;

        #endregion Constant Text

        /// <summary>
        /// Rebuilds the whole chart on the given canvas from chartData's Step, Offer, Limit and
        /// Day; Factor and Sum are written only when Day is between 1 and 60.
        /// </summary>
        public void SetChart(Canvas canvas, ChartData chartData)
        {
            canvas.Width = widthCanvas;
            canvas.Height = heightCanvas;
            // Clearing first lets repeated calls redraw without stacking old shapes.
            canvas.Children.Clear();

            Rectangle rectangle = new Rectangle();
            rectangle.Width = widthCanvas;
            rectangle.Height = heightCanvas;
            rectangle.Stroke = new SolidColorBrush(Colors.DimGray);
            rectangle.StrokeThickness = 1;
            canvas.Children.Add(rectangle);

            // The legend title colors match the strokes of the offer and savings paths added at
            // the end.
            TextBlock textBlock = new TextBlock();
            textBlock.Text = "Offer by Day [%]";
            textBlock.Foreground = new SolidColorBrush(Colors.DodgerBlue);
            textBlock.FontSize = fontSize;
            textBlock.FontWeight = FontWeights.Bold;
            Canvas.SetTop(textBlock, fontSize + marginText);
            Canvas.SetLeft(textBlock, 200);
            canvas.Children.Add(textBlock);

            textBlock = new TextBlock();
            textBlock.Text = "Total Saving by Day [%]";
            textBlock.Foreground = new SolidColorBrush(Colors.DimGray);
            textBlock.FontSize = fontSize;
            textBlock.FontWeight = FontWeights.Bold;
            Canvas.SetTop(textBlock, fontSize + marginText);
            Canvas.SetLeft(textBlock, 350);
            canvas.Children.Add(textBlock);

            textBlock = new TextBlock();
            textBlock.Text = "%";
            textBlock.Foreground = new SolidColorBrush(Colors.MidnightBlue);
            textBlock.FontSize = fontSize;
            textBlock.FontWeight = FontWeights.Bold;
            Canvas.SetTop(textBlock, marginText);
            Canvas.SetLeft(textBlock, 15);
            canvas.Children.Add(textBlock);

            textBlock = new TextBlock();
            textBlock.Text = "Days";
            textBlock.Foreground = new SolidColorBrush(Colors.MidnightBlue);
            textBlock.FontSize = fontSize;
            textBlock.FontWeight = FontWeights.Bold;
            Canvas.SetTop(textBlock, heightCanvas - 50);
            Canvas.SetLeft(textBlock, widthCanvas - 50);
            canvas.Children.Add(textBlock);

            GeometryGroup horizontal = new GeometryGroup();
            GeometryGroup vertical = new GeometryGroup();
            GeometryGroup offerLine = new GeometryGroup();
            GeometryGroup offerSum = new GeometryGroup();

            // Every tenth tick is drawn twice as long to mark 10-day and 10 % steps.
            int lengthStripe = 2 * lengthDash;

            // Day ticks hang below the zero line, from y 533 down to 541, or to 549 for long ones,
            // at x = 60 + 12n.
            for (int n = 0; n <= cycle; n++)
            {
                int x = xOffsetBar + nextBar * n;

                LineGeometry linegeometry = new LineGeometry();
                int lengthDashCycle = (n % 10) == 0 ? lengthStripe : lengthDash;
                linegeometry.StartPoint = new Point(x, heightCanvas - groundCanvas + lengthDash);
                linegeometry.EndPoint = new Point(x, heightCanvas - groundCanvas + lengthDash + lengthDashCycle);
                horizontal.Children.Add(linegeometry);
            }

            for (int n = 0; n <= scale; n++)
            {
                // For n = 100 this gives 525 - 5 * 100 = 25, the top of the scale.
                int y = heightCanvas - groundCanvas - maxHeight / scale * n;

                LineGeometry linegeometry = new LineGeometry();
                int lengthDashCycle = (n % 10) == 0 ? lengthStripe : lengthDash;
                // Short ticks are shifted right by 8, so every tick ends at x = 56 and they line
                // up against the plot.
                int offset = lengthStripe - lengthDashCycle;
                linegeometry.StartPoint = new Point(borderCanvas + offset, y);
                linegeometry.EndPoint = new Point(borderCanvas + offset + lengthDashCycle, y);
                vertical.Children.Add(linegeometry);
            }

            // One label per 10 days, placed 120 pixels apart to sit under every tenth tick, and
            // shifted 5 pixels left to roughly center the text.
            for (int n = 0; n < xRange+1; n++)
            {
                textBlock = new TextBlock();
                textBlock.Text = (n * 10).ToString();
                textBlock.Foreground = new SolidColorBrush(Colors.MidnightBlue);
                textBlock.FontSize = fontSize;
                textBlock.FontWeight = FontWeights.Bold;
                Canvas.SetTop(textBlock, heightCanvas - (fontSize + 8 * marginText));
                Canvas.SetLeft(textBlock, xOffsetBar - 5 + n * 10 * nextBar);
                canvas.Children.Add(textBlock);
            }

            for (int n = 0; n < yRange+1; n++)
            {
                textBlock = new TextBlock();
                textBlock.Text = (n * 10).ToString();
                textBlock.Foreground = new SolidColorBrush(Colors.MidnightBlue);
                textBlock.FontSize = fontSize;
                textBlock.FontWeight = FontWeights.Bold;
                // Each label step is 50 pixels, the height of 10 %; subtracting half the font size
                // centers the text on its tick.
                Canvas.SetTop(textBlock, heightCanvas - groundCanvas - fontSize / 2 - n * maxHeight / 10);
                Canvas.SetLeft(textBlock, 10);
                canvas.Children.Add(textBlock);
            }

            // offer is the remaining fraction of the base and starts at 1, meaning no cut; sum
            // totals the offer values of days 1..n; offerBase turns false once the floor is
            // reached and freezes offer.
            float offer = 1;
            float sum = 0;
            bool offerBase = true;
            Point startPointLine = new Point();
            Point startPointSum = new Point();

            for (int n = 0; n <= cycle; n++)
            {
                int x = xOffsetBar + nextBar * n;

                if (offerBase && n != 0)
                {
                    // Every Step days the offer shrinks by Offer % of its current value, so the
                    // cuts compound; for example, Offer 10 and Step 5 give 0.9 on day 5, 0.81 on
                    // day 10 and 0.729 on day 15.
                    if (n % chartData.Step == 0)
                    {
                        float newOffer = offer * chartData.Offer / 100f;
                        float limit = 1 - chartData.Limit / 100f;
                        // The floor 1 - Limit / 100 caps the total cut: with Limit 30, day 20
                        // would give 0.6561, which is not above 0.7, so offer is set to 0.7 and no
                        // further cuts happen.
                        if (limit < offer - newOffer)
                        {
                            offer -= newOffer;
                        }
                        else
                        {
                            offer = limit;
                            offerBase = false;
                        }
                    }
                }

                // Day 0 only sets the start of both lines on the zero line; it adds nothing to
                // sum, so the later division by n never sees zero.
                if (n == 0)
                {
                    startPointLine = new Point(x, heightCanvas - groundCanvas);
                    startPointSum = new Point(x, heightCanvas - groundCanvas);
                }
                else
                {
                    // The cut for day n is applied before it is added, so with Step 5 the sum on
                    // day 5 is 4 + 0.9 = 4.9.
                    sum += offer;
                    int yLine = (int)((1 - offer) * maxHeight);
                    // ySum is the average saving over days 1..n, scaled to pixels; day 5 above
                    // gives (5 - 4.9) / 5 = 0.02, which is 2 % and 10 pixels; the int casts
                    // truncate.
                    int ySum = (int)((n - sum) / n * maxHeight);

                    // The values reported for the selected day use the same formulas as the
                    // plotted points, shown as percentages with two decimals.
                    if (n == chartData.Day)
                    {
                        chartData.Factor = string.Format("Offer factor   :   {0:F2}  %", (1 - offer) * 100);
                        chartData.Sum = string.Format("Total savings :   {0:F2}  %", (n - sum) / n * 100);
                    }

                    LineGeometry linegeometry = new LineGeometry();
                    linegeometry.StartPoint = startPointLine;
                    // Each segment runs from the previous day's point to this one, and this point
                    // becomes the start of the next segment.
                    startPointLine = new Point(x, heightCanvas - groundCanvas - yLine);
                    linegeometry.EndPoint = startPointLine;
                    offerLine.Children.Add(linegeometry);

                    linegeometry = new LineGeometry();
                    linegeometry.StartPoint = startPointSum;
                    startPointSum = new Point(x, heightCanvas - groundCanvas - ySum);
                    linegeometry.EndPoint = startPointSum;
                    offerSum.Children.Add(linegeometry);
                }
            }

            // The paths are added after the labels, so the lines render on top of any text they
            // cross.
            Path path = new Path();
            path.Stroke = new SolidColorBrush(Colors.MidnightBlue);
            path.StrokeThickness = thicknessDash;
            path.Data = horizontal;
            canvas.Children.Add(path);

            path = new Path();
            path.Stroke = new SolidColorBrush(Colors.MidnightBlue);
            path.StrokeThickness = thicknessDash;
            path.Data = vertical;
            canvas.Children.Add(path);

            path = new Path();
            path.Stroke = new SolidColorBrush(Colors.DodgerBlue);
            path.StrokeThickness = thicknessLine;
            path.Data = offerLine;
            canvas.Children.Add(path);

            path = new Path();
            path.Stroke = new SolidColorBrush(Colors.DimGray);
            path.StrokeThickness = thicknessLine;
            path.Data = offerSum;
            canvas.Children.Add(path);
        }
    }
}
