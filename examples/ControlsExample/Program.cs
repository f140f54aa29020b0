/*
 * Main builds one fixed-size form, places every control at absolute pixel coordinates, and then
 * runs the message loop. The CustomToolTip is tied to the form and to a bottom label. The panel is
 * clipped by a Region built from its own size. Six radio buttons share one GroupBox, and the
 * remaining controls go straight onto the form.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using MelviNia.CommonControls;

namespace ControlsExample
{
    /// <summary>
    /// Places each control of the controls libraries (MelviNia.CommonControls and ElvaRio.CommonControls) on one form.
    /// </summary>
    static class Program
    {
        /// <summary>
        /// Windows Forms needs the UI thread in a single-threaded apartment, for example for
        /// clipboard and common dialogs.
        /// </summary>
        [STAThread]
        static void Main()
        {
            var form = new Form { Text = "Controls example", ClientSize = new Size(560, 330) };
            // The label sits at y=300, just below the group box, which spans 110+180=290, and
            // inside the 330-pixel-high client area.
            var hint = new Label { Location = new Point(10, 300), AutoSize = true };
            var button = new RoundRectButton { Text = "RoundRectButton", Location = new Point(10, 10), Size = new Size(160, 40), BackColor = Color.SteelBlue, WidthEllipse = 20, HeightEllipse = 20 };
            // The hint label is only added to the form later, together with the other top-level
            // controls.
            var tip = new CustomToolTip { ContainerForm = form, DisplayLabel = hint };
            tip.SetToolTip(button, "CustomToolTip shows its text in the label below");
            var ellipse = new Panel { Location = new Point(190, 10), Size = new Size(160, 40), BackColor = Color.Orange };
            // The Region is computed once from the panel's current 160x40 size, so resizing the
            // panel later would not reshape it.
            ellipse.Region = new Region(EllipseShape.CreateRoundRectangle(ellipse.Size, 40, 40));
            ellipse.Controls.Add(new Label { Text = "EllipseShape region", Location = new Point(20, 12), AutoSize = true });
            var number = new NumericTextBox { Location = new Point(370, 20), Width = 160 };
            number.Text = "1234567";
            var groupBox = new GroupBox { Text = "Radio buttons", Location = new Point(10, 110), Size = new Size(540, 180) };
            // Child locations are relative to the group box. The ElvaRio types are fully qualified
            // because only MelviNia.CommonControls is imported.
            groupBox.Controls.AddRange(new Control[] {
                new RoundRectRadioButton { Text = "RoundRectRadioButton", Location = new Point(10, 20), Size = new Size(170, 40), Checked = true },
                new ElipseRadioButton { Text = "ElipseRadioButton", Location = new Point(190, 20), Size = new Size(160, 40) },
                new MelviNia.CommonControls.ElipseRadioButtonOld { Text = "ElipseRadioButtonOld", Location = new Point(360, 20), Size = new Size(170, 40) },
                new ElvaRio.CommonControls.ElipseRadioButtonOld { Text = "ElipseRadioButtonOld (ElvaRio)", Location = new Point(10, 70), Size = new Size(200, 40) },
                new MelviNia.CommonControls.TriangleRadioButton { Text = "Triangle", BackColor = Color.LightGreen, Location = new Point(220, 70), Size = new Size(140, 90) },
                new ElvaRio.CommonControls.TriangleRadioButton { Text = "Triangle (ElvaRio)", BackColor = Color.LightGreen, Location = new Point(370, 70), Size = new Size(140, 90), TriangleDirection = EDirection.TopCenter },
            });
            form.Controls.AddRange(new Control[] { button, ellipse, number, hint, groupBox,
                new RoundRectCheckBox { Text = "RoundRectCheckBox", Location = new Point(10, 60), Size = new Size(160, 40), Checked = true } });
            // Application.Run shows the form and blocks until it closes.
            Application.Run(form);
        }
    }
}
