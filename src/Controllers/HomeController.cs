/*
 * Renders the default view for the site's home page, with no model.
 */
using System;
using System.Web;
using System.Web.Mvc;

namespace DORRERA.Web.Controllers
{
    [HandleError]
    public class HomeController : Controller
    {
        public ActionResult Index()
        {
            return View();
        }
    }
}
