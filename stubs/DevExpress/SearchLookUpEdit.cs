// Stand-in for DevExpress (no registry serves it): a SearchLookUpEdit that only holds what
// SolvoRio sets on it, with no drawing. Only the members that SolvoRio calls are here.
using System.Collections.Generic;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraEditors
{
    public class SearchLookUpEdit
    {
        public RepositoryItemSearchLookUpEdit Properties { get; } = new RepositoryItemSearchLookUpEdit();
    }
}

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemSearchLookUpEdit
    {
        public GridView View { get; } = new GridView();
        public object DataSource { get; set; }
        public string ValueMember { get; set; } = "";
        public string DisplayMember { get; set; } = "";
    }
}

namespace DevExpress.XtraGrid.Views.Grid
{
    public class GridView
    {
        public GridColumnCollection Columns { get; } = new GridColumnCollection();
        public GridOptionsView OptionsView { get; } = new GridOptionsView();
    }

    public class GridOptionsView
    {
        public bool ShowFooter { get; set; }
        public bool EnableAppearanceOddRow { get; set; }
    }
}

namespace DevExpress.XtraGrid.Columns
{
    public class GridColumn
    {
        public string Caption { get; set; } = "";
        public string FieldName { get; set; } = "";
        public bool Visible { get; set; }
        public int Width { get; set; }
    }

    /// <summary>
    /// This is a plain list: unlike the DevExpress GridColumnCollection, adding a column here does
    /// not attach it to the view.
    /// </summary>
    public class GridColumnCollection : List<GridColumn>
    {
    }
}
