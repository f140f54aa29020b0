/*
 * Loads each named PNG from this assembly's embedded resources on every property get and returns a
 * fresh Bitmap that the caller owns.
 */
using System.Drawing;
using System.IO;

namespace ElvaRio.WinForms.Properties
{
    /// <summary>
    /// The images embedded from Properties\*.png, each read anew on every get.
    /// </summary>
    internal static class Resources
    {
        private static Bitmap Get(string name)
        {
            // A Bitmap read from a stream needs that stream to stay open, so a copy is returned
            // and both the stream and the first Bitmap can be disposed.
            using (Stream s = typeof(Resources).Assembly.GetManifestResourceStream("ElvaRio.WinForms.Properties." + name + ".png"))
            using (Bitmap b = new Bitmap(s))
                return new Bitmap(b);
        }

        internal static Bitmap btnBlackSmall { get { return Get("btnBlackSmall"); } }
        internal static Bitmap btnBlackSmall_Hover { get { return Get("btnBlackSmall_Hover"); } }
        internal static Bitmap btnBlackSmall_press { get { return Get("btnBlackSmall_press"); } }
    }
}
