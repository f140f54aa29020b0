/*
 * Prints, previews or exports a FlexCell grid as a PDF, and handles page setup and report titles.
 * SetDefaultPrintProperties sets print flags, margins and paper size, and creates the seven title
 * objects; those title fields start null, and GenerateReportTitles and OpenSaveFileDialog read
 * them. Each output method follows the same steps: whiten background colours, build the titles,
 * run the grid operation, show any exception in a message box, then restore the colours.
 * ExportToPdf gets its target path from the save dialog, whose FileOk handler stores the chosen
 * name in _saveFilePath.
 */
using System;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;

using ElvaRio;
using ElvaRio.Common;
using ElvaRio.WinForms.Views;
using Grid = FlexCell.Grid;
using PageSetup = FlexCell.PageSetup;
using ReportTitles = FlexCell.ReportTitles;
using ReportTitle = FlexCell.ReportTitle;

namespace ElvaRio.WinForms.Presenters
{
    public class ReportPresenter
    {
        private Grid _flexGrid = null;
        /// <summary>
        /// Defaults to A4. SetDefaultPrintProperties applies it to the grid through SetPaperSize.
        /// </summary>
        private System.Drawing.Printing.PaperKind _paperSize = System.Drawing.Printing.PaperKind.A4;

        /// <summary>
        /// When true, GenerateReportTitles leaves the grid's ReportTitles untouched, so the caller
        /// can fill them directly through the ReportTitles property.
        /// </summary>
        public bool UseCustomReportTitleSetting = false;
        /// <summary>
        /// GenerateReportTitles adds these seven titles to the grid in the order they are declared,
        /// each only when its text is not blank.
        /// </summary>
        public ReportTitle ReportTitleAnnex = null;
        public ReportTitle ReportTitleTop = null;
        public ReportTitle ReportTitleOrgName = null;
        public ReportTitle ReportTitleLocation = null;
        public ReportTitle ReportTitleReportName = null;
        public ReportTitle ReportTitleSubReportTitle1 = null;
        public ReportTitle ReportTitleSubReportTitle2 = null;

        /// <summary>
        /// One dialog is reused for every export. The constructor wires its FileOk event to
        /// saveFileDialog_FileOk.
        /// </summary>
        SaveFileDialog _saveFileDialog = new SaveFileDialog();
        /// <summary>
        /// OpenSaveFileDialog empties this each time it opens the dialog, and only FileOk fills it,
        /// so it stays empty when the user cancels.
        /// </summary>
        string _saveFilePath = string.Empty;

        public ReportPresenter(Grid flexGrid)
        {
            _flexGrid = flexGrid;
            _saveFileDialog.FileOk += new System.ComponentModel.CancelEventHandler(saveFileDialog_FileOk);
        }

        #region "Properties"

        /// <summary>
        /// Setting a new grid redirects PageSetup, ReportTitles and every output method to that
        /// grid.
        /// </summary>
        public Grid FlexGrid
        {
            get { return _flexGrid; }
            set { _flexGrid = value; }
        }

        public System.Drawing.Printing.PaperKind PaperSize
        {
            get { return _paperSize; }
            set { _paperSize = value; }
        }

        public PageSetup PageSetup
        {
            get { return _flexGrid.PageSetup; }
        }

        public ReportTitles ReportTitles
        {
            get { return _flexGrid.ReportTitles; }
        }

        #endregion

        /// <summary>
        /// Margins become top 1, right 1.5, bottom 1, left 1.5, in the grid's margin units. The
        /// titles are created with empty text, so they are left out of the output until the caller
        /// sets their Text.
        /// </summary>
        public void SetDefaultPrintProperties()
        {
            // Since the report will be genarated from a screen all property of flexall to required to be set
            _flexGrid.PageSetup.PrintFixedColumn = true;
            _flexGrid.PageSetup.PrintFixedRow = true;
            _flexGrid.PageSetup.PrintGridLines = true;

            // Page Setup
            SetMargin(1F, 1.5F, 1F, 1.5F);
            // The result is ignored. If the printer has no matching paper, the grid keeps its
            // previous paper size.
            SetPaperSize(_paperSize);

            // Report Titles
            ReportTitleAnnex = new ReportTitle(String.Empty, _flexGrid.Font, HorizontalAlignment.Center, Color.Black, false, 0);
            ReportTitleTop = new ReportTitle(String.Empty, _flexGrid.Font, HorizontalAlignment.Center, Color.Black, false, 0);
            // The organisation-name line uses the grid's font family at 20pt bold. The report-name
            // line below uses 18pt bold.
            ReportTitleOrgName = new ReportTitle(String.Empty, new Font(_flexGrid.Font.FontFamily, 20, FontStyle.Bold), HorizontalAlignment.Center, Color.Black, false, 0);
            ReportTitleLocation = new ReportTitle(String.Empty, _flexGrid.Font, HorizontalAlignment.Center, Color.Black, false, 0);
            ReportTitleReportName = new ReportTitle(String.Empty, new Font(_flexGrid.Font.FontFamily, 18, FontStyle.Bold), HorizontalAlignment.Center, Color.Black, false, 0);
            ReportTitleSubReportTitle1 = new ReportTitle(String.Empty, _flexGrid.Font, HorizontalAlignment.Center, Color.Black, false, 0);
            ReportTitleSubReportTitle2 = new ReportTitle(String.Empty, _flexGrid.Font, HorizontalAlignment.Center, Color.Black, false, 0);
        }

        /// <summary>
        /// This method generates the title lines for the report
        /// </summary>
        private void GenerateReportTitles()
        {
            // With custom titles, whatever the caller put in the grid's ReportTitles is printed as
            // is.
            if (UseCustomReportTitleSetting) { return; }

            // The list is cleared first so repeated prints do not add the same titles again.
            _flexGrid.ReportTitles.Clear();

            // Trim makes a whitespace-only title, such as "  ", count as empty and be skipped.
            if (ReportTitleAnnex.Text.Trim().Length > 0) _flexGrid.ReportTitles.Add(ReportTitleAnnex);
            if (ReportTitleTop.Text.Trim().Length > 0) _flexGrid.ReportTitles.Add(ReportTitleTop);
            if (ReportTitleOrgName.Text.Trim().Length > 0) _flexGrid.ReportTitles.Add(ReportTitleOrgName);
            if (ReportTitleLocation.Text.Trim().Length > 0) _flexGrid.ReportTitles.Add(ReportTitleLocation);
            if (ReportTitleReportName.Text.Trim().Length > 0) _flexGrid.ReportTitles.Add(ReportTitleReportName);
            if (ReportTitleSubReportTitle1.Text.Trim().Length > 0) _flexGrid.ReportTitles.Add(ReportTitleSubReportTitle1);
            if (ReportTitleSubReportTitle2.Text.Trim().Length > 0) _flexGrid.ReportTitles.Add(ReportTitleSubReportTitle2);
        }

        #region "Page Setup and Margin setup Methods"

        /// <summary>
        /// Uses the grid's named printer, or the default printer when the name is empty. It takes
        /// the first of that printer's paper sizes whose Kind matches. It returns false if the
        /// printer settings are invalid or no size matches.
        /// </summary>
        public bool SetPaperSize(System.Drawing.Printing.PaperKind paperSize)
        {
            int i = 0;
            System.Drawing.Printing.PrintDocument prtDocCommon = new System.Drawing.Printing.PrintDocument();

            if (_flexGrid.PageSetup.PrinterName.Length > 0)
            {
                prtDocCommon.PrinterSettings.PrinterName = _flexGrid.PageSetup.PrinterName;
            }

            if (prtDocCommon.PrinterSettings.IsValid)
            {
                for (i = 0; i < prtDocCommon.PrinterSettings.PaperSizes.Count; ++i)
                {
                    if (prtDocCommon.PrinterSettings.PaperSizes[i].Kind == paperSize)
                    {
                        _flexGrid.PageSetup.PaperSize = prtDocCommon.PrinterSettings.PaperSizes[i];
                        // The print document is disposed on both the success and the failure
                        // return paths.
                        prtDocCommon.Dispose();
                        return true;
                    }
                }
            }

            prtDocCommon.Dispose();
            return false;
        }

        /// <summary>
        /// Always returns true. The values are passed straight to the grid without checks.
        /// </summary>
        public bool SetMargin(float top, float right, float bottom, float left)
        {
            _flexGrid.PageSetup.TopMargin = top;
            _flexGrid.PageSetup.RightMargin = right;
            _flexGrid.PageSetup.BottomMargin = bottom;
            _flexGrid.PageSetup.LeftMargin = left;
            return true;
        }

        /// <summary>
        /// Changes only the horizontal margins and keeps the top and bottom margins as they are.
        /// </summary>
        public bool SetMargin(float right, float left)
        {
            _flexGrid.PageSetup.RightMargin = right;
            _flexGrid.PageSetup.LeftMargin = left;
            return true;
        }
        #endregion

        /// <summary>
        /// This method prepares the report titles before printing
        /// </summary>
        private void PreparePrint()
        {
            GenerateReportTitles();
        }

        /// <summary>
        /// Unlike Print and ExportToPdf, preview whitens the fixed-cell colours as well as
        /// BackColor2.
        /// </summary>
        public void PrintPreview()
        {
            // The colours are saved so the finally block can restore the grid's on-screen look
            // even when preview fails.
            Color backColor2 = _flexGrid.BackColor2;
            Color backColorFixed = _flexGrid.BackColorFixed;
            Color backColorFixedSel = _flexGrid.BackColorFixedSel;
            try
            {
                // To make sure the reort has white BG
                _flexGrid.BackColor2 = Color.White;
                _flexGrid.BackColorFixed = Color.White;
                _flexGrid.BackColorFixedSel = Color.White;

                PreparePrint();

                _flexGrid.PrintPreview();
            }
            catch (Exception ex)
            {
                // Exceptions are shown in a message box owned by the grid's parent form and are
                // not rethrown, so callers cannot tell that the operation failed.
                MsgBox.Show(_flexGrid.ParentForm, ex.Message, MessageBoxButtons.OK);
            }
            finally
            {
                _flexGrid.BackColor2 = backColor2;
                _flexGrid.BackColorFixed = backColorFixed;
                _flexGrid.BackColorFixedSel = backColorFixedSel;
            }
        }


        public void Print()
        {
            Color backColor2 = _flexGrid.BackColor2;

            try
            {
                // To make sure the reort has white BG
                _flexGrid.BackColor2 = Color.White;

                PreparePrint();

                _flexGrid.Print();
            }
            catch (Exception ex)
            {
                MsgBox.Show(_flexGrid.ParentForm, ex.Message, MessageBoxButtons.OK);
            }
            finally
            {
                _flexGrid.BackColor2 = backColor2;
            }
        }

        /// <summary>
        /// Titles are built before the dialog opens, so cancelling still leaves the grid's
        /// ReportTitles rebuilt.
        /// </summary>
        public void ExportToPdf()
        {
            Color backColor2 = _flexGrid.BackColor2;
            try
            {
                // To make sure the reort has white BG
                _flexGrid.BackColor2 = Color.White;

                PreparePrint();

                OpenSaveFileDialog();

                // The path is empty when the dialog was cancelled, because FileOk is then not
                // raised, and in that case nothing is exported.
                if (_saveFilePath.Trim().Length > 0)
                {
                    _flexGrid.ExportToPDF(_saveFilePath);
                }
            }
            catch (Exception ex)
            {
                MsgBox.Show(_flexGrid.ParentForm, ex.Message, MessageBoxButtons.OK);
            }
            finally
            {
                _flexGrid.BackColor2 = backColor2;
            }
           
        }

        /// <summary>
        /// Opens the dialog in the current user's Desktop folder.
        /// </summary>
        public void OpenSaveFileDialog()
        {
            OpenSaveFileDialog(System.Environment.GetFolderPath(Environment.SpecialFolder.Desktop));
        }

        public void OpenSaveFileDialog(string initialDirectoryPath)
        {
            _saveFilePath = string.Empty;
            _saveFileDialog.OverwritePrompt = true;
            _saveFileDialog.InitialDirectory = initialDirectoryPath;
            _saveFileDialog.SupportMultiDottedExtensions = true;
            // The suggested name is the report-name title, a space, a yyyyMMdd HHmmss timestamp
            // and ".pdf". With an empty report name, the file name starts with a space.
            _saveFileDialog.FileName = ReportTitleReportName.Text + " " + DateTime.Now.ToString("yyyyMMdd HHmmss") + ".pdf";
            _saveFileDialog.Filter = "Adobe Pdf Files (*.pdf) | *.pdf";
            _saveFileDialog.FilterIndex = 0;
            // ShowDialog blocks until the dialog closes, and FileOk is raised before it returns,
            // so _saveFilePath is already set when this method ends.
            _saveFileDialog.ShowDialog(_flexGrid.ParentForm);
        }

        /// <summary>
        /// Raised only when the user confirms a name, after the overwrite prompt has been answered.
        /// </summary>
        private void saveFileDialog_FileOk(object sender, System.ComponentModel.CancelEventArgs e)
        {
            _saveFilePath = _saveFileDialog.FileName;
        }
    }
}
