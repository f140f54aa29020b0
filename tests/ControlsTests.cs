/*
 * Exercises the custom WinForms controls without showing a form: NumericTextBox formatting and
 * input checks, the shape, colours and text the shaped buttons paint, and their click and mouse
 * handling. Protected On* handlers are called by reflection through Raise. Painted renders a
 * control into an off-screen bitmap and turns it into Base64 PNG text, so two renderings can be
 * compared as strings. Each test builds its own controls, so no state is shared between tests.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using MelviNia.CommonControls;
using Xunit;
using NumEditType = MelviNia.CommonControls.NumericTextBox.NumEditType;
using Separator = MelviNia.CommonControls.NumericTextBox.ThousandSeparaterTypes;

namespace ElvaRio.Tests
{
    public class ControlsTests
    {
        /// <summary>
        /// Each row passes raw text, a grouping style and a places count to the static formatter.
        /// Nepali groups the last three digits and then pairs, so 1234567 becomes 12,34,567, while
        /// English groups in threes. NONE drops the commas already in the text and the trailing
        /// zero, so 1,234.50 becomes 1234.5. With places 0 the .891 input comes out as .89, and
        /// places 2 pads to .00. The 17-digit row checks that no digit is lost.
        /// </summary>
        [Theory]
        [InlineData("1234567", Separator.Nepali, 0, "12,34,567")]
        [InlineData("-1234567", Separator.Nepali, 2, "-12,34,567.00")]
        [InlineData("1234567.891", Separator.English, 0, "1,234,567.89")]
        [InlineData("1,234.50", Separator.NONE, 0, "1234.5")]
        [InlineData("12345678901234567", Separator.English, 0, "12,345,678,901,234,567")]
        public void NumericTextBox_groups_by_separator_type(string value, Separator type, int places, string expected)
        {
            Assert.Equal(expected, NumericTextBox.GetFormattedText(value, type, places));
        }

        [Theory]
        [InlineData(NumEditType.SmallInteger, "40000", false)]
        [InlineData(NumEditType.Integer, "12.5", false)]
        [InlineData(NumEditType.Currency, "12.345", false)]
        [InlineData(NumEditType.Currency, "12.34", true)]
        [InlineData(NumEditType.LargeInteger, "12345678901", true)]
        [InlineData(NumEditType.Single, "1,234.5", true)]
        public void NumericTextBox_keeps_old_text_for_invalid_input(NumEditType type, string value, bool accepted)
        {
            // NONE keeps the box from regrouping the text. "7" is set first as a known value, so a
            // refused input leaves the text at "7" and acceptance is read as the text having
            // changed. SmallInteger refuses 40000, Integer refuses a fraction, and Currency takes
            // two decimals but not three.
            var box = new NumericTextBox { InputType = type, ThousandSeparateType = Separator.NONE };
            box.Text = "7";
            box.Text = value;
            Assert.Equal(accepted, box.Text != "7");
        }

        [Fact]
        public void NumericTextBox_default_value_must_be_empty_or_integer()
        {
            var box = new NumericTextBox();
            // A non-integer default throws a plain Exception. Once an integer default is set,
            // clearing the text puts the default back.
            Assert.Throws<Exception>(() => box.DefaultValue = "1.5");
            box.DefaultValue = "5";
            box.Text = "";
            Assert.Equal("5", box.Text);
        }

        [Fact]
        public void NumericTextBox_lone_minus_sign_left_in_the_box_is_no_number()
        {
            var box = new NumericTextBox();
            box.Text = "-";
            // Leaving the box with only a minus sign in it must leave Number empty rather than
            // treating the sign as a value.
            Raise(box, "OnLeave", EventArgs.Empty);
            Assert.Equal("", box.Number);
        }

        static void Raise(Control control, string handler, EventArgs e)
        {
            // Looks up a non-public instance method declared on Control by name, so only handlers
            // Control defines, such as OnLeave or OnPaint, can be raised. For any other name
            // GetMethod returns null and the Invoke call throws.
            typeof(Control).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { e });
        }

        /// <summary>Paints the control once and returns the picture as PNG text.</summary>
        static string Painted(Control control)
        {
            // The bitmap takes the control's current size, so the control needs a non-zero Width
            // and Height before it is painted.
            using (var bmp = new Bitmap(control.Width, control.Height))
            using (var png = new MemoryStream())
            {
                // The Graphics is disposed before the save, so all drawing is finished when the
                // PNG is written.
                using (var g = Graphics.FromImage(bmp))
                    Raise(control, "OnPaint", new PaintEventArgs(g, control.ClientRectangle));
                bmp.Save(png, ImageFormat.Png);
                // Base64 text lets the tests compare two renderings with plain string equality.
                return Convert.ToBase64String(png.ToArray());
            }
        }

        [Theory]
        [InlineData(EDirection.DownCenter, 50, 5, 5, 55)]
        [InlineData(EDirection.RightTop, 90, 3, 90, 55)]
        [InlineData(EDirection.LeftTop, 95, 50, 5, 50)]
        public void TriangleRadioButton_region_is_the_triangle_of_its_direction(EDirection direction, int inX, int inY, int outX, int outY)
        {
            // Each direction is checked on two TriangleRadioButton types, one named with
            // ElvaRio.CommonControls and one found through the using directives, both sized
            // 100x60. For DownCenter, the point (50,5) near the top middle must be inside the
            // region and (5,55) near the bottom-left corner outside it.
            foreach (var button in new RadioButton[] {
                new ElvaRio.CommonControls.TriangleRadioButton { Size = new Size(100, 60), TriangleDirection = direction },
                new TriangleRadioButton { Size = new Size(100, 60), TriangleDirection = direction } })
            {
                // Painting twice while counting RegionChanged checks that the region is set on the
                // first paint and not set again on later paints.
                int regionSets = 0;
                button.RegionChanged += delegate { regionSets++; };
                Painted(button);
                Painted(button);
                Assert.True(button.Region.IsVisible(inX, inY));
                Assert.False(button.Region.IsVisible(outX, outY));
                Assert.Equal(1, regionSets);
            }
        }

        [Fact]
        public void Text_is_drawn_once_and_in_the_state_colour()
        {
            Func<ContentAlignment, string> checkBox = align => Painted(new RoundRectCheckBox { Size = new Size(120, 30), Text = "Text", TextAlign = align });
            // The check box is painted with the text aligned left and then right, and the two
            // pictures must be equal.
            Assert.Equal(checkBox(ContentAlignment.MiddleLeft), checkBox(ContentAlignment.MiddleRight));
            // A white background image is given so the text drawn over it must change the picture.
            // Without Text the two renderings would match.
            var background = new Bitmap(120, 30);
            using (var g = Graphics.FromImage(background))
                g.Clear(Color.White);
            Assert.NotEqual(Painted(new ElipseRadioButtonOld { Size = new Size(120, 30), BackgroundImage = background }),
                Painted(new ElipseRadioButtonOld { Size = new Size(120, 30), BackgroundImage = background, Text = "Text" }));
            Func<Color, string> hoveredCheckBox = colour =>
            {
                var box = new RoundRectCheckBox { Size = new Size(120, 30), Text = "Text", HoverForeColor = colour };
                // Raising the mouse-enter handler puts the box in its hover state before painting.
                // Two different HoverForeColor values must then give two different pictures.
                Raise(box, "OnMouseEnter", EventArgs.Empty);
                return Painted(box);
            };
            Assert.NotEqual(hoveredCheckBox(Color.Red), hoveredCheckBox(Color.Blue));
            Func<Color, string> pressedTriangle = colour =>
            {
                var button = new TriangleRadioButton { Size = new Size(120, 60), Text = "Text", PressedForeColor = colour };
                // A click puts the button in its pressed state before painting, so
                // PressedForeColor must reach the drawn text.
                Raise(button, "OnClick", EventArgs.Empty);
                return Painted(button);
            };
            Assert.NotEqual(pressedTriangle(Color.Red), pressedTriangle(Color.Blue));
        }

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void RoundRectRadioButton_click_toggles_it(bool wasChecked)
        {
            var button = new RoundRectRadioButton { Checked = wasChecked };
            // A left mouse down comes before the click, as in a real click. The click must flip
            // Checked either way, so clicking a checked button clears it.
            Raise(button, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0));
            Raise(button, "OnClick", EventArgs.Empty);
            Assert.Equal(!wasChecked, button.Checked);
        }

        [Fact]
        public void RoundRectButton_raises_MouseDown_once_with_its_own_button()
        {
            var button = new RoundRectButton();
            var downs = "";
            // Records the Button value of each MouseDown the control raises. A single "Right "
            // shows the event fires once per press and passes on the button actually pressed.
            button.MouseDown += (sender, e) => downs += e.Button + " ";
            Raise(button, "OnMouseDown", new MouseEventArgs(MouseButtons.Right, 1, 5, 5, 0));
            Assert.Equal("Right ", downs);
        }
    }
}
