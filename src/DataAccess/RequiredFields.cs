/*
 * Reads RequiredField rows by RequiredFieldID or by condition and writes changed rows back from a
 * DataSet, all through the generic base bound to the RequiredField table.
 */
using System.Data;
using DormeVan.Common.Data;

namespace DormeVan.DataAccess
{
    public class RequiredFields : DataAccessBase<RequiredFieldData>
    {
        public RequiredFields() : base("RequiredField")
        {
        }

        public RequiredFieldData LoadRequiredFieldByRequiredFieldID(string id)
        {
            return LoadByID("RequiredFieldID", id);
        }

        public RequiredFieldData LoadRequiredFieldByCondition(string condition)
        {
            return LoadByCondition(condition);
        }

        public bool UpdateRequiredField(DataSet data)
        {
            return Update(data);
        }
    }
}
