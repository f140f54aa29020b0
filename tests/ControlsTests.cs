using System;
using System.Drawing;
using System.Windows.Forms;
using MelviNia.CommonControls;
using Xunit;
using NumEditType = MelviNia.CommonControls.NumericTextBox.NumEditType;
using Separator = MelviNia.CommonControls.NumericTextBox.ThousandSeparaterTypes;

namespace ElvaRio.Tests
{
    public class ControlsTests
    {
        [Theory]
        [InlineData("1234567", Separator.Nepali, 0, "12,34,567")]
        [InlineData("-1234567", Separator.Nepali, 2, "-12,34,567.00")]
        [InlineData("1234567.891", Separator.English, 0, "1,234,567.89")]
        [InlineData("1,234.50", Separator.NONE, 0, "1234.5")]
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
        public void NumericTextBox_keeps_old_text_for_invalid_input(NumEditType type, string value, bool accepted)
        {
            var box = new NumericTextBox { InputType = type, ThousandSeparateType = Separator.NONE };
            box.Text = "7";
            box.Text = value;
            Assert.Equal(accepted, box.Text != "7");
        }

        [Fact]
        public void NumericTextBox_default_value_must_be_empty_or_integer()
        {
            var box = new NumericTextBox();
            Assert.Throws<Exception>(() => box.DefaultValue = "1.5");
            box.DefaultValue = "5";
            box.Text = "";
            Assert.Equal("5", box.Text);
        }

        class PaintedTriangle : ElvaRio.CommonControls.TriangleRadioButton
        {
            public void PaintNow(Graphics g) { OnPaint(new PaintEventArgs(g, ClientRectangle)); }
        }

        [Fact]
        public void TriangleRadioButton_region_is_the_triangle_of_its_direction()
        {
            var button = new PaintedTriangle { Size = new Size(100, 60), TriangleDirection = EDirection.DownCenter };
            using (var bmp = new Bitmap(100, 60))
            using (var g = Graphics.FromImage(bmp))
                button.PaintNow(g);
            Assert.True(button.Region.IsVisible(50, 5));
            Assert.False(button.Region.IsVisible(5, 55));
        }
    }
}
