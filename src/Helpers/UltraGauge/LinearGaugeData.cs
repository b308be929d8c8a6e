/*
 * Start, end and marker value, handed unchanged to LinearGauge's first scale.
 */
namespace DORRERA.Web.Helpers.UltraGauge
{
    public class LinearGaugeData
    {
        public object Start { get; set; }
        public object End { get; set; }
        public object Value { get; set; }
    }
}
