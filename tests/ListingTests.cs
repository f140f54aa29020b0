/*
 * Opens the listing forms against the seeded database and compares their grid rows, joined with
 * "|", with known employees. Other tests build a ListPresenter or use a form's grid loader
 * directly to check where clauses, the salary rating in column 7, deletion and a load cut short.
 * Load shows a form and clicks its load button, and Rows and Row turn the grid into strings for
 * the asserts. Dialogs opened during a click are answered through Support.Answering, and tests
 * that insert employees delete them in finally blocks.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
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
    // The listing examples (frmExample01 to 06) loading the seeded elvario database through their
    // ListPresenter, and the rules the listings rest on.
    [Collection("Database")]
    public class ListingTests
    {
        /// <summary>
        /// Each test gets a new instance; Connect opens the shared connection only once.
        /// </summary>
        public ListingTests()
        {
            Support.Connect();
        }

        // Shows the form (its Load runs) and clicks its load button.
        static Grid Load(FormBase form, string button = "LoadDataButtton")
        {
            form.Show();
            // DoEvents lets messages queued while showing the form run before the load click.
            Application.DoEvents();
            Field<Button>(form, button).PerformClick();
            return Field<Grid>(form, "grid1");
        }

        // The data rows of the grid, cells 1 and up joined with "|".
        static string[] Rows(Grid g)
        {
            // Column 0 is left out; a row with cells 1 to 3 of "7", "A" and "B" becomes "7|A|B".
            return Enumerable.Range(g.FixedRows, g.Rows - g.FixedRows)
                .Select(r => string.Join("|", Enumerable.Range(1, g.Cols - 1).Select(c => g.Cell(r, c).Text))).ToArray();
        }

        static string Row(Grid g, string id)
        {
            // Single throws when the id is missing or appears on more than one row.
            return Rows(g).Single(r => r.StartsWith(id + "|"));
        }

        static void Yes(Form f)
        {
            // A frmMessageBox is answered Yes; any other dialog is closed unanswered.
            if (f is frmMessageBox) ((frmMessageBox)f).btnYes.PerformClick();
            else f.Close();
        }

        [Fact]
        public void Example00_loads_in_the_background_filters_and_rates_the_manager_salary()
        {
            using (var form = new frmExample00())
            {
                var presenter = Field<ListPresenter>(form, "_presnter");
                Grid grid = Field<Grid>(form, "grid1");
                bool done = false;
                // The presenter loads on a background task; its completion event sets done, which
                // the loop below waits for while pumping messages, giving up after 30 seconds.
                presenter.PresenterTaskCompleted += delegate { done = true; };
                form.Show();
                // With first name "N" and manager 100, Neena Kochhar is the only row expected.
                Field<CrudeTextBox>(form, "FirstNameTextBox").Text = "N";
                Field<CrudeComboBox>(form, "ManagerComboBox").CrudeValue = 100;
                Field<Button>(form, "LoadButton").PerformClick();
                var watch = System.Diagnostics.Stopwatch.StartNew();
                while (!done && watch.Elapsed.TotalSeconds < 30) Application.DoEvents();
                Assert.Equal(new[] { "101|Neena|Kochhar|NKOCHHAR|24000.00|Steven|Good Salary" }, Rows(grid));
                Assert.Equal("Manager's salary", grid.Cell(1, 7).Text);
            }
        }

        [Fact]
        public void Example01_lists_employees_by_first_name_descending()
        {
            using (var form = new frmExample01())
            {
                string[] rows = Rows(Load(form));
                // The hire date text comes from DateTime.ToString under the current culture, so
                // the expected row follows the machine's culture.
                Assert.Contains("108|Nancy|Greenberg|NGREENBE|515.124.4569|" + new DateTime(2002, 8, 17), rows);
                var names = rows.Select(r => r.Split('|')[1]).ToList();
                // Ordinal ordering compares character codes, so names must be in descending code
                // order, not culture order.
                Assert.Equal(names.OrderByDescending(n => n, StringComparer.Ordinal), names);
                // No filter applies, so every employee is listed.
                Assert.Equal(Convert.ToInt32(Scalar("SELECT count(*) FROM employees")), rows.Length);
            }
        }

        [Fact]
        public void Example02_shows_the_years_since_hire()
        {
            using (var form = new frmExample02())
                Assert.Equal("104|Bruce|Ernst|BERNST|6000.00|2007/05/21|" + (DateTime.Today.Year - 2007), Row(Load(form), "104"));
        }

        [Theory]
        [InlineData(typeof(frmExample03), "104|Bruce|Ernst|BERNST|9000.00|Alexander|9000.00")]
        [InlineData(typeof(frmExample04), "100|Steven|King|SKING|||Not Good Salary")]
        public void Self_join_lists_each_employee_with_the_manager(Type formType, string expected)
        {
            // frmExample03 shows 104 with manager Alexander and his salary; frmExample04 also
            // lists King, who has no manager, with empty manager cells and his missing manager
            // salary rated Not Good Salary.
            using (var form = (FormBase)Activator.CreateInstance(formType))
            {
                Grid grid = Load(form);
                Assert.Equal(expected, Row(grid, expected.Split('|')[0]));
                // Both forms show id, names and email the same way in the first four columns.
                Assert.Equal("104|Bruce|Ernst|BERNST", string.Join("|", Row(grid, "104").Split('|').Take(4)));
            }
        }

        [Fact]
        public void Example05_previews_with_its_titles_and_exports_the_rows_to_pdf_with_their_devanagari()
        {
            // File.Delete does nothing when the file is missing, and clearing it first means the
            // %PDF check can pass only on a file this run wrote.
            string pdf = Path.Combine(Path.GetTempPath(), "elvario-example05.pdf");
            File.Delete(pdf);
            using (var form = new frmExample05())
            {
                Grid grid = Load(form);
                var shown = new List<string>();
                // The preview opens one modal dialog, whose type name is recorded before it is
                // closed.
                Answering(f => { shown.Add(f.GetType().Name); f.Close(); }, () => Field<Button>(form, "PrintPreviewButton").PerformClick());
                Assert.Equal(new[] { "PrintPreviewDialog" }, shown);
                // Titles are compared in the order ReportTitles holds them.
                Assert.Equal(new[] { "(Annex-101)", "(Nepal Govt.)", "Company Name", "location of org", "My Report", "sub report 2" }, grid.ReportTitles.Select(t => t.Text));

                // The report presenter's SaveFileDialog is reached through private fields so the
                // answer can type a path into its file name combo and press its save button.
                var save = Field<SaveFileDialog>(Field<ReportPresenter>(form, "_reportPrsntr"), "_saveFileDialog");
                Answering(f =>
                {
                    Field<ComboBox>(save, "fileNameComboBox").Text = pdf;
                    Field<Button>(save, "openSaveButton").PerformClick();
                }, () => Field<Button>(form, "ExportToPDFButton").PerformClick());
                Assert.StartsWith("%PDF", File.ReadAllText(pdf));
                var messages = new List<string>();
                // Exporting into a folder that does not exist must end in exactly one
                // frmMessageBox; the answer records that message and fills the path only for the
                // save dialog.
                Answering(f =>
                {
                    if (f is frmMessageBox) { messages.Add(((frmMessageBox)f).lblMessage.Text); f.Close(); return; }
                    Field<ComboBox>(save, "fileNameComboBox").Text = Path.Combine(Path.GetTempPath(), "elvario-no-such-folder", "example05.pdf");
                    Field<Button>(save, "openSaveButton").PerformClick();
                }, () => Field<Button>(form, "ExportToPDFButton").PerformClick());
                Assert.Single(messages);
                // pdftotext, found on the PATH, writes the text to standard output ("-"), read as
                // UTF-8 so the Devanagari comes through; \s+ allows whatever spacing extraction
                // puts between the two words.
                var text = new ProcessStartInfo("pdftotext", "\"" + pdf + "\" -") { UseShellExecute = false, RedirectStandardOutput = true, StandardOutputEncoding = Encoding.UTF8 };
                using (Process p = Process.Start(text))
                    Assert.Matches("राम\\s+शर्मा", p.StandardOutput.ReadToEnd());
            }
        }

        [Fact]
        public void Example06_filters_by_name_start_and_manager_and_shows_each_query()
        {
            using (var form = new frmExample06())
            {
                var shown = new List<Form>();
                Grid grid = null;
                // Each load shows its query in a modal form, recorded and closed here; the two
                // loads give the count of 2 checked below.
                Answering(f => { shown.Add(f); f.Close(); }, () => grid = Load(form));
                // With the filter boxes empty only the constant MANAGER_ID >= 1 applies, so the
                // row count equals the employees that have a manager.
                Assert.Equal(Convert.ToInt32(Scalar("SELECT count(*) FROM employees WHERE manager_id >= 1")), grid.Rows - grid.FixedRows);

                Field<CrudeTextBox>(form, "FirstNameTextBox").Text = "D";
                Field<CrudeComboBox>(form, "ManagerComboBox").CrudeValue = 103;
                Answering(f => { shown.Add(f); f.Close(); }, () => Field<Button>(form, "LoadDataButtton").PerformClick());
                // First name "D" with manager 103 leaves only Diana Lorentz.
                Assert.Equal(new[] { "107|Diana|Lorentz|DLORENTZ|Alexander|9000.00|Good Salary" }, Rows(grid));
                Assert.Equal(2, shown.Count);
            }
        }

        [Theory]
        [InlineData("", ComparisionTypes.Like, "")]
        [InlineData("Al", ComparisionTypes.Like, "e.FIRST_NAME LIKE N'%Al%'")]
        [InlineData(null, ComparisionTypes.GreaterThanEquals, "e.MANAGER_ID >= 1")]
        public void Where_clause_reads_its_control_when_built_or_keeps_its_constant(string text, ComparisionTypes comparision, string expected)
        {
            var box = new CrudeTextBox();
            var presenter = new ListPresenter(new FormBase(), new Grid());
            presenter.AddTable(new Table("EMPLOYEES", "e", true));
            // A null text selects a clause holding the constant 1; otherwise the clause holds the
            // text box.
            presenter.AddWhere(text == null ? new WhereClause("MANAGER_ID", DataTypes.Int, comparision, 1)
                                            : new WhereClause("FIRST_NAME", DataTypes.String, comparision, box));
            // The text is set after AddWhere, so the clause must read the box when GetWhereClause
            // runs: an empty text gives no condition at all, and "Al" gives e.FIRST_NAME LIKE
            // N'%Al%'.
            box.Text = text;
            Assert.Equal(expected, presenter.GetWhereClause().ToString());
        }

        [Theory]
        [InlineData(5000.0, "Not Good Salary")]
        [InlineData(5000.01, "Good Salary")]
        [InlineData(null, "Not Good Salary")]
        public void Column_7_rates_the_manager_salary(double? salary, string expected)
        {
            using (var form = new frmExample04())
            {
                Grid grid = Field<Grid>(form, "grid1");
                // The form's grid loader is used directly with one hand-built row, so only the
                // rating in column 7 is under test and no query runs.
                var loader = Field<FlexGridPrensenter>(Field<ListPresenter>(form, "_presnter"), "_flexGridPresenter").GridLoader;
                var table = new DataTable();
                // Seven object columns match the loader's row shape; the salary goes in column 5,
                // and in column 6 as well, with DBNull standing in there when it is null.
                for (int i = 0; i < 7; i++) table.Columns.Add("c" + i, typeof(object));
                table.Rows.Add(100, "Steven", "King", "SKING", "Neena", salary, salary == null ? (object)DBNull.Value : salary);
                // The grid is sized to hold exactly one data row below the fixed rows.
                grid.Rows = grid.FixedRows + 1;
                loader.LoadDataInRow(grid.FixedRows, table.Rows[0]);
                // 5000.00 sits on the boundary and rates Not Good Salary, 5000.01 just above it
                // rates Good Salary, and a missing salary also rates Not Good Salary.
                Assert.Equal(expected, grid.Cell(grid.FixedRows, 7).Text);
            }
        }

        [Theory]
        [InlineData(null, "false/false")]
        [InlineData(true, "")]
        [InlineData(false, "true/true")]
        public void Delete_removes_the_active_row_physically_or_by_flag_and_the_next_load_leaves_it_out(bool? physical, string left)
        {
            int id = Convert.ToInt32(Scalar("SELECT MAX(employee_id) + 1 FROM employees"));
            // The throwaway employee takes the id past the current maximum so it cannot clash with
            // seeded rows.
            Globals.Connection.ExecuteNonQuery("INSERT INTO employees (employee_id, first_name, last_name, manager_id) VALUES (" + id + ", 'A', 'Test', 100)");
            try
            {
                using (var form = new frmExample03())
                {
                    var presenter = Field<ListPresenter>(form, "_presnter");
                    Grid grid = Field<Grid>(form, "grid1");
                    form.Show();
                    // With no physical setting the grid is never loaded, so Delete finds no row
                    // and is expected to return false without asking.
                    if (physical != null)
                    {
                        presenter.PerformPhysicalDelete = physical.Value;
                        Load(form);
                        // The new employee must be the first data row after loading, the row
                        // Delete is expected to remove.
                        Assert.StartsWith(id + "|A|", Rows(grid)[0]);
                    }
                    int rows = grid.Rows, asked = 0;
                    bool deleted = true;
                    // Each dialog is counted and answered Yes.
                    Answering(f => { asked++; Yes(f); }, () => deleted = presenter.Delete());
                    Assert.Equal(physical != null, deleted);
                    Assert.Equal(physical != null ? 1 : 0, asked);
                    // A successful delete removes one grid row; a refused one leaves the count as
                    // it was.
                    Assert.Equal(rows - (deleted ? 1 : 0), grid.Rows);
                    Assert.DoesNotContain(Rows(grid), r => r.StartsWith(id + "|"));
                    if (physical != null)
                        Assert.DoesNotContain(Rows(Load(form)), r => r.StartsWith(id + "|"));
                    // The flag and whether last_updated was set, joined as text: "false/false"
                    // when nothing happened, "true/true" for a flagged delete, and "" for a
                    // physical delete, since Scalar finds no row and Convert.ToString turns null
                    // into an empty string.
                    Assert.Equal(left, Convert.ToString(Scalar("SELECT is_deleted || '/' || (last_updated IS NOT NULL) FROM employees WHERE employee_id = " + id)));
                }
            }
            finally
            {
                Globals.Connection.ExecuteNonQuery("DELETE FROM employees WHERE employee_id = " + id);
            }
        }

        [Fact]
        public void Closing_the_progress_bar_part_way_keeps_the_rows_loaded_so_far()
        {
            using (var form = new frmExample01())
            {
                var presenter = Field<ListPresenter>(form, "_presnter");
                Grid grid = Field<Grid>(form, "grid1");
                form.Show();
                bool done = false;
                presenter.PresenterTaskCompleted += delegate { done = true; };
                // Closing the progress form just before row 3, column 1 is written stops the load
                // part way.
                presenter.BeforeSettingCellText += (s, e) => { if (e.Row == 3 && e.Col == 1) Globals.ProgressBarForm.Close(); };
                presenter.LoadDataAsync();
                var watch = System.Diagnostics.Stopwatch.StartNew();
                while (!done && watch.Elapsed.TotalSeconds < 30) Application.DoEvents();
                // done must be set, so the stopped load still raises PresenterTaskCompleted and
                // the rows written before the stop stay in the grid.
                Assert.True(done);
                Assert.Equal(3, grid.Rows - grid.FixedRows);
                Assert.False(Globals.ProgressBarForm.Visible);
            }
        }
    }
}
