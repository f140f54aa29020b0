/*
 * Builds the program's start window, a styled FormBase with a grid in which FlexGridExampleLoader
 * lists the examples by name and description. Choosing a row opens that example's form as a modal
 * dialog owned by this window. OpenExample asks the loader for the form by the text in column 1 of
 * that row, the column headed Example.
 */
using System.Drawing;
using System.Windows.Forms;
using ElvaRio.WinForms.Views;
using FlexCell;

namespace ElvaRio.Examples
{
    /// <summary>
    /// The program's window: lists the examples through FlexGridExampleLoader; a double-click or
    /// Enter on a row opens that example's form.
    /// </summary>
    internal class frmExamples : FormBase
    {
        private readonly Grid _grid = new Grid();
        private readonly FlexGridExampleLoader _loader;

        public frmExamples()
        {
            Text = "ElvaRio examples";
            ClientSize = new Size(600, 400);
            // The grid starts 38 px down, below the title bar FormBase draws (28 px unless the
            // title font needs more), and leaves a 10 px margin: 10 + 580 = 590 of 600 wide, 38 +
            // 352 = 390 of 400 high.
            _grid.Location = new Point(10, 38);
            _grid.Size = new Size(580, 352);
            Controls.Add(_grid);
            _loader = new FlexGridExampleLoader(_grid);
            // Each form is created once, here; OpenExample shows that same instance every time its
            // row is chosen.
            _loader.AddExample(new ExampleContent("Form1", "Crude controls: text, combo, date, Nepali date and radio button;\nbutton1 shows an INI file's encoding in the message box.", new Form1(), 2));
            _loader.AddExample(new ExampleContent("Form2", "Windows 7 style with a Devanagari title and label.", new Form2()));
            _loader.AddExample(new ExampleContent("Form3", "An empty form in the Windows 7 style.", new Form3()));
            // Qualified in full so that it names the Form1 of ElvaRio.WinForms.Views, because a
            // Form1 in this namespace would take precedence over the using directive.
            _loader.AddExample(new ExampleContent("WinForms Form1", "The empty FormBase of ElvaRio.WinForms.", new ElvaRio.WinForms.Views.Form1()));
            _loader.AddExample(new ExampleContent("frmExample00", "Employees with their managers (async load, filters, manager combo):\nNew and Edit through frmExample00Entry, Delete, print preview and PDF.", new frmExample00(), 2));
            _loader.AddExample(new ExampleContent("frmExample01", "Normal listing of the employees.", new frmExample01()));
            _loader.AddExample(new ExampleContent("frmExample02", "Listing with the years since each employee was hired.", new frmExample02()));
            _loader.AddExample(new ExampleContent("frmExample03", "Relational listing: each employee with the manager (self join).", new frmExample03()));
            _loader.AddExample(new ExampleContent("frmExample04", "Relational listing in the employee.xml grid style,\nthe manager's salary rated.", new frmExample04(), 2));
            _loader.AddExample(new ExampleContent("frmExample05", "Relational listing in the employee.xml grid style:\nprint, print preview and export to PDF.", new frmExample05(), 2));
            _loader.AddExample(new ExampleContent("frmExample06", "Filters (first and last name starting with, manager)\nand the generated query shown on each load.", new frmExample06(), 2));
            _loader.AddExample(new ExampleContent("frmExample10", "Listing with New and Edit through frmExample09Entry, and Delete.", new frmExample10()));
            _loader.AddExample(new ExampleContent("frmExample12", "Listing with soft delete; New and Edit through frmExample12Entry,\nwhich also writes a salary change log row.", new frmExample12(), 2));
            _loader.AddExample(new ExampleContent("frmExample11", "Birth registration certificate: print preview of a grid template\nand of an RTF, the names filled in.", new frmExample11(), 2));
            _loader.AddExample(new ExampleContent("frmExample14", "Editable listing: a cell edits through its column's control and is saved;\nNew adds a row, Delete removes one.", new frmExample14(), 2));
            _loader.DisplayExamples();
            // The headings are written into fixed row 0 after the loader has filled the grid.
            _grid.Cell(0, 1).Text = "Example";
            _grid.Cell(0, 2).Text = "Description";
            _grid.DoubleClick += delegate { OpenExample(_grid.ActiveCell.Row); };
            // Both handlers pass the active cell's row, and OpenExample ignores it when it is a
            // heading row or lies past the end.
            _grid.KeyDown += (s, e) => { if (e.KeyCode == Keys.Enter) OpenExample(_grid.ActiveCell.Row); };
        }

        /// <summary>
        /// Shows the form of the example in the given grid row as a dialog, so it can open again.
        /// </summary>
        public void OpenExample(int row)
        {
            // With FixedRows 1 and Rows 16, rows 1 to 15 pass; row 0 and any row from 16 on open
            // nothing.
            if (row >= _grid.FixedRows && row < _grid.Rows)
                _loader.getForm(_grid.Cell(row, 1).Text).ShowDialog(this);
        }
    }
}
