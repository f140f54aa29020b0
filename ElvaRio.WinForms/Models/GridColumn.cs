/*
 * Describes one grid column: its header text, width, sort and wrap flags, visibility, optional
 * font and optional ICrudeControl, on top of the name, data type and key type kept by ColumnBase.
 * Each shorter constructor passes its values to a longer one with defaults filled in, so only the
 * nine-argument constructor stores fields. GridLoader reads the data type, width, header, wrap
 * flag and font to build and fill a FlexCell grid. The position of a column in its list fixes its
 * grid column: list index i is grid column i + 1.
 */
using ElvaRio.Core.Models;
using FlexCell;
using System.Drawing;
using ElvaRio.WinForms.Views;

namespace ElvaRio.WinForms.Models
{
    public class GridColumn : ColumnBase
    {

        #region .Fields.       

        private string _headerText = string.Empty;
        /// <summary>
        /// Twenty is used only when the parameterless constructor is called. Every other
        /// constructor sets the width explicitly.
        /// </summary>
        private short _width = 20;
		private bool _isSortable = false;
        private bool _wrapText = false;
        private bool _isVisible = true;
        /// <summary>
        /// When this is null, GridLoader leaves the cell font unchanged.
        /// </summary>
        private Font _font = null;    
        private ICrudeControl _crudeControl = null;
        #endregion

        #region .Constructors.
        /// <summary>
        /// Leaves every field at its declared default: width 20, visible, not sortable, no wrap, no
        /// font and no control.
        /// </summary>
        public GridColumn()
        {
        }

        /// <summary>
        /// A text column, not sortable.
        /// </summary>
        public GridColumn(string headerText, short width, string columnName)
            : this(headerText, width, columnName, DataTypes.String)
        {
        }

        /// <summary>
        /// Defaults to not sortable.
        /// </summary>
        public GridColumn(string headerText, short width, string columnName, DataTypes dataType)
            : this(headerText, width, columnName, dataType, false)
        {
        }

        /// <summary>
        /// Defaults to not a primary key, visible and not wrapped, with no control.
        /// </summary>
        public GridColumn(string headerText,short width,string columnName,DataTypes dataType, bool isSortable):this(headerText,width,columnName,dataType,isSortable,false,true,false)
        {
            
        }

        public GridColumn(string headerText, short width, string columnName, DataTypes dataType, bool isSortable,bool isPrimaryKey, bool isVisible)
            : this(headerText, width, columnName, dataType, isSortable, isPrimaryKey, isVisible, false)
        {

        }
        public GridColumn(string headerText, short width, string columnName, DataTypes dataType, bool isSortable, bool isPrimaryKey, bool isVisible, bool wrapText)
            :this(headerText,width,columnName,dataType,isSortable,isPrimaryKey,isVisible,wrapText,null)
        {
        }
        /// <summary>
        /// Creates a visible, unsortable, non-key, unwrapped column that carries an editing
        /// control.
        /// </summary>
        public GridColumn(string headerText, short width, string columnName, DataTypes dataType, ICrudeControl crudeControl)
            : this(headerText, width, columnName, dataType, false, false, true, false, crudeControl)
        {

        }

        public GridColumn(string headerText, short width, string columnName, DataTypes dataType, bool isSortable, bool isPrimaryKey, ICrudeControl crudeControl)
            : this(headerText, width, columnName, dataType, isSortable, isPrimaryKey, true, false, crudeControl)
        {

        }
        /// <summary>
        /// The field assignments here are the only place any constructor stores values; all other
        /// constructors end up here.
        /// </summary>
        public GridColumn(string headerText, short width, string columnName, DataTypes dataType,bool isSortable,bool isPrimaryKey, bool isVisible,bool wrapText, ICrudeControl crudeControl)
        {
            _headerText = headerText;
            _width = width;
            _columnName = columnName;
            _dataType = dataType;
            _isSortable = isSortable;
            _wrapText = wrapText;
            // The key type is changed only when isPrimaryKey is true. Otherwise it keeps whatever
            // value ColumnBase gives it.
            if (isPrimaryKey)
                _columnKeyType = ColumnKeyTypes.Primary;
            _isVisible = isVisible;
            _crudeControl = crudeControl;
        }
        #endregion

        #region .Properties.

        /// <summary>
        /// Gets or Sets icrudecontrol for the column.
        /// </summary>
        public ICrudeControl CrudeControl
        {
            get { return _crudeControl; }
            set { _crudeControl = value; }
        }

        /// <summary>
        /// Gets or sets the value of font.
        /// </summary>
        public Font Font
        {
            get { return _font; }
            set { _font = value; }
        }

        /// <summary>
        /// Gets or sets the value of HeaderText.
        /// </summary>
        public string HeaderText
        {
            get { return _headerText; }
            set { _headerText = value; }
        }

        /// <summary>
        /// Gets or sets the value of Width.
        /// </summary>
        public short Width
        {
            // GridLoader.AddGridColumns applies this width only when no custom XML layout is
            // supplied.
            get { return _width; }
            set { _width = value; }
        }

        /// <summary>
        /// Gets or sets the value of IsSortable.
        /// </summary>
        public bool IsSortable
        {
            get { return _isSortable; }
            set { _isSortable = value; }
        }

        /// <summary>
        /// Gets or sets the value of IsVisible.
        /// </summary>
        public bool IsVisible
        {
           get { return _isVisible; }
           set { _isVisible = value; }
        }

        /// <summary>
        /// Gets or sets the value of WrapText.
        /// </summary>
        public bool WrapText
        {
           // GridLoader copies this flag to every cell of the column as each row is loaded.
           get { return _wrapText; }
           set { _wrapText = value; }
        }

        #endregion
    }
}
