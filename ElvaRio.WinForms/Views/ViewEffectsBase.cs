/*
 * A base class whose SetEffect does nothing unless a subclass overrides it.
 */
using System.Windows.Forms;

namespace ElvaRio.WinForms.Views
{
    public class ViewEffectsBase
    {

        public ViewEffectsBase()
        {
        }

        public virtual void SetEffect(Control control)
        {
        }
    }
}
