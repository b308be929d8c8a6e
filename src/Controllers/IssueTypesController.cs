/*
 * Shows all issue types and takes posted saves and deletes, redirecting to the list after each;
 * its repository reads the session's list, so changes show on the next Index.
 */
using System.Web.Mvc;
using DORRERA.Web.Models;

namespace DORRERA.Web.Controllers
{
    public class IssueTypesController : Controller
    {
        private DORRERA.Web.Models.IssueTypeRepository _issueTypes;

        public IssueTypesController()
        {
            _issueTypes = new IssueTypeRepository();
        }

        public ActionResult Index()
        {
            var model = new IssueTypeListView();
            model.IssueTypes = _issueTypes.GetAll();

            return View("Index", model);
        }

        [AcceptVerbs(HttpVerbs.Post)]
        public ActionResult Persist(IssueType type)
        {
            // A type whose Id is 0 or not stored is inserted with a new Id; otherwise it replaces
            // the stored one.
            _issueTypes.Persist(type);
            return RedirectToAction("Index");
        }

        #region Ajax handlers

        [AcceptVerbs(HttpVerbs.Post)]
        public ActionResult Delete(int id)
        {
            _issueTypes.Delete(id);
            return RedirectToAction("Index");
        }

        #endregion
    }
}
