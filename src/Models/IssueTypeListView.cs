/*
 * Holds the issue types shown on the issue type list page.
 */
using System.Collections.Generic;

namespace DORRERA.Web.Models
{
    public class IssueTypeListView
    {
        public IList<IssueType> IssueTypes { get; set; }
    }
}
