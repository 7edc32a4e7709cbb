/*
 * Fills a DevExpress SearchLookUpEdit with live ocean documents. It loads the rows through
 * Live_Service, adds three grid columns and binds the editor to the loaded dataset table.
 */
using System;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraEditors.Repository;
using SolvoRio.RA_Define;
using SolvoRio.Library.DBLayer;
using SolvoRio.RA_LoadTable;
using SolvoRio.RA_Struct;

namespace SolvoRio.RA_TableLookup.Live_Share
{
    public class Documents
    {
        #region - Live Documents -
        public static void Live_OceanDoc(DevExpress.XtraEditors.SearchLookUpEdit mInputText, ref DBLayer_Value _DBLayer)
        {
            // Set before loading, so the DataSource below reads back the same dataset table name
            // that Live_Service used when it stored the rows.
            _DBLayer.SQL_Table = SolvoRio.RA_TableName.uCustomsDoc.Live_Documents.OceanDoc;
            Live_Service.Live_OceanDoc(ref _DBLayer);

            string mSCNNo = "SCN_No";
            string mOceanDoc = "Ocean_DocNo";

            #region - Table Column -  

            // A grid column shows data only when its FieldName matches a column name in the bound
            // table.
            GridColumn gcol = new GridColumn();
            gcol.Caption = "Ocean DocNo"; gcol.FieldName = mOceanDoc; gcol.Visible = true; gcol.Width = 35;
            mInputText.Properties.View.Columns.Add(gcol);

            gcol = new GridColumn();
            gcol.Caption = "SCN No"; gcol.FieldName = mSCNNo; gcol.Visible = true; gcol.Width = 35;
            mInputText.Properties.View.Columns.Add(gcol);

            gcol = new GridColumn();
            gcol.Caption = "Journey No"; gcol.FieldName = "Journey_No";
            gcol.Visible = true; gcol.Width = 35;
            mInputText.Properties.View.Columns.Add(gcol);

            mInputText.Properties.View.OptionsView.ShowFooter = true;
            mInputText.Properties.View.OptionsView.EnableAppearanceOddRow = true;

            mInputText.Properties.DataSource = _DBLayer.DBDataset.Tables[_DBLayer.SQL_Table];
            // The editor's value is the SCN number of the chosen row, not the ocean document
            // number shown in the first column.
            mInputText.Properties.ValueMember = mSCNNo;
            // The display text comes from the column named by Return_Value.CodeAndDescription.
            mInputText.Properties.DisplayMember = SolvoRio.RA_Define.Return_Value.CodeAndDescription;

            #endregion
        }
        #endregion
    }
}
