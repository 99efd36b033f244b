// Stand-in for DevExpress, written from this program's calls (KoujihiUchiwakeEdit editor form).
// Grid: DevExpress.XtraGrid (+ .Columns, .Views.Base, .Views.Grid, .Views.Layout(.ViewInfo)) over a
// plain DataGridView in unbound mode. The DataSource is an IList; row handle == index in that list.
// GridColumn.FieldName names the property of the row object shown in the column.
//
// Event mapping (GridView):
//   CustomDrawCell        <- DataGridView.CellFormatting (DisplayText, Appearance.ForeColor/BackColor)
//   CustomDrawRowIndicator<- RefreshDataSource, per row (Info.DisplayText -> row header text)
//   FocusedRowChanged / FocusedColumnChanged <- DataGridView.CurrentCellChanged
//   CustomRowCellEdit     <- an in-place editor opening (click on the focused cell, typing, F2, ShowEditor)
//   ValidatingEditor      <- the editor closing with a changed text (Enter, Tab, moving, CloseEditor)
//   CellValueChanged      <- after the validated value was written to the row object
//   RepositoryItem.Leave  <- the editor closed (Escape: without posting);  RepositoryItem.Click <- click that opens / clicks in the editor
//   GridControl.EditorKeyDown / EditorKeyPress <- keys in the in-place editor (KeyChar '\0' or Handled rejects)
//   KeyPress              <- keys on the grid while no editor is open (Enter arrives as '\r')
//   DoubleClick           <- DataGridView.CellDoubleClick
// Enter in an open editor raises EditorKeyDown(Enter) and then closes (commits) the editor; it does not
// move on by itself (the program's handlers move the focused row).
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraGrid
{
    /// <summary>Hosts the main view's DataGridView.</summary>
    public class GridControl : UserControl, ISupportInitialize
    {
        public const int InvalidRowHandle = int.MinValue;

        private object dataSource;
        private BaseView mainView;

        public event KeyEventHandler EditorKeyDown;
        public event KeyPressEventHandler EditorKeyPress;

        public GridControl()
        {
            Grid = new GridDataView();
            Grid.Dock = DockStyle.Fill;
            Controls.Add(Grid);
            ViewCollection = new ViewCollection(this);
        }

        /// <summary>The DataGridView that shows the rows.</summary>
        internal GridDataView Grid { get; private set; }

        public ViewCollection ViewCollection { get; private set; }
        public RepositoryItemCollection RepositoryItems { get; } = new RepositoryItemCollection();
        public bool UseDisabledStatePainter { get; set; }

        public BaseView MainView
        {
            get { return mainView; }
            set
            {
                if (mainView == value) return;
                mainView = value;
                if (value != null)
                {
                    ViewCollection.Add(value);
                    if (value.GridControl != this) value.GridControl = this;
                }
            }
        }

        public object DataSource
        {
            get { return dataSource; }
            set
            {
                dataSource = value;
                if (mainView != null) mainView.RefreshData();
            }
        }

        /// <summary>Re-reads every row of DataSource (row count and values).</summary>
        public void RefreshDataSource()
        {
            if (mainView != null) mainView.RefreshData();
        }

        internal IList List
        {
            get
            {
                var src = dataSource as IListSource;
                if (src != null) return src.GetList();
                return dataSource as IList;
            }
        }

        internal void RaiseEditorKeyDown(KeyEventArgs e)
        {
            var h = EditorKeyDown;
            if (h != null) h(this, e);
        }

        internal void RaiseEditorKeyPress(KeyPressEventArgs e)
        {
            var h = EditorKeyPress;
            if (h != null) h(this, e);
        }

        void ISupportInitialize.BeginInit() { }

        void ISupportInitialize.EndInit()
        {
            if (mainView != null) mainView.RefreshData();
        }
    }

    /// <summary>Attaches each added view to the GridControl; a view already in it is not added again.</summary>
    public class ViewCollection : ItemCollection<BaseView>
    {
        private readonly GridControl owner;

        internal ViewCollection(GridControl owner)
        {
            this.owner = owner;
        }

        protected override void InsertItem(int index, BaseView view)
        {
            if (view == null || Contains(view)) return;
            base.InsertItem(index, view);
            if (view.GridControl != owner) view.GridControl = owner;
        }
    }

    public class RepositoryItemCollection : List<RepositoryItem> { }

    /// <summary>Conditional style. Accepted, not evaluated (the program only sets a font).</summary>
    public class StyleFormatCondition
    {
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public bool ApplyToRow { get; set; }
    }

    public class StyleFormatConditionCollection : List<StyleFormatCondition> { }

    /// <summary>The DataGridView behind a GridView; key handling is forwarded to the view.</summary>
    internal class GridDataView : DataGridView
    {
        internal GridView View;
        private bool swallowEnterChar;

        public GridDataView()
        {
            AllowUserToAddRows = false;
            AllowUserToDeleteRows = false;
            AllowUserToResizeRows = false;
            AllowUserToOrderColumns = false;
            MultiSelect = false;
            SelectionMode = DataGridViewSelectionMode.RowHeaderSelect;
            EditMode = DataGridViewEditMode.EditProgrammatically;
            RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            BackgroundColor = SystemColors.Window;
            DefaultCellStyle.SelectionBackColor = Color.FromArgb(0xC5, 0xDE, 0xF5);
            DefaultCellStyle.SelectionForeColor = Color.Black;
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (View != null && keyData == Keys.Enter)
            {
                swallowEnterChar = true;
                if (IsCurrentCellInEditMode) View.OnEditorEnter();
                else View.OnGridEnter();
                return true;
            }
            if (View != null && keyData == Keys.Escape && IsCurrentCellInEditMode)
            {
                View.CancelEditor();
                return true;
            }
            if (View != null && !IsCurrentCellInEditMode)
            {
                if (keyData == Keys.F2)
                {
                    View.ShowEditor();
                    return true;
                }
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            swallowEnterChar = false;
            base.OnKeyDown(e);
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r' && swallowEnterChar)
            {
                swallowEnterChar = false;
                e.Handled = true;
                return;
            }
            base.OnKeyPress(e);
            if (View != null && !IsCurrentCellInEditMode && !e.Handled) View.OnGridKeyPress(e);
        }
    }

    /// <summary>Cell whose in-place editor is a <see cref="GridInPlaceEditor"/> filled with the raw value.</summary>
    internal class GridCell : DataGridViewTextBoxCell
    {
        public override Type EditType
        {
            get { return typeof(GridInPlaceEditor); }
        }

        private static readonly bool onMono = Type.GetType("Mono.Runtime") != null;

        public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
        {
            // Mono's text box cell swaps in its own editing control here, so it is skipped there;
            // on .NET it parents the (TextBox-derived) editor.
            if (!onMono) base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);
            var grid = DataGridView as GridDataView;
            var editor = grid != null ? grid.EditingControl as GridInPlaceEditor : null;
            if (editor != null && grid.View != null) grid.View.InitEditor(editor, rowIndex, ColumnIndex);
        }
    }

    /// <summary>The in-place editor: a TextEdit (the program casts the Click sender to TextEdit).</summary>
    internal class GridInPlaceEditor : TextEdit, IDataGridViewEditingControl
    {
        internal GridView View;
        internal bool Loading;

        public GridInPlaceEditor()
        {
            BorderStyle = BorderStyle.None;
        }

        internal override RepositoryItemTextEdit MaskSettings
        {
            get { return View != null ? View.ActiveItem as RepositoryItemTextEdit : null; }
        }

        public DataGridView EditingControlDataGridView { get; set; }

        public object EditingControlFormattedValue
        {
            get { return Text; }
            set
            {
                string text = Convert.ToString(value, CultureInfo.CurrentCulture) ?? string.Empty;
                if (text != Text) Text = text;
            }
        }

        public int EditingControlRowIndex { get; set; }
        public bool EditingControlValueChanged { get; set; }

        public Cursor EditingPanelCursor
        {
            get { return Cursors.IBeam; }
        }

        public bool RepositionEditingControlOnValueChange
        {
            get { return false; }
        }

        public void ApplyCellStyleToEditingControl(DataGridViewCellStyle style)
        {
            if (style.Font != null) Font = style.Font;
            if (!style.ForeColor.IsEmpty) ForeColor = style.ForeColor;
            if (!style.BackColor.IsEmpty && style.BackColor.A == 255) BackColor = style.BackColor;
            switch (style.Alignment)
            {
                case DataGridViewContentAlignment.TopRight:
                case DataGridViewContentAlignment.MiddleRight:
                case DataGridViewContentAlignment.BottomRight:
                    TextAlign = HorizontalAlignment.Right;
                    break;
                case DataGridViewContentAlignment.TopCenter:
                case DataGridViewContentAlignment.MiddleCenter:
                case DataGridViewContentAlignment.BottomCenter:
                    TextAlign = HorizontalAlignment.Center;
                    break;
                default:
                    TextAlign = HorizontalAlignment.Left;
                    break;
            }
        }

        public bool EditingControlWantsInputKey(Keys keyData, bool dataGridViewWantsInputKey)
        {
            switch (keyData & Keys.KeyCode)
            {
                case Keys.Left:
                case Keys.Right:
                case Keys.Home:
                case Keys.End:
                case Keys.Delete:
                case Keys.Back:
                    return true;
                case Keys.Up:
                case Keys.Down:
                case Keys.PageUp:
                case Keys.PageDown:
                case Keys.Tab:
                case Keys.Enter:
                case Keys.Escape:
                    return false;
            }
            return !dataGridViewWantsInputKey;
        }

        public object GetEditingControlFormattedValue(DataGridViewDataErrorContexts context)
        {
            return Text;
        }

        public void PrepareEditingControlForEdit(bool selectAll)
        {
            var grid = EditingControlDataGridView;
            if (grid != null && grid.Focused && Visible) Focus();
            if (selectAll) SelectAll();
            else SelectionStart = TextLength;
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (View != null && keyData == Keys.Enter)
            {
                View.OnEditorEnter();
                return true;
            }
            if (View != null && keyData == Keys.Escape)
            {
                View.CancelEditor();
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (View != null && View.GridControl != null) View.GridControl.RaiseEditorKeyDown(e);
            if (!e.Handled) base.OnKeyDown(e);
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                e.Handled = true;
                return;
            }
            if (View != null && View.GridControl != null) View.GridControl.RaiseEditorKeyPress(e);
            if (e.KeyChar == '\0') e.Handled = true;
            if (!e.Handled) base.OnKeyPress(e);
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            if (Loading) return;
            EditingControlValueChanged = true;
            if (View != null) View.OnEditorTextChanged();
        }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            if (View != null && View.ActiveItem != null) View.ActiveItem.RaiseClick(this);
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            var item = View != null ? View.ActiveItem as RepositoryItemTextEdit : null;
            if (item != null) item.RaiseSpin(this);
            base.OnMouseWheel(e);
        }
    }
}

namespace DevExpress.XtraGrid.Views.Base
{
    public class BaseView : Component, ISupportInitialize
    {
        private GridControl gridControl;

        public string Name { get; set; }

        public GridControl GridControl
        {
            get { return gridControl; }
            set
            {
                if (gridControl == value) return;
                gridControl = value;
                if (value != null)
                {
                    value.ViewCollection.Add(this);
                    if (value.MainView == null) value.MainView = this;
                    OnGridControlAttached();
                }
            }
        }

        internal virtual void OnGridControlAttached() { }

        internal virtual void RefreshData() { }

        public void BeginInit() { }

        public virtual void EndInit() { }
    }

    /// <summary>
    /// DevExpress's arguments also carry Graphics, Bounds and Handled for custom painting. Here a
    /// handler can only change DisplayText and the Appearance colours, which reach the cell through
    /// CellFormatting.
    /// </summary>
    public class RowCellCustomDrawEventArgs : EventArgs
    {
        public RowCellCustomDrawEventArgs(int rowHandle, GridColumn column, object cellValue, string displayText)
        {
            RowHandle = rowHandle;
            Column = column;
            CellValue = cellValue;
            DisplayText = displayText;
        }

        public int RowHandle { get; private set; }
        public GridColumn Column { get; private set; }
        public object CellValue { get; private set; }
        public string DisplayText { get; set; }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
    }

    public delegate void RowCellCustomDrawEventHandler(object sender, RowCellCustomDrawEventArgs e);

    /// <summary>
    /// DevExpress passes the previous and the new focused row handles. These arguments are empty,
    /// so handlers have to read FocusedRowHandle from the view.
    /// </summary>
    public class FocusedRowChangedEventArgs : EventArgs { }

    public delegate void FocusedRowChangedEventHandler(object sender, FocusedRowChangedEventArgs e);

    public class FocusedColumnChangedEventArgs : EventArgs
    {
        /// <summary>
        /// DevExpress also passes the previously focused column. This stub gives only the new one.
        /// </summary>
        public FocusedColumnChangedEventArgs(GridColumn focusedColumn)
        {
            FocusedColumn = focusedColumn;
        }

        public GridColumn FocusedColumn { get; private set; }
    }

    public delegate void FocusedColumnChangedEventHandler(object sender, FocusedColumnChangedEventArgs e);

    public class CellValueChangedEventArgs : EventArgs
    {
        /// <summary>
        /// The real arguments also name the Column. Here WriteValue passes the value as the editor
        /// posted it, before it is converted to the property type.
        /// </summary>
        public CellValueChangedEventArgs(int rowHandle, object value)
        {
            RowHandle = rowHandle;
            Value = value;
        }

        public int RowHandle { get; private set; }
        public object Value { get; private set; }
    }

    public delegate void CellValueChangedEventHandler(object sender, CellValueChangedEventArgs e);
}

namespace DevExpress.XtraGrid.Views.Grid
{
    public enum GridBestFitMode { Full }

    public enum RowVisibleState { Hidden, Visible, Partially }

    public class RowIndicatorCustomDrawEventArgs : EventArgs
    {
        public RowIndicatorCustomDrawEventArgs(int rowHandle, RowIndicatorInfo info)
        {
            RowHandle = rowHandle;
            Info = info;
        }

        public int RowHandle { get; private set; }
        public RowIndicatorInfo Info { get; private set; }
    }

    public delegate void RowIndicatorCustomDrawEventHandler(object sender, RowIndicatorCustomDrawEventArgs e);

    public class CustomRowCellEditEventArgs : EventArgs
    {
        public CustomRowCellEditEventArgs(int rowHandle, GridColumn column, RepositoryItem repositoryItem)
        {
            RowHandle = rowHandle;
            Column = column;
            RepositoryItem = repositoryItem;
        }

        public int RowHandle { get; private set; }
        public GridColumn Column { get; private set; }
        /// <summary>
        /// In DevExpress a CustomRowCellEdit handler can assign a different RepositoryItem for the
        /// cell. Here the setter is private and OnCellBeginEdit keeps the column's item (or the
        /// default text item). A handler can therefore only change that item's settings.
        /// </summary>
        public RepositoryItem RepositoryItem { get; private set; }
    }

    public delegate void CustomRowCellEditEventHandler(object sender, CustomRowCellEditEventArgs e);

    /// <summary>Appearance blocks of the view; FocusedCell.ForeColor colours the focused cell's text.</summary>
    public class GridViewAppearances
    {
        public AppearanceObject ColumnFilterButton { get; } = new AppearanceObject();
        public AppearanceObject ColumnFilterButtonActive { get; } = new AppearanceObject();
        public AppearanceObject CustomizationFormHint { get; } = new AppearanceObject();
        public AppearanceObject DetailTip { get; } = new AppearanceObject();
        public AppearanceObject Empty { get; } = new AppearanceObject();
        public AppearanceObject EvenRow { get; } = new AppearanceObject();
        public AppearanceObject FilterCloseButton { get; } = new AppearanceObject();
        public AppearanceObject FilterPanel { get; } = new AppearanceObject();
        public AppearanceObject FixedLine { get; } = new AppearanceObject();
        public AppearanceObject FocusedCell { get; } = new AppearanceObject();
        public AppearanceObject FocusedRow { get; } = new AppearanceObject();
        public AppearanceObject FooterPanel { get; } = new AppearanceObject();
        public AppearanceObject GroupButton { get; } = new AppearanceObject();
        public AppearanceObject GroupFooter { get; } = new AppearanceObject();
        public AppearanceObject GroupPanel { get; } = new AppearanceObject();
        public AppearanceObject GroupRow { get; } = new AppearanceObject();
        public AppearanceObject HeaderPanel { get; } = new AppearanceObject();
        public AppearanceObject HideSelectionRow { get; } = new AppearanceObject();
        public AppearanceObject HorzLine { get; } = new AppearanceObject();
        public AppearanceObject OddRow { get; } = new AppearanceObject();
        public AppearanceObject Preview { get; } = new AppearanceObject();
        public AppearanceObject Row { get; } = new AppearanceObject();
        public AppearanceObject RowSeparator { get; } = new AppearanceObject();
        public AppearanceObject SelectedRow { get; } = new AppearanceObject();
        public AppearanceObject TopNewRow { get; } = new AppearanceObject();
        public AppearanceObject VertLine { get; } = new AppearanceObject();
        public AppearanceObject ViewCaption { get; } = new AppearanceObject();
    }

    public class GridOptionsBehavior
    {
        /// <summary>
        /// The mode is stored but never read. The editor opens on a click in the already focused
        /// cell, on typing or on F2, whatever the mode. In DevExpress the mode decides which mouse
        /// action opens the editor.
        /// </summary>
        public EditorShowMode EditorShowMode { get; set; }
    }

    public class GridOptionsCustomization
    {
        public bool AllowFilter { get; set; }
        public bool AllowGroup { get; set; }
        /// <summary>
        /// These flags are kept but never read. Columns are created NotSortable and there is no
        /// grouping or filtering, so AllowSort = true gives no sorting here, unlike in DevExpress.
        /// </summary>
        public bool AllowSort { get; set; }
    }

    public class GridOptionsFind
    {
        public bool AllowFindPanel { get; set; }
    }

    public class OptionsColumnLayout
    {
        public bool AddNewColumns { get; set; }
    }

    public class GridOptionsLayout
    {
        public OptionsColumnLayout Columns { get; } = new OptionsColumnLayout();
    }

    public class GridOptionsMenu
    {
        public bool EnableColumnMenu { get; set; }
        public bool EnableFooterMenu { get; set; }
        public bool EnableGroupPanelMenu { get; set; }
    }

    public class GridOptionsNavigation
    {
        public bool UseOfficePageNavigation { get; set; }
    }

    public class GridOptionsSelection
    {
        public bool EnableAppearanceFocusedRow { get; set; }
    }

    public class GridOptionsView
    {
        public GridBestFitMode BestFitMode { get; set; }
        public bool ShowGroupPanel { get; set; }
    }

    /// <summary>The table view. See the header of this file for how its events are raised.</summary>
    public class GridView : BaseView
    {
        private readonly RepositoryItemTextEdit defaultItem = new RepositoryItemTextEdit();
        private readonly Dictionary<string, PropertyDescriptor> properties = new Dictionary<string, PropertyDescriptor>();
        private GridDataView grid;
        private bool columnsDirty = true;
        private int updating;
        private int focusedRow = GridControl.InvalidRowHandle;
        private GridColumn focusedColumn;
        private int lastRow = GridControl.InvalidRowHandle;
        private GridColumn lastColumn;
        private int indicatorWidth = -1;
        private bool inCustomDraw;

        // in-place editor state
        private GridInPlaceEditor activeEditor;
        private bool editorOpen;
        private bool editorModified;
        private bool validated;
        private bool hasPending;
        private object pendingValue;
        private int editRow = -1;
        private GridColumn editColumn;

        public GridView()
        {
            Columns = new GridColumnCollection(this);
        }

        public event RowIndicatorCustomDrawEventHandler CustomDrawRowIndicator;
        public event RowCellCustomDrawEventHandler CustomDrawCell;
        public event CustomRowCellEditEventHandler CustomRowCellEdit;
        public event FocusedRowChangedEventHandler FocusedRowChanged;
        public event FocusedColumnChangedEventHandler FocusedColumnChanged;
        public event CellValueChangedEventHandler CellValueChanged;
        public event KeyPressEventHandler KeyPress;
        public event EventHandler DoubleClick;
        public event BaseContainerValidateEditorEventHandler ValidatingEditor;

        public GridColumnCollection Columns { get; private set; }
        public GridViewAppearances Appearance { get; } = new GridViewAppearances();
        public StyleFormatConditionCollection FormatConditions { get; } = new StyleFormatConditionCollection();
        public GridOptionsBehavior OptionsBehavior { get; } = new GridOptionsBehavior();
        public GridOptionsCustomization OptionsCustomization { get; } = new GridOptionsCustomization();
        public GridOptionsFind OptionsFind { get; } = new GridOptionsFind();
        public GridOptionsLayout OptionsLayout { get; } = new GridOptionsLayout();
        public GridOptionsMenu OptionsMenu { get; } = new GridOptionsMenu();
        public GridOptionsNavigation OptionsNavigation { get; } = new GridOptionsNavigation();
        public GridOptionsSelection OptionsSelection { get; } = new GridOptionsSelection();
        public GridOptionsView OptionsView { get; } = new GridOptionsView();

        /// <summary>Width of the row header (row numbers); -1 = default.</summary>
        public int IndicatorWidth
        {
            get { return indicatorWidth; }
            set
            {
                indicatorWidth = value;
                ApplyIndicatorWidth();
            }
        }

        /// <summary>Number of rows (items in the DataSource).</summary>
        public int RowCount
        {
            get
            {
                var list = List;
                return list != null ? list.Count : 0;
            }
        }

        public int FocusedRowHandle
        {
            get
            {
                if (grid != null && grid.CurrentCell != null) return grid.CurrentCell.RowIndex;
                return focusedRow >= 0 && focusedRow < RowCount ? focusedRow : GridControl.InvalidRowHandle;
            }
            set
            {
                int count = RowCount;
                if (count == 0) return;
                if (value < 0) value = 0;
                if (value >= count) value = count - 1;
                focusedRow = value;
                MoveCurrentCell(value, FocusedColumn);
            }
        }

        public GridColumn FocusedColumn
        {
            get
            {
                if (grid != null && grid.CurrentCell != null)
                {
                    var c = ColumnOf(grid.CurrentCell.ColumnIndex);
                    if (c != null) return c;
                }
                if (focusedColumn != null) return focusedColumn;
                return FirstVisibleColumn();
            }
            set
            {
                if (value == null) return;
                focusedColumn = value;
                if (grid != null && grid.CurrentCell != null) MoveCurrentCell(grid.CurrentCell.RowIndex, value);
            }
        }

        /// <summary>Index of the first row shown at the top of the grid.</summary>
        public int TopRowIndex
        {
            get
            {
                if (grid == null) return 0;
                int first = grid.FirstDisplayedScrollingRowIndex;
                return first < 0 ? 0 : first;
            }
            set
            {
                if (grid == null || grid.Rows.Count == 0) return;
                if (value < 0) value = 0;
                if (value >= grid.Rows.Count) value = grid.Rows.Count - 1;
                try
                {
                    grid.FirstDisplayedScrollingRowIndex = value;
                }
                catch (Exception)
                {
                    // not laid out yet
                }
            }
        }

        /// <summary>The open in-place editor, or null.</summary>
        public TextEdit ActiveEditor
        {
            get
            {
                DropStaleEditor();
                return editorOpen ? activeEditor : null;
            }
        }

        internal RepositoryItem ActiveItem { get; private set; }

        private IList List
        {
            get { return GridControl != null ? GridControl.List : null; }
        }

        public object GetRow(int rowHandle)
        {
            var list = List;
            if (list == null || rowHandle < 0 || rowHandle >= list.Count) return null;
            return list[rowHandle];
        }

        /// <summary>The text the cell shows (after CustomDrawCell).</summary>
        public string GetRowCellDisplayText(int rowHandle, GridColumn column)
        {
            var row = GetRow(rowHandle);
            if (row == null || column == null) return string.Empty;
            // DevExpress's GetRowCellDisplayText does not raise the paint event CustomDrawCell.
            // This stub builds the text through Draw, so CustomDrawCell handlers run here and
            // their DisplayText is returned.
            return Draw(rowHandle, column, row).DisplayText ?? string.Empty;
        }

        public int GetVisibleIndex(int rowHandle)
        {
            // With no sorting, grouping or filtering, the visible index equals the row handle. For
            // example, with 5 rows, handle 3 gives 3 and handle 5 gives -1. DevExpress maps the
            // handle through its sort and filter order instead.
            return rowHandle >= 0 && rowHandle < RowCount ? rowHandle : -1;
        }

        public RowVisibleState IsRowVisible(int rowHandle)
        {
            if (grid == null || rowHandle < 0 || rowHandle >= grid.Rows.Count) return RowVisibleState.Hidden;
            int first = grid.FirstDisplayedScrollingRowIndex;
            if (first < 0 || rowHandle < first) return RowVisibleState.Hidden;
            int full = grid.DisplayedRowCount(false);
            int partial = grid.DisplayedRowCount(true);
            if (rowHandle < first + full) return RowVisibleState.Visible;
            if (rowHandle < first + partial) return RowVisibleState.Partially;
            return RowVisibleState.Hidden;
        }

        public void MakeRowVisible(int rowHandle, bool invalidate)
        {
            if (grid == null || rowHandle < 0 || rowHandle >= grid.Rows.Count) return;
            if (IsRowVisible(rowHandle) == RowVisibleState.Visible) return;
            int first = grid.FirstDisplayedScrollingRowIndex;
            int full = Math.Max(1, grid.DisplayedRowCount(false));
            TopRowIndex = rowHandle < first ? rowHandle : rowHandle - full + 1;
            if (invalidate) grid.Invalidate();
        }

        public void SelectRow(int rowHandle)
        {
            SetSelected(rowHandle, true);
        }

        public void UnselectRow(int rowHandle)
        {
            SetSelected(rowHandle, false);
        }

        private void SetSelected(int rowHandle, bool selected)
        {
            if (grid == null || rowHandle < 0 || rowHandle >= grid.Rows.Count) return;
            try
            {
                grid.Rows[rowHandle].Selected = selected;
            }
            catch (Exception)
            {
                // selection mode does not allow it
            }
        }

        /// <summary>Opens the in-place editor on the focused cell if its column allows editing.</summary>
        public void ShowEditor()
        {
            DropStaleEditor();
            if (grid == null || editorOpen || grid.CurrentCell == null) return;
            var col = ColumnOf(grid.CurrentCell.ColumnIndex);
            if (col == null || !col.OptionsColumn.AllowEdit) return;
            grid.BeginEdit(true);
        }

        /// <summary>Posts the editor's value (ValidatingEditor, write, CellValueChanged) and closes it.</summary>
        public void CloseEditor()
        {
            DropStaleEditor();
            if (grid == null || !editorOpen) return;
            ValidateEditor();
            try
            {
                grid.EndEdit();
            }
            catch (InvalidOperationException)
            {
                // the grid is busy changing the current cell; it ends the edit itself
            }
            if (editorOpen && !grid.IsCurrentCellInEditMode) FinishEdit();
        }

        /// <summary>Closes the editor without posting its value (Escape).</summary>
        internal void CancelEditor()
        {
            DropStaleEditor();
            if (grid == null || !editorOpen) return;
            if (activeEditor != null && !activeEditor.IsDisposed)
            {
                activeEditor.Loading = true;
                try
                {
                    activeEditor.Text = Convert.ToString(GetValue(GetRow(editRow), editColumn), CultureInfo.CurrentCulture) ?? string.Empty;
                }
                finally
                {
                    activeEditor.Loading = false;
                }
            }
            editorModified = false;
            validated = true;
            hasPending = false;
            try
            {
                grid.EndEdit();
            }
            catch (InvalidOperationException) { }
            if (editorOpen && !grid.IsCurrentCellInEditMode) FinishEdit();
        }

        /// <summary>The grid left edit mode without telling (e.g. its own CancelEdit): forget the editor.</summary>
        private void DropStaleEditor()
        {
            if (editorOpen && grid != null && !grid.IsCurrentCellInEditMode)
            {
                hasPending = false;
                FinishEdit();
            }
        }

        internal override void OnGridControlAttached()
        {
            grid = GridControl.Grid;
            grid.View = this;
            grid.CellFormatting += OnCellFormatting;
            grid.CellBeginEdit += OnCellBeginEdit;
            grid.EditingControlShowing += OnEditingControlShowing;
            grid.CellValidating += OnCellValidating;
            grid.CellParsing += OnCellParsing;
            grid.CellEndEdit += OnCellEndEdit;
            grid.DataError += (s, e) => e.ThrowException = false;
            grid.CurrentCellChanged += (s, e) =>
            {
                if (updating > 0) return;
                DropStaleEditor();
                SyncFocus();
            };
            grid.CellClick += OnCellClick;
            grid.CellDoubleClick += OnCellDoubleClick;
            ApplyIndicatorWidth();
            columnsDirty = true;
        }

        public override void EndInit()
        {
            RefreshData();
        }

        internal void OnColumnsChanged()
        {
            columnsDirty = true;
        }

        // ---- data ----

        internal override void RefreshData()
        {
            if (grid == null) return;
            EnsureColumns();
            var list = List;
            int n = list != null ? list.Count : 0;
            updating++;
            try
            {
                if (grid.Rows.Count != n)
                {
                    if (n == 0)
                    {
                        grid.Rows.Clear();
                    }
                    else if (grid.Rows.Count > n)
                    {
                        while (grid.Rows.Count > n) grid.Rows.RemoveAt(grid.Rows.Count - 1);
                    }
                    else if (grid.Columns.Count > 0)
                    {
                        grid.Rows.Add(n - grid.Rows.Count);
                    }
                }
                if (grid.Columns.Count > 0)
                {
                    for (int r = 0; r < n && r < grid.Rows.Count; r++)
                    {
                        var obj = list[r];
                        var dgvRow = grid.Rows[r];
                        foreach (var col in Columns)
                        {
                            if (col.DgvColumn == null || col.DgvColumn.DataGridView != grid) continue;
                            var cell = dgvRow.Cells[col.DgvColumn.Index];
                            var v = GetValue(obj, col);
                            if (!Equals(cell.Value, v)) cell.Value = v;
                        }
                        UpdateIndicator(r);
                    }
                }
            }
            finally
            {
                updating--;
            }
            if (n > 0 && grid.CurrentCell == null && grid.Columns.Count > 0)
            {
                int row = focusedRow >= 0 && focusedRow < n ? focusedRow : 0;
                MoveCurrentCell(row, focusedColumn ?? FirstVisibleColumn());
            }
            SyncFocus();
            grid.Invalidate();
        }

        /// <summary>
        /// DevExpress raises CustomDrawRowIndicator each time a row header is painted. Here it runs
        /// only from RefreshData, so a header's text changes only when DataSource is set or
        /// RefreshDataSource is called.
        /// </summary>
        private void UpdateIndicator(int rowHandle)
        {
            var info = new RowIndicatorInfo();
            var h = CustomDrawRowIndicator;
            if (h != null) h(this, new RowIndicatorCustomDrawEventArgs(rowHandle, info));
            var header = grid.Rows[rowHandle].HeaderCell;
            if (!Equals(header.Value, info.DisplayText)) header.Value = info.DisplayText;
            var align = ToAlignment(info.Appearance.TextOptions.HAlignment);
            if (header.Style.Alignment != align) header.Style.Alignment = align;
        }

        private void EnsureColumns()
        {
            if (grid == null || !columnsDirty) return;
            columnsDirty = false;
            updating++;
            try
            {
                grid.Rows.Clear();
                grid.Columns.Clear();
                foreach (var col in Columns)
                {
                    var c = new DataGridViewColumn(new GridCell())
                    {
                        Name = string.IsNullOrEmpty(col.Name) ? col.FieldName : col.Name,
                        HeaderText = col.Caption ?? col.FieldName,
                        SortMode = DataGridViewColumnSortMode.NotSortable,
                        Tag = col,
                    };
                    col.DgvColumn = c;
                    grid.Columns.Add(c);
                    col.ApplyToDgvColumn();
                }
                int i = 0;
                foreach (var col in Columns.Where(x => x.Visible).OrderBy(x => x.VisibleIndex < 0 ? int.MaxValue : x.VisibleIndex))
                    col.DgvColumn.DisplayIndex = i++;
            }
            finally
            {
                updating--;
            }
        }

        private void ApplyIndicatorWidth()
        {
            if (grid == null) return;
            if (indicatorWidth == 0)
            {
                grid.RowHeadersVisible = false;
            }
            else if (indicatorWidth > 0)
            {
                grid.RowHeadersVisible = true;
                grid.RowHeadersWidth = Math.Max(4, indicatorWidth);
            }
        }

        private GridColumn ColumnOf(int dgvColumnIndex)
        {
            if (grid == null || dgvColumnIndex < 0 || dgvColumnIndex >= grid.Columns.Count) return null;
            return grid.Columns[dgvColumnIndex].Tag as GridColumn;
        }

        private GridColumn FirstVisibleColumn()
        {
            return Columns.Where(c => c.Visible).OrderBy(c => c.VisibleIndex < 0 ? int.MaxValue : c.VisibleIndex).FirstOrDefault()
                ?? Columns.FirstOrDefault();
        }

        private PropertyDescriptor Property(object row, GridColumn column)
        {
            if (row == null || column == null || string.IsNullOrEmpty(column.FieldName)) return null;
            string key = row.GetType().FullName + "\n" + column.FieldName;
            PropertyDescriptor pd;
            if (!properties.TryGetValue(key, out pd))
            {
                pd = TypeDescriptor.GetProperties(row)[column.FieldName];
                properties[key] = pd;
            }
            return pd;
        }

        private object GetValue(object row, GridColumn column)
        {
            var pd = Property(row, column);
            return pd != null ? pd.GetValue(row) : null;
        }

        private void WriteValue(int rowHandle, GridColumn column, object value)
        {
            var row = GetRow(rowHandle);
            var pd = Property(row, column);
            if (pd != null && !pd.IsReadOnly)
            {
                try
                {
                    pd.SetValue(row, ConvertTo(value, pd.PropertyType));
                }
                catch (Exception)
                {
                    // value does not fit the property; it is still reported below
                }
            }
            if (grid != null && column.DgvColumn != null && rowHandle < grid.Rows.Count)
            {
                updating++;
                try
                {
                    grid.Rows[rowHandle].Cells[column.DgvColumn.Index].Value = GetValue(row, column);
                }
                finally
                {
                    updating--;
                }
            }
            var h = CellValueChanged;
            if (h != null) h(this, new CellValueChangedEventArgs(rowHandle, value));
        }

        private static object ConvertTo(object value, Type type)
        {
            if (value == null || type.IsInstanceOfType(value)) return value;
            var target = Nullable.GetUnderlyingType(type) ?? type;
            if (target == typeof(string)) return Convert.ToString(value, CultureInfo.CurrentCulture);
            if (value is string && ((string)value).Length == 0)
                return target.IsValueType ? Activator.CreateInstance(target) : null;
            return Convert.ChangeType(value, target, CultureInfo.CurrentCulture);
        }

        private static DataGridViewContentAlignment ToAlignment(HorzAlignment a)
        {
            switch (a)
            {
                case HorzAlignment.Far: return DataGridViewContentAlignment.MiddleRight;
                case HorzAlignment.Center: return DataGridViewContentAlignment.MiddleCenter;
                case HorzAlignment.Near: return DataGridViewContentAlignment.MiddleLeft;
                default: return DataGridViewContentAlignment.NotSet;
            }
        }

        internal static DataGridViewContentAlignment AlignmentOf(AppearanceObject a)
        {
            return ToAlignment(a.TextOptions.HAlignment);
        }

        // ---- drawing ----

        private RowCellCustomDrawEventArgs Draw(int rowHandle, GridColumn column, object row)
        {
            object raw = GetValue(row, column);
            var args = new RowCellCustomDrawEventArgs(rowHandle, column, raw, DefaultDisplayText(column, raw));
            var h = CustomDrawCell;
            if (h != null && !inCustomDraw)
            {
                inCustomDraw = true;
                try
                {
                    h(this, args);
                }
                finally
                {
                    inCustomDraw = false;
                }
            }
            return args;
        }

        private static string DefaultDisplayText(GridColumn column, object raw)
        {
            if (raw == null) return string.Empty;
            var f = column.DisplayFormat;
            var formattable = raw as IFormattable;
            if (formattable != null && f.FormatType != FormatType.None && !string.IsNullOrEmpty(f.FormatString))
            {
                try
                {
                    return formattable.ToString(f.FormatString, CultureInfo.CurrentCulture);
                }
                catch (FormatException) { }
            }
            return Convert.ToString(raw, CultureInfo.CurrentCulture);
        }

        private void OnCellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (e.RowIndex < 0 || e.ColumnIndex < 0) return;
            var col = ColumnOf(e.ColumnIndex);
            var row = GetRow(e.RowIndex);
            if (col == null || row == null) return;
            var args = Draw(e.RowIndex, col, row);
            e.Value = args.DisplayText ?? string.Empty;
            e.FormattingApplied = true;
            var fore = args.Appearance.ForeColor;
            if (!fore.IsEmpty)
            {
                e.CellStyle.ForeColor = fore;
                e.CellStyle.SelectionForeColor = fore;
            }
            if (!Appearance.FocusedCell.ForeColor.IsEmpty && grid.CurrentCell != null
                && grid.CurrentCell.RowIndex == e.RowIndex && grid.CurrentCell.ColumnIndex == e.ColumnIndex)
            {
                e.CellStyle.SelectionForeColor = Appearance.FocusedCell.ForeColor;
            }
            if (!args.Appearance.BackColor.IsEmpty) e.CellStyle.BackColor = args.Appearance.BackColor;
        }

        // ---- focus ----

        private void MoveCurrentCell(int row, GridColumn column)
        {
            if (grid == null || row < 0 || row >= grid.Rows.Count) return;
            EnsureColumns();
            DataGridViewColumn dcol = column != null ? column.DgvColumn : null;
            if (dcol == null || dcol.DataGridView != grid || !dcol.Visible)
                dcol = grid.Columns.GetFirstColumn(DataGridViewElementStates.Visible);
            if (dcol == null) return;
            var current = grid.CurrentCell;
            if (current != null && current.RowIndex == row && current.ColumnIndex == dcol.Index) return;
            DropStaleEditor();
            if (editorOpen)
            {
                CloseEditor();
                if (editorOpen) return;
            }
            try
            {
                grid.CurrentCell = grid.Rows[row].Cells[dcol.Index];
            }
            catch (InvalidOperationException)
            {
                // the grid is in the middle of changing the current cell
            }
            SyncFocus();
        }

        private void SyncFocus()
        {
            if (grid == null) return;
            var cell = grid.CurrentCell;
            if (cell == null) return;
            int r = cell.RowIndex;
            var c = ColumnOf(cell.ColumnIndex);
            focusedRow = r;
            if (c != null) focusedColumn = c;
            if (r != lastRow)
            {
                lastRow = r;
                var h = FocusedRowChanged;
                if (h != null) h(this, new FocusedRowChangedEventArgs());
            }
            if (c != null && c != lastColumn)
            {
                lastColumn = c;
                var h = FocusedColumnChanged;
                if (h != null) h(this, new FocusedColumnChangedEventArgs(c));
            }
        }

        // ---- mouse and keys ----

        private void OnCellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0 || e.ColumnIndex < 0 || editorOpen) return;
            var current = grid.CurrentCell;
            if (current == null || current.RowIndex != e.RowIndex || current.ColumnIndex != e.ColumnIndex) return;
            ShowEditor();
            if (editorOpen && ActiveItem != null) ActiveItem.RaiseClick(activeEditor);
        }

        private void OnCellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0) return;
            var h = DoubleClick;
            if (h != null) h(this, EventArgs.Empty);
        }

        /// <summary>Enter on the grid with no editor open: the view's KeyPress gets '\r'.</summary>
        internal void OnGridEnter()
        {
            var h = KeyPress;
            if (h != null) h(this, new KeyPressEventArgs('\r'));
        }

        /// <summary>A character typed on the grid with no editor open: KeyPress, then it opens the editor with that character.</summary>
        internal void OnGridKeyPress(KeyPressEventArgs e)
        {
            var h = KeyPress;
            if (h != null) h(this, e);
            if (e.Handled || char.IsControl(e.KeyChar)) return;
            e.Handled = true;
            ShowEditor();
            if (!editorOpen || activeEditor == null) return;
            var ke = new KeyPressEventArgs(e.KeyChar);
            if (GridControl != null) GridControl.RaiseEditorKeyPress(ke);
            activeEditor.ApplyMask(ke);
            if (ke.Handled || ke.KeyChar == '\0') return;
            activeEditor.Text = ke.KeyChar.ToString();
            activeEditor.SelectionStart = activeEditor.TextLength;
        }

        /// <summary>Enter in the open editor: EditorKeyDown(Enter), then the editor is closed (value posted).</summary>
        internal void OnEditorEnter()
        {
            var e = new KeyEventArgs(Keys.Enter);
            if (GridControl != null) GridControl.RaiseEditorKeyDown(e);
            if (editorOpen) CloseEditor();
        }

        // ---- in-place editing ----

        private void OnCellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            var col = ColumnOf(e.ColumnIndex);
            if (col == null || e.RowIndex < 0 || !col.OptionsColumn.AllowEdit || GetRow(e.RowIndex) == null)
            {
                e.Cancel = true;
                return;
            }
            var item = col.ColumnEdit ?? defaultItem;
            var args = new CustomRowCellEditEventArgs(e.RowIndex, col, item);
            var h = CustomRowCellEdit;
            if (h != null) h(this, args);
            ActiveItem = item;
            editorOpen = true;
            editorModified = false;
            validated = false;
            hasPending = false;
            editRow = e.RowIndex;
            editColumn = col;
        }

        internal void InitEditor(GridInPlaceEditor editor, int rowIndex, int columnIndex)
        {
            activeEditor = editor;
            editor.View = this;
            editor.Loading = true;
            try
            {
                var col = ColumnOf(columnIndex);
                editor.Text = Convert.ToString(GetValue(GetRow(rowIndex), col), CultureInfo.CurrentCulture) ?? string.Empty;
                editor.EditingControlValueChanged = false;
            }
            finally
            {
                editor.Loading = false;
            }
            editorModified = false;
        }

        private void OnEditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            var editor = e.Control as GridInPlaceEditor;
            if (editor == null) return;
            if (activeEditor != editor) InitEditor(editor, grid.CurrentCell.RowIndex, grid.CurrentCell.ColumnIndex);
            editorModified = false;
        }

        internal void OnEditorTextChanged()
        {
            if (!editorOpen) return;
            editorModified = true;
            validated = false;
            grid.NotifyCurrentCellDirty(true);
        }

        /// <summary>ValidatingEditor for a modified editor; keeps the value to post.</summary>
        private void ValidateEditor()
        {
            if (!editorOpen || validated) return;
            validated = true;
            hasPending = false;
            if (!editorModified || activeEditor == null) return;
            var args = new BaseContainerValidateEditorEventArgs(EditorValue(activeEditor.Text));
            var h = ValidatingEditor;
            if (h != null) h(this, args);
            pendingValue = args.Value;
            hasPending = true;
        }

        /// <summary>Editor text -> value; a numeric mask drops group separators and normalises the number.</summary>
        private object EditorValue(string text)
        {
            var item = ActiveItem as RepositoryItemTextEdit;
            if (item == null || item.Mask.MaskType != MaskType.Numeric) return text;
            var nf = CultureInfo.CurrentCulture.NumberFormat;
            string s = (text ?? string.Empty).Replace(nf.NumberGroupSeparator, string.Empty).Trim();
            decimal d;
            if (s.Length > 0 && decimal.TryParse(s, NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint, CultureInfo.CurrentCulture, out d))
                return d.ToString(CultureInfo.CurrentCulture);
            return s;
        }

        private void OnCellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            if (editorOpen && updating == 0) ValidateEditor();
        }

        private void OnCellParsing(object sender, DataGridViewCellParsingEventArgs e)
        {
            e.ParsingApplied = true;
        }

        private void OnCellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            if (editorOpen) FinishEdit();
        }

        /// <summary>After the editor closed: write + CellValueChanged if a value was posted, then RepositoryItem.Leave.</summary>
        private void FinishEdit()
        {
            var editor = activeEditor;
            var item = ActiveItem;
            int row = editRow;
            var col = editColumn;
            bool post = hasPending;
            object value = pendingValue;
            editorOpen = false;
            editorModified = false;
            validated = false;
            hasPending = false;
            pendingValue = null;
            if (!grid.Visible) return;   // the form is closing: its data may be gone, no more editor events
            if (post && col != null) WriteValue(row, col, value);
            else if (col != null && col.DgvColumn != null && row >= 0 && row < grid.Rows.Count)
            {
                updating++;
                try
                {
                    grid.Rows[row].Cells[col.DgvColumn.Index].Value = GetValue(GetRow(row), col);
                }
                finally
                {
                    updating--;
                }
            }
            if (item != null) item.RaiseLeave(editor);
        }
    }
}

namespace DevExpress.XtraGrid.Columns
{
    public class OptionsColumn
    {
        private readonly GridColumn owner;
        private bool allowEdit = true;

        internal OptionsColumn(GridColumn owner)
        {
            this.owner = owner;
        }

        /// <summary>False = read-only column (toggled at run time by the program).</summary>
        public bool AllowEdit
        {
            get { return allowEdit; }
            set
            {
                allowEdit = value;
                owner.ApplyToDgvColumn();
            }
        }

        public DefaultBoolean AllowGroup { get; set; }
        public DefaultBoolean AllowMerge { get; set; }
        public DefaultBoolean AllowSort { get; set; }
        public bool AllowIncrementalSearch { get; set; }
        public bool AllowMove { get; set; }
    }

    public class GridColumnImageOptions
    {
        public StringAlignment Alignment { get; set; }
    }

    public class GridColumn : Component
    {
        private string caption = string.Empty;
        private bool visible;
        private int visibleIndex = -1;
        private int width = 75;

        public GridColumn()
        {
            OptionsColumn = new OptionsColumn(this);
            AppearanceCell.Changed += (s, e) => ApplyToDgvColumn();
            AppearanceHeader.Changed += (s, e) => ApplyToDgvColumn();
        }

        internal DataGridViewColumn DgvColumn;

        public GridView View { get; internal set; }
        public string Name { get; set; } = string.Empty;
        public string FieldName { get; set; } = string.Empty;
        public RepositoryItem ColumnEdit { get; set; }
        public OptionsColumn OptionsColumn { get; private set; }
        public AppearanceObject AppearanceCell { get; } = new AppearanceObject();
        public AppearanceObject AppearanceHeader { get; } = new AppearanceObject();
        public FormatInfo DisplayFormat { get; } = new FormatInfo();
        public GridColumnImageOptions ImageOptions { get; } = new GridColumnImageOptions();
        /// <summary>
        /// UnboundType is only stored. DevExpress fills unbound columns through
        /// CustomUnboundColumnData, but here every column still reads the property named by
        /// FieldName. If the row has no such property, the cell shows empty.
        /// </summary>
        public UnboundColumnType UnboundType { get; set; }

        public string Caption
        {
            get { return caption; }
            set
            {
                caption = value ?? string.Empty;
                ApplyToDgvColumn();
            }
        }

        public bool Visible
        {
            get { return visible; }
            set
            {
                visible = value;
                if (value && visibleIndex < 0 && View != null) visibleIndex = View.Columns.Count(c => c.Visible && c != this);
                ApplyToDgvColumn();
            }
        }

        public int VisibleIndex
        {
            get { return visible ? visibleIndex : -1; }
            set
            {
                visibleIndex = value;
                visible = value >= 0;
                ApplyToDgvColumn();
            }
        }

        public int Width
        {
            get { return width; }
            set
            {
                width = value;
                ApplyToDgvColumn();
            }
        }

        internal void ApplyToDgvColumn()
        {
            var c = DgvColumn;
            if (c == null) return;
            try
            {
                c.HeaderText = string.IsNullOrEmpty(caption) ? FieldName : caption;
                if (width > 0) c.Width = width;
                if (c.Visible != visible) c.Visible = visible;
                if (c.ReadOnly != !OptionsColumn.AllowEdit) c.ReadOnly = !OptionsColumn.AllowEdit;
                c.DefaultCellStyle.Alignment = GridView.AlignmentOf(AppearanceCell);
                if (AppearanceCell.Font != null) c.DefaultCellStyle.Font = AppearanceCell.Font;
                c.HeaderCell.Style.Alignment = GridView.AlignmentOf(AppearanceHeader);
            }
            catch (InvalidOperationException)
            {
                // e.g. hiding the column of the current cell while the grid is busy
            }
        }
    }

    /// <summary>Gives each added column its View; a column already in it is not added again.</summary>
    public class GridColumnCollection : ItemCollection<GridColumn>
    {
        private readonly GridView view;

        internal GridColumnCollection(GridView view)
        {
            this.view = view;
        }

        /// <summary>Column by FieldName (then by Name); null if there is none.</summary>
        public GridColumn this[string fieldName]
        {
            get
            {
                return this.FirstOrDefault(c => c.FieldName == fieldName)
                    ?? this.FirstOrDefault(c => c.Name == fieldName);
            }
        }

        protected override void InsertItem(int index, GridColumn column)
        {
            if (column == null || Contains(column)) return;
            column.View = view;
            base.InsertItem(index, column);
            view.OnColumnsChanged();
        }
    }
}

namespace DevExpress.XtraGrid.Views.Layout.ViewInfo
{
    /// <summary>Placeholder so that `using DevExpress.XtraGrid.Views.Layout(.ViewInfo);` resolves (no card view here).</summary>
    public class LayoutViewHitInfo { }
}
