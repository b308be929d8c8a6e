/*
 * Data for the issue entry form: the issue type choices and the allowed severity range.
 */
using System.Collections.Generic;

namespace DORRERA.Web.Models
{
    public class IssueEntryForm
    {
        public int SeverityMin { get; set; }
        public int SeverityMax { get; set; }
        public IList<IssueType> IssueTypes { get; set; }
    }
}
