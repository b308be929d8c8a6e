// A stand-in for the Infragistics chart, which no registry serves. It draws a plain bar chart
// with System.Drawing: one bar per data point, with the point's label and value.

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using Infragistics.UltraChart.Data.Series;
using Infragistics.UltraChart.Resources.Appearance;

namespace Infragistics.UltraChart.Data.Series
{
    public interface ISeries
    {
    }
}

namespace Infragistics.UltraChart.Data.ProcessingStrategy
{
    // DORRERA.Web.Models.IssueListView imports this namespace and uses nothing from it.
    internal static class NamespaceHolder
    {
    }
}

namespace Infragistics.UltraChart.Resources.Appearance
{
    public class NumericSeries : ISeries
    {
        public NumericSeries()
        {
            Points = new List<NumericDataPoint>();
        }

        public string Label { get; set; }
        public List<NumericDataPoint> Points { get; private set; }
    }

    public class NumericDataPoint
    {
        public NumericDataPoint(double value, string label, bool empty)
        {
            Value = value;
            Label = label;
            Empty = empty;
        }

        public double Value { get; private set; }
        public string Label { get; private set; }
        public bool Empty { get; private set; }
    }
}

namespace Infragistics.WebUI.UltraWebChart
{
    public class UltraChart : Infragistics.WebUI.WebControls.WebControlBase
    {
        public UltraChart()
        {
            Series = new List<ISeries>();
        }

        public List<ISeries> Series { get; private set; }

        /// <summary>
        /// Draws the series' points that are not empty as bars scaled to the largest value, each
        /// with its label below and its value above, the series labels as the title.
        /// </summary>
        public void SaveTo(string path, ImageFormat format)
        {
            var points = new List<NumericDataPoint>();
            var title = new List<string>();
            foreach (NumericSeries series in Series)
            {
                title.Add(series.Label);
                points.AddRange(series.Points.FindAll(p => !p.Empty));
            }

            double max = 1;
            points.ForEach(p => max = Math.Max(max, p.Value));

            using (var bitmap = new Bitmap(Width, Height))
            using (var graphics = Graphics.FromImage(bitmap))
            using (var font = new Font(FontFamily.GenericSansSerif, 8))
            {
                graphics.Clear(Color.White);
                graphics.DrawString(string.Join(", ", title), font, Brushes.Black, 4, 4);

                int top = 40, bottom = Height - 20;
                float slot = (float)Width / Math.Max(points.Count, 1);
                for (int i = 0; i < points.Count; i++)
                {
                    float barHeight = (float)(points[i].Value / max * (bottom - top));
                    float left = i * slot + slot / 4;
                    graphics.FillRectangle(Brushes.SteelBlue, left, bottom - barHeight, slot / 2, barHeight);
                    graphics.DrawString(points[i].Value.ToString(), font, Brushes.Black, left, bottom - barHeight - 14);
                    graphics.DrawString(points[i].Label, font, Brushes.Black, i * slot, bottom + 4);
                }

                bitmap.Save(path, format);
            }
        }
    }
}
