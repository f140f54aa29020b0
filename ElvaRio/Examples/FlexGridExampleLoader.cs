/*
 * Holds example entries in a dictionary keyed by each entry's Example text and shows them in a
 * FlexCell grid, one row per entry with the example in column 1 and its description in column 2.
 * The constructor fixes the grid's shape, AddExample fills the dictionary, DisplayExamples renders
 * it in enumeration order, and getForm returns the form stored for a key.
 */
using System;
using System.Collections.Generic;
using FlexCell;

namespace ElvaRio.Examples
{
    class FlexGridExampleLoader : Dictionary<string, ExampleContent>
    {
        private Grid _dg = null;

        public FlexGridExampleLoader(Grid dg)
        {
            this._dg = dg;
            _dg.Cols = 3;
            _dg.Rows = 1;

            dg.Column(1).CellType = CellTypeEnum.ctProtectedWithFocusRect;
            dg.Column(1).Width = 150;
            dg.Column(2).Width = 400;
        }

        public void DisplayExamples()
        {
            this._dg.Rows = 1;
            // Setting Rows to 1 first drops rows from any earlier display; Count + 1 then leaves
            // row 0 as the header plus one row per entry.
            this._dg.Rows = this.Count +1;
            int r = 1;
            foreach (KeyValuePair<string, ExampleContent> ec in this)
            {
                this._dg.Cell(r, 1).Text = ec.Value.Example;
                this._dg.Cell(r, 2).Text = ec.Value.Description;
                // The row's height is multiplied by the entry's line count, e.g. 20 * 3 = 60, so
                // multi-line descriptions fit.
                _dg.Row(r).Height = Convert.ToInt16(_dg.Row(r).Height * ec.Value.Lines);

                r++;
            }
        }

        public void AddExample(ExampleContent ec)
        {
            // Dictionary.Add throws on a second entry whose Example text matches an existing key.
            this.Add(ec.Example, ec);
        }

        public System.Windows.Forms.Form getForm(string key)
        {
            System.Windows.Forms.Form f = null;
            // The dictionary indexer throws KeyNotFoundException for an unknown key, so f stays
            // null only when the stored entry itself is null.
            ExampleContent ec = this[key];
            if (ec != null)
                f = ec.Form;

            return f;
        }
    }
}
