/*
 * Builds the issue entry form and the issue list, and saves posted issues. Index fills the form
 * with the issue types and the fixed severity range from the repository. Persist takes an issue
 * that IssueRichBinder builds from the raw form, then sends the browser to List. List counts
 * issues per severity for a chart, loads every issue and works out the paging state used by the
 * pager links.
 */
using System.Web.Mvc;
using DORRERA.Web.Models;

namespace DORRERA.Web.Controllers
{
    public class IssuesController : Controller
    {
        private DORRERA.Web.Models.IssueRepository _issues = null;
        private DORRERA.Web.Models.IssueTypeRepository _issueTypes = null;

        public IssuesController()
        {
            _issues = new IssueRepository();
            _issueTypes = new IssueTypeRepository();
        }

        public ActionResult Index()
        {
            IssueEntryForm model = new IssueEntryForm();
            model.IssueTypes = _issueTypes.GetAll();
            model.SeverityMin = _issues.GetMinimumSeverityValue();
            model.SeverityMax = _issues.GetMaximumSeverityValue();

            return View(model);
        }

        /// <summary>
        /// ValidateInput(false) turns off request validation for this post, so the description may
        /// hold markup.
        /// </summary>
        [AcceptVerbs(HttpVerbs.Post), ValidateInput(false)]
        public ActionResult Persist([IssueRichBinder]Issue issue)
        {
            _issues.Persist(issue);
            return RedirectToAction("List");
        }


        /// <summary>
        /// pg is the 1-based page number from the pager links, while PageIndex is 0-based, so pg 2
        /// gives PageIndex 1 and a missing pg gives 0.
        /// </summary>
        public ActionResult List(int? pg)
        {
            IssueListView model = new IssueListView();
            // build a chart with data
            model.IssueSeverity = new Infragistics.UltraChart.Resources.Appearance.NumericSeries() { Label = "Issue Serverity" };
            // Points run from severity 5 down to 1, one for each repository count method.
            model.IssueSeverity.Points.Add(new Infragistics.UltraChart.Resources.Appearance.NumericDataPoint(_issues.GetExtremelySevereIssueCount(), "Extremely Severe", false));
            model.IssueSeverity.Points.Add(new Infragistics.UltraChart.Resources.Appearance.NumericDataPoint(_issues.GetSomewhatSevereIssueCount(), "Somewhat Severe", false));
            model.IssueSeverity.Points.Add(new Infragistics.UltraChart.Resources.Appearance.NumericDataPoint(_issues.GetModeratelySevereIssueCount(), "Moderatley Severe", false));
            model.IssueSeverity.Points.Add(new Infragistics.UltraChart.Resources.Appearance.NumericDataPoint(_issues.GetLowSevereIssueCount(), "Low Severity", false));
            model.IssueSeverity.Points.Add(new Infragistics.UltraChart.Resources.Appearance.NumericDataPoint(_issues.GetNotSevereIssueCount(), "Not Severe", false));

            model.Issues = _issues.GetAll();
            model.PageIndex = pg.HasValue ? pg.Value - 1 : 0;
            model.PageSize = 5;
            // A part page counts as a whole one. For example, 14 or 15 issues give 3 pages.
            model.NumberOfPages = MathHelper.RoundUpToWholeNumber((decimal)model.Issues.Count / model.PageSize);
            model.ActionName = "List";
            model.ControllerName = "Issues";
            return View("List", model);
        }
    }
}
