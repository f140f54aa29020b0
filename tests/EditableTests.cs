/*
 * Drives frmExample14's editable grid and frmExample11's certificate previews against the seeded
 * database, then checks the embedded templates and the KeyValueReplacer that fills them. Private
 * presenters, grids and buttons are read by name through Support.Field. Dialogs opened by a click
 * are answered through Support.Answering, whose timer still ticks while the dialog's modal loop
 * pumps messages. The grid test writes to employees and clears them in a finally block, and the
 * Database collection keeps xUnit from running it alongside the other database tests.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Printing;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using ElvaRio.Core.Models;
using ElvaRio.Examples;
using ElvaRio.WinForms.Models;
using ElvaRio.WinForms.Presenters;
using ElvaRio.WinForms.Views;
using FlexCell;
using Xunit;
using static ElvaRio.Tests.Support;
using Globals = ElvaRio.WinForms.Globals;

namespace ElvaRio.Tests
{
    // frmExample14's list edited in its grid, frmExample11's certificate previews, and the
    // templates and key replacement they rest on.
    [Collection("Database")]
    public class EditableTests
    {
        // The keys frmExample11 fills.
        static readonly string[] Keys = { "_org_name_", "_org_district_", "_reg_no_", "_reg_date_", "_grandfather_name_", "_district_", "_vdc_",
            "_father_name_", "_monther_name_", "_gender_", "_birth_name_", "_birth_date_", "_birth_time_", "_wardno_", "_aa_" };

        /// <summary>
        /// xUnit makes a new instance for each test, so every test calls Connect; it opens the
        /// shared connection only the first time.
        /// </summary>
        public EditableTests()
        {
            Support.Connect();
        }

        // Types text in the cell editor shown over the grid and leaves it.
        static void Type(Grid grid, string text)
        {
            // The grid hosts its cell editors as child controls implementing ICrudeControl; Single
            // on Visible picks the one open over the current cell and throws if none or several
            // are shown.
            Control editor = grid.Controls.OfType<ICrudeControl>().Cast<Control>().Single(c => c.Visible);
            editor.Text = text;
            // OnLeave is protected on Control, so reflection raises Leave as if focus had moved
            // away; the asserts after each Type expect the value to be stored by then.
            typeof(Control).GetMethod("OnLeave", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(editor, new object[] { EventArgs.Empty });
        }

        /// <summary>
        /// Joins cells 1 to 3 of the row whose first cell is id, as in "42|Zelda|Tester"; the "|"
        /// after id keeps id 4 from matching row 42. SingleOrDefault gives null when no row
        /// matches, which the delete check relies on.
        /// </summary>
        static string Row(Grid g, string id)
        {
            return Enumerable.Range(g.FixedRows, g.Rows - g.FixedRows).Select(r => string.Join("|", Enumerable.Range(1, 3).Select(c => g.Cell(r, c).Text)))
                .SingleOrDefault(r => r.StartsWith(id + "|"));
        }

        [Fact]
        public void Example14_saves_a_new_row_and_an_edited_cell_and_deletes_the_row()
        {
            // The finally removes every employee named Zelda even when an assert fails part way,
            // so a failed run leaves no row behind for the next.
            try
            {
                using (var form = new frmExample14())
                {
                    var presenter = Field<EditableListPresenter>(form, "_presnter");
                    Grid grid = Field<Grid>(form, "grid1");
                    Button load = Field<Button>(form, "LoadDataButtton");
                    // Show comes first so the form's Load has run before the load button is
                    // clicked.
                    form.Show();
                    load.PerformClick();
                    Field<Button>(form, "NewButton").PerformClick();
                    Type(grid, "Zelda");
                    // The new row is the grid's last, and its first cell holds the id the save
                    // produced once Type has left the editor.
                    string id = grid.Cell(grid.Rows - 1, 1).Text;
                    Assert.Equal("Zelda", Scalar("SELECT first_name FROM employees WHERE employee_id = " + id));

                    // Focusing column 3 of the new row selects the cell that OpenChildForm in Edit
                    // mode opens an editor over; Type then leaves it with the new last name.
                    grid.Cell(grid.Rows - 1, 3).SetFocus();
                    presenter.OpenChildForm(QueryTypes.Edit);
                    Type(grid, "Tester");
                    // Reloading from the database shows the edit was stored, not only shown in the
                    // grid.
                    load.PerformClick();
                    Assert.Equal(id + "|Zelda|Tester", Row(grid, id));

                    // Rows from 1 upward are searched for the id, and that row's first cell is
                    // focused so Delete acts on it.
                    grid.Cell(Enumerable.Range(1, grid.Rows - 1).Single(r => grid.Cell(r, 1).Text == id), 1).SetFocus();
                    // Delete asks in a frmMessageBox; the timer finds it and presses Yes.
                    Answering(f => ((frmMessageBox)f).btnYes.PerformClick(), () => presenter.Delete());
                    Assert.Null(Row(grid, id));
                    // PostgreSQL's count(*) comes back as a long, so the expected 0L has that type
                    // for Assert.Equal to match.
                    Assert.Equal(0L, Scalar("SELECT count(*) FROM employees WHERE employee_id = " + id));
                }
            }
            finally
            {
                Globals.Connection.ExecuteNonQuery("DELETE FROM employees WHERE first_name = 'Zelda'");
            }
        }

        [Fact]
        public void Example11_previews_both_certificates_with_the_names_filled_in()
        {
            using (var form = new frmExample11())
            {
                form.Show();
                var pages = new List<int>();
                Answering(f =>
                {
                    // Each preview dialog is printed into a PreviewPrintController so its page
                    // count can be read; closing the dialog lets the click that opened it return.
                    var controller = new PreviewPrintController();
                    PrintDocument d = ((PrintPreviewDialog)f).Document;
                    d.PrintController = controller;
                    d.Print();
                    pages.Add(controller.GetPreviewPageInfo().Length);
                    f.Close();
                }, () =>
                {
                    Field<Button>(form, "PreviewButton").PerformClick();
                    Field<Button>(form, "button1").PerformClick();
                });
                // Two entries mean both buttons opened a preview, and each certificate fits on one
                // page.
                Assert.Equal(new[] { 1, 1 }, pages);

                Grid grid = Field<Grid>(form, "grid1");
                // All cells, fixed ones included, are joined so the check covers the whole
                // certificate grid.
                string cells = string.Join("|", Enumerable.Range(0, grid.Rows).SelectMany(r => Enumerable.Range(0, grid.Cols).Select(c => grid.Cell(r, c).Text)));
                RTBPrinter printer = Field<RTBPrinter>(form, "prntr");
                // The printer's private RichTextBox holds the text after its keys were replaced.
                string rich = Field<RichTextBox>(printer, "_rtb").Text;
                foreach (string text in new[] { cells, rich })
                {
                    Assert.Contains("श्री हरि थापा को", text);
                    Assert.DoesNotContain("[_", text);
                }
                Assert.Contains("काठमांडू-23", rich);
                // Assert.Equal compares the sequences in order, so the replacer must hold exactly
                // these keys in this order.
                Assert.Equal(Keys, printer.Replarer.Keys);
            }
        }

        [Theory]
        [InlineData("ElvaRio.janma_darta_praman_patra.xml")]
        [InlineData("ElvaRio.janma_darta_praman_patra-2.xml")]
        [InlineData("ElvaRio.Examples.frmExample11.rtf")]
        public void Template_holds_every_key_and_none_is_left_after_replacement(string name)
        {
            // Templates are read as embedded resources by their manifest names.
            string text = AppGlobal.EmbeddedRes.LoadResourceAsString(name);
            var replacer = new KeyValueReplacer();
            foreach (string key in Keys)
            {
                Assert.Contains("[" + key + "]", text);
                // Every key gets "x", so any "[_" left after replacement marks a bracketed key the
                // replacer did not know.
                replacer.Add(key, "x");
            }
            string filled = replacer.ReplaceKeys(new StringBuilder(text)).ToString();
            Assert.DoesNotContain("[_", filled);
            // LoadFromXMLString throwing fails the test, so the filled XML templates must still
            // load as a grid.
            if (name.EndsWith(".xml"))
                new Grid().LoadFromXMLString(filled);
        }

        [Theory]
        [InlineData(" _id_ ", true)]
        [InlineData("_id", false)]
        [InlineData("id_", false)]
        public void Replacer_takes_keys_between_underscores_and_fills_the_text_in_place(string key, bool taken)
        {
            var replacer = new KeyValueReplacer();
            if (!taken)
            {
                // Assert.Throws<Exception> passes only when exactly System.Exception is thrown,
                // not a derived type.
                Assert.Throws<Exception>(() => replacer.Add(key, "7"));
                return;
            }
            // The key is added with spaces around it, and the test expects it still to match
            // "[_id_]" below.
            replacer.Add(key, "7");
            var sb = new StringBuilder("No. [_id_], again [_id_]; [id]");
            // Assert.Same shows ReplaceKeys edits the given StringBuilder and returns it rather
            // than a new one; every "[_id_]" is filled while "[id]", lacking the underscores, is
            // left.
            Assert.Same(sb, replacer.ReplaceKeys(sb));
            Assert.Equal("No. 7, again 7; [id]", sb.ToString());
        }
    }
}
