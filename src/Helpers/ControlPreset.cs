using System.Web;

namespace DORRERA.Web.Helpers
{
    // Encapsulates an xml preset. Lets you get the physical path and do whatever
    // you want with it, or let it apply itself to a control.

    // Generalized so it works for any control.

    internal class ControlPreset
    {
        public const string DefaultPresetPath = "~/Views/Shared/ig_Presets";
        readonly string _name;

        public ControlPreset()
        { }

        public ControlPreset(string name)
        {
            _name = name;
        }

        public void LoadInto(Infragistics.WebUI.WebControls.WebControlBase control)
        {
            // The preset is loaded from the mapped physical file, not from a virtual path.
            control.LoadPreset(GetFilePath(), true);
        }

        /// <summary>
        /// A null or empty name falls back to "default.xml" in the preset folder. The path needs a
        /// current HttpContext to map it, so it only works during a request.
        /// </summary>
        public virtual string GetFilePath()
        {
            var presetName = _name;
            if (string.IsNullOrEmpty(presetName)) presetName = "default";

            var source = string.Format("{0}/{1}.xml", DefaultPresetPath, presetName);
            return HttpContext.Current.Server.MapPath(source);
        }
    }
}
