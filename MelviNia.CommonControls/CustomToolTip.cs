/*
 * Shows tooltip text in a host-supplied Label rather than in the tooltip window. On popup the
 * owner-drawn tip is shrunk to one pixel, and its Draw event copies the text into DisplayLabel and
 * shows it. The label is hidden again by clearLabel, either when the mouse leaves the control the
 * tip belongs to or when a background thread, started on each draw, wakes after AutoClearDelay
 * milliseconds. clearLabel marshals the hide onto the label's own thread. DisplayLabel must be
 * assigned before a tip is drawn, since the Draw handler uses it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;

namespace MelviNia.CommonControls
{
    public class CustomToolTip : ToolTip
    {
        delegate void Mydelegate();

       

        
        Form _containerForm;
        Font _font;
        Label _displayLabel;
        /// <summary>
        /// Milliseconds the timer thread sleeps before hiding the label; the default 5000 is five
        /// seconds.
        /// </summary>
        int _autoClearDelay = 5000;
        private System.ComponentModel.IContainer components = null;
        

        public Form ContainerForm
        {
            get { return _containerForm; }
            set { _containerForm = value; }
        }
        public Label DisplayLabel
        {
            get { return _displayLabel; }
            set { _displayLabel = value; }
        }
        public int AutoClearDelay
        {
            get { return _autoClearDelay; }
            set { _autoClearDelay = value; }
        }

        public CustomToolTip()
        {
            _font = new Font("Tahoma",11F);
            // The Draw event is raised only for owner-drawn tips, and that handler is where the
            // label gets filled.
            OwnerDraw = true;
            this.Popup += new PopupEventHandler(CustomToolTip_Popup);
            this.Draw += new DrawToolTipEventHandler(CustomToolTip_Draw);
        }

        void CustomToolTip_Popup(object sender, PopupEventArgs e)
        {
            try
            {
              

                using (Font f = new Font(_font.Name, _font.Size))
                {
                    // A 1 by 1 tooltip window keeps the native tip all but invisible, so the text
                    // is seen only in DisplayLabel.
                    e.ToolTipSize = new Size(1, 1);
                }
            }
            catch (Exception)
            {
            }
   
        }

        private System.Threading.Thread clearLabelThread;
        /// <summary>
        /// Set true by the timer thread while it sleeps and false once it finishes; Draw reads it
        /// on the UI thread to decide whether an earlier timer must be stopped first.
        /// </summary>
        private bool clearStatus;
        void CustomToolTip_Draw(object sender, DrawToolTipEventArgs e)
        {
            try
            {
                
                StringFormat format = new StringFormat();
                format.Alignment = StringAlignment.Center;
                format.LineAlignment = StringAlignment.Center;
                format.HotkeyPrefix = System.Drawing.Text.HotkeyPrefix.None;
                format.FormatFlags = StringFormatFlags.NoWrap;
                // A label image is resampled to the label's current size when the sizes differ.
                if (DisplayLabel.Image != null && DisplayLabel.Image.Size != DisplayLabel.Size)
                {
                    DisplayLabel.Image = ChangeImageSize(DisplayLabel.Image, DisplayLabel.Size);
                }

                // The MouseLeave handler is detached before it is attached, so leaving the control
                // runs clearLabel once however often the tip was drawn.
                e.AssociatedControl.MouseLeave -= new EventHandler(AssociatedControl_MouseLeave);
                e.AssociatedControl.MouseLeave += new EventHandler(AssociatedControl_MouseLeave);
                DisplayLabel.Text = e.ToolTipText;
                _displayLabel.Show();
                DisplayLabel.Refresh();
                // A pending timer is aborted and replaced, so the delay restarts from the latest
                // draw: with the default 5000, a tip redrawn 3 seconds after the last one stays up
                // until 5 seconds after the redraw.
                if (!clearStatus)
                    startClearThread();
                else
                {
                    stopClearThread();
                    startClearThread();
                }
              
            }
            catch (Exception)
            {
            }
        }

        public static Image ChangeImageSize(Image Img, Size sz)
        {
            // Returns a new Bitmap holding the source image scaled to sz.
            return new Bitmap(Img, sz);
        }

        void AssociatedControl_MouseLeave(object sender, EventArgs e)
        {
            clearLabel();
        }

        private void startClearThread()
        {
            // As a background thread, a sleeping timer does not keep the process alive on exit.
            clearLabelThread = new System.Threading.Thread(new ThreadStart(threadClearLabel));
            clearLabelThread.IsBackground = true;
            clearLabelThread.Name = "ClearLabel";
            clearLabelThread.Start();
        }

        private void stopClearThread()
        {
            clearLabelThread.Abort();
        }

      

        private void threadClearLabel()
        {
            this.clearStatus = true;
            try
            {
                // An abort from stopClearThread ends the sleep early, and this thread then skips
                // clearLabel; the replacement timer clears the label instead.
                Thread.Sleep(_autoClearDelay);
                clearLabel();
            }
            catch (Exception)
            {
            }
            this.clearStatus = false;

        }

        private void clearLabel()
        {
            Mydelegate del = new Mydelegate(delegate()
            {
              
                DisplayLabel.Text = "";
                _displayLabel.Hide();
                DisplayLabel.Refresh();
            });
            // Invoke runs the delegate on the thread that owns the label, which the timer thread
            // needs; when MouseLeave calls this on the UI thread it runs in place.
            DisplayLabel.Invoke(del);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region Designer Stuff
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
        #endregion

    }
    
}
