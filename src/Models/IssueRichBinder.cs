/*
 * Builds an Issue for IssuesController.Persist straight from the posted form. Form keys containing
 * "Description" or "Severity:i" are matched by substring, and the last match in key order wins;
 * IssueTypeId and Title are read by exact name. Id is left at 0, so the repository inserts the
 * issue as new.
 */
using System.Collections.Specialized;
using System.Web.Mvc;
using DORRERA.Web.Models;

namespace DORRERA.Web.Models
{
    public class IssueRichBinderAttribute : CustomModelBinderAttribute
        {
            public override IModelBinder GetBinder()
            {
                return new IssueRichBinder();
            }
        }

    public class IssueRichBinder : IModelBinder
    {
        public object BindModel(ControllerContext controllerContext, ModelBindingContext bindingContext)
        {
            Issue issue = new Issue();
            NameValueCollection formValues = controllerContext.RequestContext.HttpContext.Request.Form;
            string desc = "";
            string issueTypeId = "0";
            string sliderValue = "0";

            foreach (string key in formValues.Keys)
            {
                if (key.Contains("Description"))
                {
                    desc = formValues[key];
                }
                else if (key.Contains("Severity:i"))
                {
                    sliderValue = formValues[key];
                }
            }

            issueTypeId = formValues["IssueTypeId"];
            int newIssueTypeId;
            // A missing or non-numeric IssueTypeId leaves the value at 0.
            if (int.TryParse(issueTypeId, out newIssueTypeId))
            {
                issue.IssueTypeId = newIssueTypeId;
            }

            issue.Description = desc;
            issue.Severity = GetSliderValue(sliderValue);
            issue.Title = formValues["Title"];

            return issue;
        }

        /// <summary>
        /// Keeps the text before the first '|' and rounds it to a whole number, so "3.6|x" gives 4.
        /// Math.Round rounds halves to even, so 2.5 gives 2, and a non-number makes double.Parse
        /// throw.
        /// </summary>
        private int GetSliderValue(string value)
        {
            int separatorIndex = value.IndexOf('|');
            if (separatorIndex >= 0)
            {
                value = value.Substring(0, separatorIndex);
            }

            return System.Convert.ToInt32(System.Math.Round(double.Parse(value),0));
        }


    }
}
