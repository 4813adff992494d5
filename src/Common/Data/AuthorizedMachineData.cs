/*
 * Defines the AuthorizedMachine table, with an IsAuthorized flag and a FirstLoginTime stamp next
 * to host, access-address and contact text.
 */
using System;
using System.Data;

namespace DormeVan.Common.Data
{
    [Serializable]
    public class AuthorizedMachineData : DataSet
    {
        public AuthorizedMachineData()
        {
            DataTable table = Tables.Add("AuthorizedMachine");
            table.Columns.Add("AuthorizedMachineID", typeof(string));
            table.Columns.Add("CPUProcessorId", typeof(string));
            // IsAuthorized is bool. An unset value stays DBNull rather than false, so readers must
            // handle it before casting.
            table.Columns.Add("IsAuthorized", typeof(bool));
            table.Columns.Add("FirstLoginTime", typeof(DateTime));
            table.Columns.Add("HostName", typeof(string));
            table.Columns.Add("LastAccessIP", typeof(string));
            table.Columns.Add("CompanyName", typeof(string));
            table.Columns.Add("ContactName", typeof(string));
            table.Columns.Add("Tel", typeof(string));
            table.Columns.Add("Msn", typeof(string));
            table.Columns.Add("Memo", typeof(string));
        }
    }
}
