/*
 * Reads the field definitions of a model, and rows from a table chosen by name.
 */
using System.Data;

namespace EvreTix.BLL
{
    public class B_ModelField
    {
        public DataSet GetModelFieldList(int modelID)
        {
            DataSet ds = new DataSet();
            // The fields are the DataSet's only table, at index 0.
            ds.Tables.Add(SqlHelper.Table("SELECT * FROM ModelField WHERE ModelID=@0", modelID));
            return ds;
        }

        public DataTable SelectTableName(string tableName, string where)
        {
            // where must be a full SQL condition such as UserID=5; no parameters are bound.
            return SqlHelper.Table("SELECT * FROM " + tableName + " WHERE " + where);
        }
    }
}
