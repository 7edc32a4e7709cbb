using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using SolvoRio.Library.DBLayer;
using SolvoRio.RA_Define;
using SolvoRio.RA_Struct;

namespace SolvoRio.RA_GridControl.Grid_Schema
{
    public class ConfigColumn
    {
        /// <summary>
        /// Shows the table that TableForm.TwoColumn_New loaded under _DBLayer.SQL_Table: its CODEID
        /// and DESCRIPTION columns, CODEID as the value and the "CODE - DESCRIPTION" text as the
        /// display.
        /// </summary>
        public static void TwoColumn(TableValue _Info, SearchLookUpEdit mInputText, ref DBLayer_Value _DBLayer)
        {
            GridColumn gcol = new GridColumn();
            gcol.Caption = _Info.Code_ID; gcol.FieldName = "CODEID"; gcol.Visible = true; gcol.Width = 35;
            mInputText.Properties.View.Columns.Add(gcol);

            gcol = new GridColumn();
            gcol.Caption = _Info.Description; gcol.FieldName = "DESCRIPTION"; gcol.Visible = true; gcol.Width = 100;
            mInputText.Properties.View.Columns.Add(gcol);

            mInputText.Properties.View.OptionsView.ShowFooter = true;
            mInputText.Properties.View.OptionsView.EnableAppearanceOddRow = true;

            mInputText.Properties.DataSource = _DBLayer.DBDataset.Tables[_DBLayer.SQL_Table];
            mInputText.Properties.ValueMember = "CODEID";
            mInputText.Properties.DisplayMember = Return_Value.CodeAndDescription;
        }
    }
}
