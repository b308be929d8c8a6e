/*
 * Model for the issue list: all issues, paging state with a 0-based PageIndex, the action and
 * controller the pager links target, and the severity series for the chart.
 */
using System.Collections.Generic;
using Infragistics.UltraChart.Data.ProcessingStrategy;
using Infragistics.UltraChart.Resources.Appearance;
using Infragistics.UltraChart.Data.Series;

namespace DORRERA.Web.Models
{
    public class IssueListView
    {
        public IList<Issue> Issues { get; set; }
        public int PageSize { get; set; }
        public int PageIndex { get; set; }
        public int NumberOfPages { get; set; }
        public string ActionName { get; set; }
        public string ControllerName { get; set; }

        public NumericSeries IssueSeverity { get; set; }
    }
}
