/*
 * Drives the example program's real windows through xUnit tests that run one at a time in one
 * collection, because they share the message loop and the process-wide list of open forms.
 * WhileModal handles modal dialogs: a UI timer polls for the newest visible modal form and passes
 * it to a callback while the call that opened it is still blocked. One test uses Support.Answering
 * for the same job. The crude-control tests build each control through Crude and compare values
 * through Read, which turns dates into comparable strings.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ElvaRio.Examples;
using ElvaRio.WinForms.Views;
using FlexCell;
using Xunit;

namespace ElvaRio.Tests
{
    [CollectionDefinition("WinForms", DisableParallelization = true)]
    public class WinFormsCollection
    {
    }

    // The start, the message box, the crude controls and the styled forms (003, 004), under Xvfb.
    [Collection("WinForms")]
    public class WinFormsTests
    {
        // Runs show() and, once a modal form is up, hands that form to act.
        static T WhileModal<T>(Func<T> show, Action<Form> act)
        {
            // A WinForms Timer ticks on this thread's message loop, so ticks keep arriving while
            // show() pumps messages inside a modal dialog. The using block stops the timer if act
            // never ran.
            using (var timer = new Timer { Interval = 50 })
            {
                timer.Tick += (s, e) =>
                {
                    // The last open form that is both modal and visible is the newest dialog.
                    // Until one appears, the tick returns and polls again 50 ms later.
                    Form f = Application.OpenForms.Cast<Form>().LastOrDefault(x => x.Modal && x.Visible);
                    if (f == null) return;
                    // Stopping before act makes act run once, even if act pumps messages or
                    // outlasts an interval.
                    timer.Stop();
                    act(f);
                };
                timer.Start();
                // show() returns only after the dialog closes, so act must close or answer it, or
                // the test blocks.
                return show();
            }
        }

        [Fact]
        public void Start_lists_its_forms_and_opens_the_chosen_one()
        {
            using (var window = new frmExamples())
            {
                window.Show();
                Grid grid = window.Controls.OfType<Grid>().Single();
                // Row 0 is skipped, and rows 1 to Rows-1 give column 1. For example, 16 rows yield
                // the 15 names expected below.
                var names = Enumerable.Range(1, grid.Rows - 1).Select(r => grid.Cell(r, 1).Text).ToList();
                Assert.Equal(new[] { "Form1", "Form2", "Form3", "WinForms Form1", "frmExample00", "frmExample01", "frmExample02", "frmExample03",
                    "frmExample04", "frmExample05", "frmExample06", "frmExample10", "frmExample12", "frmExample11", "frmExample14" }, names);
                Form opened = null;
                // The argument 3 matches grid row 3, which lists Form3, the type asserted next.
                WhileModal(() => { window.OpenExample(3); return 0; }, f => { opened = f; f.Close(); });
                Assert.IsType<Form3>(opened);
            }
        }

        [Fact]
        public void Form1_button1_shows_the_encoding_of_the_shipped_change_password_ini()
        {
            // As start.sh runs the program: from its folder, where the build puts the INI at the path Form1 reads.
            string cwd = Environment.CurrentDirectory;
            // BaseDirectory is the output folder. The finally block restores the old directory so
            // later tests resolve paths as before.
            Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory;
            try
            {
                using (var form = new Form1())
                {
                    form.Show();
                    string shown = null;
                    // The first callback receives the message form and must close it, or the click
                    // in the second callback never returns.
                    Support.Answering(f => { shown = ((frmMessageBox)f).lblMessage.Text; f.Close(); }, () => Support.Field<Button>(form, "button1").PerformClick());
                    Assert.Equal("System.Text.UTF8Encoding", shown);
                }
            }
            finally { Environment.CurrentDirectory = cwd; }
        }

        [Theory]
        [InlineData(MessageBoxButtons.OK, "btnOk", DialogResult.OK)]
        [InlineData(MessageBoxButtons.YesNo, "btnYes", DialogResult.Yes)]
        [InlineData(MessageBoxButtons.YesNo, "btnNo", DialogResult.No)]
        [InlineData(MessageBoxButtons.YesNoCancel, "cmdCancel", DialogResult.Cancel)]
        [InlineData(MessageBoxButtons.OKCancel, "btnOk", DialogResult.OK)]
        public void Message_box_returns_the_button_pressed(MessageBoxButtons buttons, string button, DialogResult expected)
        {
            DialogResult result = WhileModal(() => MsgBox.Show(null, "Delete?", buttons),
                f => { var b = (Button)typeof(frmMessageBox).GetField(button).GetValue(f); if (b.Visible) b.PerformClick(); else f.Close(); });
            Assert.Equal(expected, result);
        }

        [Fact]
        public void Message_box_shown_from_another_thread_returns_the_answer()
        {
            using (var box = new frmMessageBox())
            {
                // Reading Handle creates the label's window on the test thread, so the box's
                // controls belong to that thread while Show runs on the worker.
                IntPtr handle = box.lblMessage.Handle; // made on this, the UI, thread
                DialogResult result = DialogResult.None;
                var worker = new System.Threading.Thread(() => result = box.Show("ElvaRio", "Delete?", MessageBoxButtons.YesNo));
                // The loop pumps messages until the worker ends, which lets the timer tick and any
                // call the worker marshals run. The final DoEvents handles messages posted as the
                // worker finishes.
                WhileModal(() => { worker.Start(); while (worker.IsAlive) Application.DoEvents(); Application.DoEvents(); return 0; },
                    f => ((frmMessageBox)f).btnYes.PerformClick());
                Assert.Equal(DialogResult.Yes, result);
            }
        }

        [Fact]
        public void Message_box_takes_its_button_captions_from_the_language_file_when_its_message_file_is_there()
        {
            string messageFile = Directory.GetCurrentDirectory() + "\\Message.ini";
            // An empty message file is enough to trigger the captions path. The finally block
            // deletes it so other message-box tests run without it.
            File.WriteAllText(messageFile, "");
            try
            {
                string[] captions = null;
                WhileModal(() => MsgBox.Show(null, "Delete?", MessageBoxButtons.YesNoCancel),
                    f => { var box = (frmMessageBox)f; captions = new[] { box.btnYes.Text, box.btnNo.Text, box.cmdCancel.Text }; f.Close(); });
                Assert.Equal(new[] { "Yes", "No", "Cancel" }, captions);
            }
            finally { File.Delete(messageFile); }
        }

        /// <summary>
        /// The default arm also covers "combo". It adds items with values 1 and 2, so assigning "2"
        /// can select the second item.
        /// </summary>
        static ICrudeControl Crude(string kind)
        {
            switch (kind)
            {
                case "text": return new CrudeTextBox();
                case "numeric": return new CrudeNumericTextBox();
                case "date": return new CrudeDateTimePicker();
                case "radio": return new CrudeRadioButton();
                case "nepali": return new CrudeNepaliDatePicker();
                default:
                    var combo = new CrudeComboBox();
                    combo.Items.Add(new ComboItem(1, "One"));
                    combo.Items.Add(new ComboItem(2, "Two"));
                    return combo;
            }
        }

        static object Read(ICrudeControl c)
        {
            // Today's date maps to "today", so the cleared date control compares without depending
            // on the run date. Other dates become yyyy-MM-dd, and non-dates pass through
            // unchanged.
            return c.CrudeValue is DateTime ? (object)((DateTime)c.CrudeValue == DateTime.Today ? "today" : ((DateTime)c.CrudeValue).ToString("yyyy-MM-dd")) : c.CrudeValue;
        }

        /// <summary>
        /// Assigned and read values may differ in type: text takes 42 and reads back "42", and
        /// combo takes "2" and reads back the integer 2.
        /// </summary>
        [Theory]
        [InlineData("text", 42, "42", "")]
        [InlineData("combo", "2", 2, null)]
        [InlineData("numeric", "1234", "1234", "0")]
        [InlineData("date", "2010-04-28", "2010-04-28", "today")]
        [InlineData("radio", true, true, false)]
        [InlineData("nepali", "2065/11/12", "2065/11/12", "")]
        public void Crude_control_value_is_kept_by_NoChange_and_reset_by_Clear(string kind, object value, object expected, object reset)
        {
            ICrudeControl c = Crude(kind);
            int raised = 0;
            c.ValueReseted += (s, e) => raised++;
            c.CrudeValue = value;
            Assert.Equal(expected, Read(c));
            c.ValueResetType = ValueResetTypes.None;
            c.ResetValue();
            Assert.Equal(expected, Read(c));
            c.ValueResetType = ValueResetTypes.Clear;
            c.ResetValue();
            Assert.Equal(reset, Read(c));
            // ValueReseted fires on both ResetValue calls, including the one with None that keeps
            // the value.
            Assert.Equal(2, raised);
        }

        /// <summary>
        /// The rows show month 11 with 30 days in 2065 and 29 in 2066. 2091/01/01 is rejected.
        /// </summary>
        [Theory]
        [InlineData("2065/11/30", true)]
        [InlineData("2065/11/31", false)]
        [InlineData("2066/11/29", true)]
        [InlineData("2066/11/30", false)]
        [InlineData("2065/02/32", true)]
        [InlineData("2091/01/01", false)]
        public void Nepali_date_is_valid_up_to_the_last_day_of_its_month_in_that_year(string date, bool valid)
        {
            // Starting from a valid date shows that a rejected assignment leaves the previous
            // value in place.
            var picker = new CrudeNepaliDatePicker { CrudeValue = "2065/01/01" };
            if (valid)
                picker.CrudeValue = date;
            else
                Assert.Throws<Exception>(() => picker.CrudeValue = date);
            Assert.Equal(valid ? date : "2065/01/01", picker.Value.ToString());
        }

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void Focus_effect_marks_the_entered_control_and_brings_its_defaults_back(bool on)
        {
            using (var form = new Form())
            {
                var box = new CrudeTextBox { Text = "abc", EnableFocusEffect = on, DefaultStyle = FontStyle.Italic };
                var other = new TextBox();
                form.Controls.AddRange(new Control[] { other, box });
                form.Show();
                // Focusing the other control first records the box's resting background colour.
                form.ActiveControl = other;
                Color before = box.BackColor;
                form.ActiveControl = box;
                Assert.Equal(on, box.BackColor != before);
                form.ActiveControl = other;
                // When the effect is on, leaving the box sets Gainsboro, not the colour it had
                // before entry. The italic DefaultStyle shows only when the effect is on.
                Assert.Equal(on ? Color.Gainsboro : before, box.BackColor);
                Assert.Equal(on, box.Font.Italic);
            }
        }

        [Fact]
        public void Win7_styler_sets_the_title_bar_and_places_the_close_button()
        {
            using (var form2 = new Form2())
            using (var form3 = new Form3())
            {
                form2.Show();
                form3.Show();
                // Form3's border is removed, and the styler draws the title bar itself.
                Assert.Equal(FormBorderStyle.None, form3.FormBorderStyle);
                Assert.Equal(54, form2.TitleBarSize.Height);
                // The close button sits 24 px in from the right edge. Its top is 17 with the 54-px
                // title bar and 8 with the 36-px one.
                Assert.Equal(new Point(form2.Width - 24, 17), form2.CloseButton.Location);
                Assert.Equal(36, form3.TitleBarSize.Height);
                Assert.Equal(new Point(form3.Width - 24, 8), form3.CloseButton.Location);
                Image before = form3.BackgroundImage;
                form3.Height += 10;
                // Resizing replaces the background image and disposes the old one. Reading Width
                // from a disposed GDI+ Image throws ArgumentException.
                Assert.Throws<ArgumentException>(() => before.Width);
            }
        }
    }
}
