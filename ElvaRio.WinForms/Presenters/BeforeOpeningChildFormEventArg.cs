/*
 * Pairs a QueryTypes mode, Read unless the constructor gets another, with a FormBase child form.
 * Both are public fields that an event handler can read or replace.
 */
using System;
using System.Windows.Forms;
using ElvaRio.WinForms.Views;
using ElvaRio.Core.Models;
using ElvaRio.WinForms.Presenters;

namespace ElvaRio.WinForms.Presenters
{
    public class BeforeOpeningChildFormEventArg : EventArgs
    {
        public QueryTypes FormMode = QueryTypes.Read;
        public FormBase ChildForm = null;
        public BeforeOpeningChildFormEventArg(QueryTypes formMode, FormBase childForm)
        {
            this.FormMode = formMode;
            this.ChildForm = childForm;
        }


    }
}
