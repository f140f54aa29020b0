/*
 * Keeps example entries keyed by their example text and lists them in a DataGridView: the example
 * goes in column 0, the description in column 1, and the row height is scaled by the entry's line
 * count. getForm returns the form stored with a key, or null when there is none.
 */
using System.Collections.Generic;

namespace ElvaRio.Examples
{
	internal class GridExampleLoader : Dictionary<string, ExampleContent>
	{
		private System.Windows.Forms.DataGridView _dg = null;
		public GridExampleLoader(System.Windows.Forms.DataGridView dg)
		{
			_dg = dg; 
		}

		public void DisplayExamples()
		{
			_dg.Rows.Clear();
			// DataGridViewRowCollection.Add(int) rejects a count below one, so an empty loader
			// only clears the grid.
			if (this.Count > 0)
				_dg.Rows.Add(this.Count);
			int i = 0;
			foreach (var item in this)
			{
				_dg.Rows[i].Cells[0].Value = item.Value.Example;
				_dg.Rows[i].Cells[1].Value = item.Value.Description;
				_dg.Rows[i].Height = _dg.RowTemplate.Height * item.Value.Lines;
				i++;
			}
		}

		public void AddExample(ExampleContent ec)
		{
			// Entries are keyed by their Example text, so adding a second entry with the same text
			// throws from Dictionary.Add.
			Add(ec.Example, ec);
		}

		public System.Windows.Forms.Form getForm(string key)
		{
			System.Windows.Forms.Form form = null;
			ExampleContent ec = null;
			// When the key is missing, ec stays null and the method returns null.
			TryGetValue(key, out ec);
			if (ec != null)
				form = ec.Form;
			return form;
		}
	}

	internal class ExampleContent
	{
		public string Example = string.Empty;
		public string Description = string.Empty;
		public System.Windows.Forms.Form Form = null;
		public int Lines = 1;

		public ExampleContent(string example, string description, System.Windows.Forms.Form frm)
		{
			Example = example;
			Description = description;
			Form = frm;
		}
		public ExampleContent(string example, string description, System.Windows.Forms.Form frm, int lines)
		{
			Example = example;
			Description = description;
			Form = frm;
			Lines = lines;
		}
	}
}
