/*
 * Renders a linear gauge to a JPEG on the server and returns an img tag for it. LinearGauge loads
 * the default preset, then overrides its scale range and marker value from the data. renderGauge
 * saves the image at the given size under a GUID name.
 */
using System.Web.Mvc;
using Infragistics.UltraGauge.Resources;
using Infragistics.WebUI.UltraWebGauge;
using DORRERA.Web.Helpers;

namespace DORRERA.Web.Helpers.UltraGauge
{
    public static class UltraGaugeExtensions
    {
        /// <summary>
        /// The default preset must hold a LinearGauge first, with a scale and a marker; otherwise
        /// the casts or indexes throw.
        /// </summary>
        public static string LinearGauge(this HtmlHelper html, LinearGaugeData data, int width, int height, string imageFolderUrl)
        {
            var context = html.ViewContext.HttpContext;

            Infragistics.WebUI.UltraWebGauge.UltraGauge gauge = new Infragistics.WebUI.UltraWebGauge.UltraGauge();

            // Apply default preset

            new ControlPreset().LoadInto(gauge);

            // Override preset

            ((GaugeScale)((LinearGauge)gauge.Gauges[0]).Scales[0]).Axis.SetStartValue(data.Start);
            ((GaugeScale)((LinearGauge)gauge.Gauges[0]).Scales[0]).Axis.SetEndValue(data.End);
            ((GaugeMarker)((LinearGauge)gauge.Gauges[0]).Scales[0].Markers[0]).Value = data.Value;
                
            return renderGauge(gauge, context, new System.Drawing.Size(width, height), imageFolderUrl);
        }

        private static string renderGauge(Infragistics.WebUI.UltraWebGauge.UltraGauge gauge, System.Web.HttpContextBase httpContext, System.Drawing.Size size, string imageFolderUrl)
        {
            // The file name gets no extension, and imageFolderUrl needs its own trailing slash.
            var imageUrl = imageFolderUrl + System.Guid.NewGuid().ToString();
            var imagePath = httpContext.Server.MapPath(imageUrl);
            gauge.SaveTo(imagePath, GaugeImageType.Jpeg, size);
            var tb = new TagBuilder("img");
            tb.Attributes.Add("src", imageUrl);
            return tb.ToString();
        }
    }
}
