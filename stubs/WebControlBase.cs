// A stand-in for the Infragistics web control base, which no registry serves. It only loads the
// plain XML preset that src/Views/Shared/ig_Presets holds; it is not the vendor's control.

using System.Globalization;
using System.Xml.Linq;

namespace Infragistics.WebUI.WebControls
{
    public abstract class WebControlBase
    {
        public int Width { get; set; }
        public int Height { get; set; }

        /// <summary>
        /// Reads the preset file at the physical path (a missing file throws) and sets the control up
        /// from its root element. The flag is accepted and not used by this stand-in.
        /// </summary>
        public void LoadPreset(string path, bool reset)
        {
            var root = XDocument.Load(path).Root;
            Width = ReadInt(root, "Width");
            Height = ReadInt(root, "Height");
            ApplyPreset(root);
        }

        protected virtual void ApplyPreset(XElement root)
        {
        }

        protected static double ReadDouble(XElement element, string name)
        {
            return double.Parse((string)element.Attribute(name), CultureInfo.InvariantCulture);
        }

        static int ReadInt(XElement element, string name)
        {
            return (int)ReadDouble(element, name);
        }
    }
}
