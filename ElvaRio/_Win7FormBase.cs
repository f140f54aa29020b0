using ElvaRio.WinForms.Views;
using ElvaRio.Properties;
using System.Drawing;

namespace ElvaRio
{
    /// <summary>
    /// Base for forms drawn in the Windows 7 style by a Win7FormStyler.
    /// </summary>
    public class _Win7FormBase : FormBase
    {
        #region Constructor
        public _Win7FormBase()
            : base(new Win7FormStyler())//We have kept this to initialize this class 
        {            
        }
        #endregion

        #region Properties & Methods
        // --------------------------------------
        // Properties & Methods
        // --------------------------------------
        #region DrawFormBackGround()
        /// <summary>
        /// Each time the form is loaded or move over, or resized, form appearance is seem to be changed, 
        /// to over come with this we have this method.
        /// </summary>
        public override void DrawFormBackGround()
        {
            // If the form has not been loaded yet, there is nothing to do
            if (!_isFormLoaded)
                return;

            // Else we have to draw the BackGround
            if (this.DesignMode)
            {
                // In the designer, the small image's centre pixel becomes the back colour, so the
                // form gets a plain fill close to the real background.
                Bitmap somSmallBmp = Resources.body_low;
                Color clr = somSmallBmp.GetPixel(somSmallBmp.Width/2, somSmallBmp.Height/2);
                this.BackColor = clr;
                _formStyler.GetBackGroundImage(somSmallBmp, this.Size, true);
            }
            else
            {
                // This is set first because the styler builds the sized image from the current
                // BackgroundImage. The body image and the previous sized image are disposed once
                // the new one has replaced them.
                using (Image old = this.BackgroundImage)
                using (Image body = Resources.body)
                {
                    this.BackgroundImage = body;
                    this.BackgroundImage = _formStyler.GetBackGroundImage(this.BackgroundImage, this.Size);
                }
            }

            // Buttons are placed last so they follow the new size and title bar height.
            this.SetButtonsLocation();
        }

        #endregion

        #endregion        

    }
}
