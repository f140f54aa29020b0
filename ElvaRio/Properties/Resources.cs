/*
 * Loads the named images from this assembly's embedded PNG resources, decoding a new Bitmap on
 * every property get so that each caller owns and disposes its own copy.
 */
using System.Drawing;
using System.IO;

namespace ElvaRio.Properties
{
    /// <summary>
    /// The images embedded from Properties\*.png, each read anew on every get.
    /// </summary>
    internal static class Resources
    {
        private static Bitmap Get(string name)
        {
            // The resource name is the namespace prefix plus the property's name. If no resource
            // has that name, the stream is null and the Bitmap constructor throws. The copy that
            // is returned lets the stream be closed, which a Bitmap read straight from a stream
            // would need kept open.
            using (Stream s = typeof(Resources).Assembly.GetManifestResourceStream("ElvaRio.Properties." + name + ".png"))
            using (Bitmap b = new Bitmap(s))
                return new Bitmap(b);
        }

        internal static Bitmap body { get { return Get("body"); } }
        internal static Bitmap body_low { get { return Get("body_low"); } }
        internal static Bitmap headerTop { get { return Get("headerTop"); } }
        internal static Bitmap BorderVertical { get { return Get("BorderVertical"); } }
        internal static Bitmap BorderHorizontall { get { return Get("BorderHorizontall"); } }
        internal static Bitmap buttonClose { get { return Get("buttonClose"); } }
        internal static Bitmap buttonCloseHover { get { return Get("buttonCloseHover"); } }
        internal static Bitmap buttonClosedPressed { get { return Get("buttonClosedPressed"); } }
    }
}
