/*
 * Renders a chart to a JPEG file on the server and returns an img tag that points at it. The two
 * shorter overloads pass through to the last one, and a null preset name loads the "default"
 * preset. Each call writes a new file, named by a fresh GUID, under imageFolderUrl.
 */
namespace DORRERA.Web.Helpers.UltraChart
{
    using System.Web.Mvc;
    using Infragistics.UltraChart.Data.Series;
    using Infragistics.WebUI.UltraWebChart;
    using DORRERA.Web.Helpers;

    public static class UltraChartExtensions
    {
        public static string Chart(this HtmlHelper html, ISeries dataSeries, string imageFolderUrl)
        {
            return html.Chart(dataSeries, null, imageFolderUrl);
        }

        public static string Chart(this HtmlHelper html, ISeries dataSeries, string presetName, string imageFolderUrl)
        {
            return html.Chart(new[] { dataSeries }, presetName, imageFolderUrl);
        }

        /// <summary>
        /// imageFolderUrl is joined to the GUID file name as it is, so it must end with a slash;
        /// the same string is mapped to a disk path for saving and also becomes the img src.
        /// </summary>
        public static string Chart(this HtmlHelper html, System.Collections.Generic.IEnumerable<ISeries> dataSeries, string presetName, string imageFolderUrl)
        {
            var context = html.ViewContext.HttpContext;

            System.Web.HttpServerUtilityBase server = context.Server;
            
            // Build the chart
            UltraChart chart = new UltraChart();

            // Apply the preset
            ControlPreset cp = new ControlPreset(presetName);
            chart.LoadPreset(cp.GetFilePath(), true);

            // Apply the series
            foreach (var item in dataSeries)
                chart.Series.Add(item);

            // generate a unique filename
            string url = imageFolderUrl + System.Guid.NewGuid().ToString() + ".jpg";

            // save it
            chart.SaveTo(server.MapPath(url), System.Drawing.Imaging.ImageFormat.Jpeg);

            var tb = new TagBuilder("img");
            tb.Attributes.Add("src", url);
            return tb.ToString();
        }
    }
}
