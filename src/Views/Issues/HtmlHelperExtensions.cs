/*
 * Builds the issue list pager as one action link per page, each labelled with its page number and
 * passing it as pg from 1 up to NumberOfPages, each followed by a space; zero pages gives an empty
 * string.
 */
using System.Text;
using System.Web.Mvc;
using System.Web.Mvc.Html;
using DORRERA.Web.Models;

namespace DORRERA.Web.Views.Issues
{
    public static class HtmlHelperExtensions
    {
        public static string RenderIssuesGridPager(this HtmlHelper helper, DORRERA.Web.Models.IssueListView model)
        {
            var output = new StringBuilder();

            for (int i = 1; i <= model.NumberOfPages; i++)
            {
                output.Append(helper.ActionLink(i.ToString(), model.ActionName, model.ControllerName, new { pg = i }, null) + " ");
            }

            return output.ToString();
        }
    }
}
