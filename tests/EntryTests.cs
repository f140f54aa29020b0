/*
 * Saves employees through the entry forms and checks each result straight in the database: inserts
 * whose id comes from MAX or a sequence, an edit started from frmExample10's list, a salary update
 * that also writes a log row, and validation that stops before saving. Rows come from NewEmployee
 * or from the save itself and are removed by Drop in finally blocks. A local Answering, taking its
 * arguments in the opposite order to Support's, is what these calls resolve to; it closes message
 * boxes itself and returns their texts so tests can assert what the form said.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ElvaRio.Core.Models;
using ElvaRio.Examples;
using ElvaRio.WinForms.Presenters;
using ElvaRio.WinForms.Views;
using FlexCell;
using Xunit;
using static ElvaRio.Tests.Support;
using Globals = ElvaRio.WinForms.Globals;

namespace ElvaRio.Tests
{
    // The entry forms saving through their EntryPresenters as the forms and lists join them.
    [Collection("Database")]
    public class EntryTests
    {
        /// <summary>
        /// Each test gets a new instance; Connect opens the shared connection only the first time.
        /// </summary>
        public EntryTests()
        {
            Support.Connect();
        }

        // Runs act while a timer hands each modal form it opens to answer (a message box is closed
        // with its text noted); returns the message texts.
        static List<string> Answering(Action act, Action<Form> answer = null)
        {
            // Forms open beforehand are marked as seen, so only dialogs opened during act are
            // handled, and each once, since HashSet.Add returns false for a repeat.
            var seen = new HashSet<Form>(Application.OpenForms.Cast<Form>());
            var messages = new List<string>();
            // A WinForms timer ticks on the UI thread, and it still fires while act is blocked in
            // ShowDialog because the modal loop pumps messages; disposing it after act stops
            // further ticks.
            using (var timer = new Timer { Interval = 100 })
            {
                timer.Tick += delegate
                {
                    // ToList copies OpenForms because closing a form inside the loop changes the
                    // collection.
                    foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                        if (f.Visible && f.Modal && seen.Add(f))
                        {
                            // Message boxes are closed here rather than passed to answer, so
                            // callers that give no answer still get the texts; any other modal
                            // form goes to answer.
                            if (f is frmMessageBox) { messages.Add(((frmMessageBox)f).lblMessage.Text); f.Close(); }
                            else answer(f);
                        }
                };
                timer.Start();
                act();
            }
            return messages;
        }

        static int NewEmployee()
        {
            // MAX(employee_id) + 1 picks an id past every existing one; the fixed values, last
            // name Test and manager 103, are what the Example10 test expects to see loaded.
            int id = Convert.ToInt32(Scalar("SELECT MAX(employee_id) + 1 FROM employees"));
            Globals.Connection.ExecuteNonQuery("INSERT INTO employees (employee_id, first_name, last_name, job_id, salary, manager_id) VALUES (" + id + ", 'Aaron', 'Test', 3, 5000, 103)");
            return id;
        }

        static void Drop(int id)
        {
            // Log rows go first, so together the two deletes clear what the Example12 test writes
            // for this id.
            Globals.Connection.ExecuteNonQuery("DELETE FROM employees_salary_change_log WHERE employee_id = " + id);
            Globals.Connection.ExecuteNonQuery("DELETE FROM employees WHERE employee_id = " + id);
        }

        static void Fill(Form form, string first, string last, object job)
        {
            Field<CrudeTextBox>(form, "FirstNameTextBox").Text = first;
            Field<CrudeTextBox>(form, "LastNameTextBox").Text = last;
            // CrudeValue selects the combo item by value; null leaves no job chosen, which the
            // validation test uses.
            Field<CrudeComboBox>(form, "JobComboBox").CrudeValue = job;
        }

        [Theory]
        [InlineData(typeof(frmExample00Entry), "SELECT MAX(employee_id) + 1 FROM employees")]
        [InlineData(typeof(frmExample09Entry), "SELECT nextval('employees_seq') + 1")]
        public void Save_inserts_the_employee_with_a_new_id_from_max_or_the_sequence(Type formType, string nextId)
        {
            using (var form = (FormBase)Activator.CreateInstance(formType))
            {
                form.FormMode = QueryTypes.Insert;
                form.Show();
                // The expected id is read before saving. For the sequence, with a step of one, if
                // nextval here returns 301 the expected id is 302, which the form's own nextval
                // then gives.
                int id = Convert.ToInt32(Scalar(nextId));
                Fill(form, "Tessa", "Entry", 4);
                // Department 30 is set here since Fill covers only the names and job.
                Field<CrudeComboBox>(form, "DepartmentComboBox").CrudeValue = 30;
                try
                {
                    // Exactly one message, the save confirmation, may appear.
                    Assert.Equal(new[] { "The record is saved." }, Answering(() => Field<Button>(form, "SaveButton").PerformClick()));
                    Assert.Equal(id, form.PrimaryKeyValue);
                    Assert.Equal(id.ToString(), Field<CrudeTextBox>(form, "EmpIDTextBox").Text);
                    // The four values are joined with || into one string so a single assert covers
                    // them.
                    Assert.Equal("Tessa Entry 4 30", Scalar("SELECT first_name || ' ' || last_name || ' ' || job_id || ' ' || department_id FROM employees WHERE employee_id = " + id));
                }
                finally
                {
                    Drop(id);
                }
            }
        }

        [Fact]
        public void Edit_on_example10_updates_the_row_in_example09Entry_and_the_list_shows_it()
        {
            int id = NewEmployee();
            try
            {
                using (var form = new frmExample10())
                {
                    form.Show();
                    // LoadData is called on the presenter directly instead of through a button.
                    Field<ListPresenter>(form, "_presnter").LoadData();
                    Grid grid = Field<Grid>(form, "grid1");
                    // The new employee's row is found by the id in column 1 and must be unique.
                    int row = Enumerable.Range(grid.FixedRows, grid.Rows - grid.FixedRows).Single(r => grid.Cell(r, 1).Text == id.ToString());
                    // Column 7 for employee 104 must be the current year minus 2007, the year of
                    // 104's hire date in the Example02 listing.
                    Assert.Contains(Enumerable.Range(grid.FixedRows, grid.Rows - grid.FixedRows), r => grid.Cell(r, 1).Text == "104" && grid.Cell(r, 7).Text == (DateTime.Today.Year - 2007).ToString());
                    // Focusing a cell of that row makes it the row the Edit button opens.
                    grid.Cell(row, 2).SetFocus();
                    string shown = null;
                    // The child form's work is queued with BeginInvoke so it runs on a later
                    // message rather than inside the timer tick; it records the loaded last name
                    // and manager, saves a new last name and closes the child.
                    Answering(() => Field<Button>(form, "EditButton").PerformClick(), child => child.BeginInvoke((Action)delegate
                    {
                        shown = Field<CrudeTextBox>(child, "LastNameTextBox").Text + "/" + Field<CrudeComboBox>(child, "ManagerComboBox").CrudeValue;
                        Field<CrudeTextBox>(child, "LastNameTextBox").Text = "Changed";
                        Field<Button>(child, "SaveButton").PerformClick();
                        child.Close();
                    }));
                    // "Test/103" shows the child loaded the row NewEmployee inserted.
                    Assert.Equal("Test/103", shown);
                    Assert.Equal("Changed", Scalar("SELECT last_name FROM employees WHERE employee_id = " + id));
                    // No load is called after the child closes, so the list is expected to show
                    // the new last name already.
                    Assert.Contains(Enumerable.Range(grid.FixedRows, grid.Rows - grid.FixedRows), r => grid.Cell(r, 1).Text == id.ToString() && grid.Cell(r, 3).Text == "Changed");
                }
            }
            finally
            {
                Drop(id);
            }
        }

        [Fact]
        public void Example12Entry_updates_the_employee_then_logs_the_salary()
        {
            int id = NewEmployee();
            try
            {
                // FormMode and PrimaryKeyValue are set in the initializer, before Show, so they
                // are in place when the form loads.
                using (var form = new frmExample12Entry { FormMode = QueryTypes.Update, PrimaryKeyValue = id })
                {
                    form.Show();
                    Field<CrudeNumericTextBox>(form, "SalaryTextBox").CrudeValue = 6500;
                    // The message texts are not checked here; Answering only closes the
                    // confirmation.
                    Answering(() => Field<Button>(form, "SaveButton").PerformClick());
                    Assert.Equal(6500m, Scalar("SELECT salary FROM employees WHERE employee_id = " + id));
                    // changed_date::date drops the time so the log row compares with today, and
                    // the salary prints with two decimals: "6500.00 " followed by today as
                    // yyyy-MM-dd.
                    Assert.Equal("6500.00 " + DateTime.Today.ToString("yyyy-MM-dd"), Scalar("SELECT salary || ' ' || changed_date::date FROM employees_salary_change_log WHERE employee_id = " + id));
                    // The update leaves the form's key unchanged.
                    Assert.Equal(id, form.PrimaryKeyValue);
                }
            }
            finally
            {
                Drop(id);
            }
        }

        // Checking stops at the first invalid field, which shows its message (the null one for no
        // value, the empty one for an empty value, the language file's when the form gives none)
        // and takes the focus; nothing is saved.
        [Theory]
        [InlineData("", "", null, "First_name can't be empty.", "FirstNameTextBox")]
        [InlineData("Tessa", "", null, "Employee's Last name can't be empty.", "LastNameTextBox")]
        [InlineData("Tessa", "Entry", null, "job", "JobComboBox")]
        public void Save_stops_at_the_first_invalid_field_with_its_message(string first, string last, object job, string message, string focused)
        {
            using (var form = new frmExample00Entry())
            {
                form.Show();
                Fill(form, first, last, job);
                // Comparing the employee count before and after shows the refused save inserted
                // nothing.
                object count = Scalar("SELECT count(*) FROM employees");
                Assert.Equal(new[] { message }, Answering(() => Field<Button>(form, "SaveButton").PerformClick()));
                // Assert.Same checks the invalid field itself holds the focus.
                Assert.Same(Field<Control>(form, focused), form.ActiveControl);
                Assert.Equal(count, Scalar("SELECT count(*) FROM employees"));
            }
        }
    }
}
