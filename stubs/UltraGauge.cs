// A stand-in for the Infragistics gauge, which no registry serves. The preset gives it linear
// gauges with their scales and markers; it draws each scale as a plain line with System.Drawing.

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Xml.Linq;
using Infragistics.UltraGauge.Resources;

namespace Infragistics.UltraGauge.Resources
{
    public enum GaugeImageType
    {
        Jpeg
    }

    public class LinearGauge
    {
        public LinearGauge()
        {
            Scales = new List<GaugeScale>();
        }

        public List<GaugeScale> Scales { get; private set; }
    }

    public class GaugeScale
    {
        public GaugeScale()
        {
            Axis = new NumericAxis();
            Markers = new List<GaugeMarker>();
        }

        public NumericAxis Axis { get; private set; }
        public List<GaugeMarker> Markers { get; private set; }
    }

    public class NumericAxis
    {
        public double Start { get; private set; }
        public double End { get; private set; }

        public void SetStartValue(object value)
        {
            Start = Convert.ToDouble(value);
        }

        public void SetEndValue(object value)
        {
            End = Convert.ToDouble(value);
        }
    }

    public class GaugeMarker
    {
        public object Value { get; set; }
    }
}

namespace Infragistics.WebUI.UltraWebGauge
{
    public class UltraGauge : Infragistics.WebUI.WebControls.WebControlBase
    {
        public UltraGauge()
        {
            Gauges = new List<LinearGauge>();
        }

        public List<LinearGauge> Gauges { get; private set; }

        protected override void ApplyPreset(XElement root)
        {
            Gauges.Clear();
            foreach (var gaugeElement in root.Elements("LinearGauge"))
            {
                var gauge = new LinearGauge();
                foreach (var scaleElement in gaugeElement.Elements("Scale"))
                {
                    var scale = new GaugeScale();
                    scale.Axis.SetStartValue(ReadDouble(scaleElement, "Start"));
                    scale.Axis.SetEndValue(ReadDouble(scaleElement, "End"));
                    foreach (var markerElement in scaleElement.Elements("Marker"))
                    {
                        scale.Markers.Add(new GaugeMarker { Value = ReadDouble(markerElement, "Value") });
                    }
                    gauge.Scales.Add(scale);
                }
                Gauges.Add(gauge);
            }
        }

        /// <summary>
        /// Draws every scale as a line from its start to its end value, labelled at both ends, with
        /// each marker as a bar at its value. Jpeg is the only image type of this stand-in.
        /// </summary>
        public void SaveTo(string path, GaugeImageType imageType, Size size)
        {
            using (var bitmap = new Bitmap(size.Width, size.Height))
            using (var graphics = Graphics.FromImage(bitmap))
            using (var font = new Font(FontFamily.GenericSansSerif, 7))
            {
                graphics.Clear(Color.White);
                int left = 12, right = size.Width - 12, middle = size.Height / 2;
                foreach (var gauge in Gauges)
                {
                    foreach (var scale in gauge.Scales)
                    {
                        double start = scale.Axis.Start, end = scale.Axis.End;
                        graphics.DrawLine(Pens.Black, left, middle, right, middle);
                        graphics.DrawString(start.ToString(), font, Brushes.Black, 0, middle);
                        graphics.DrawString(end.ToString(), font, Brushes.Black, right, middle);
                        foreach (var marker in scale.Markers)
                        {
                            double share = (Convert.ToDouble(marker.Value) - start) / (end - start);
                            float x = left + (float)(share * (right - left));
                            graphics.FillRectangle(Brushes.Firebrick, x - 2, middle - 8, 4, 16);
                        }
                    }
                }

                // The imageType argument is ignored, and every save writes JPEG. The Infragistics
                // gauge writes the image type it is given.
                bitmap.Save(path, ImageFormat.Jpeg);
            }
        }
    }
}
