/*
 * Reads and writes voucher data through the VoucherKISs data-access class, opening a fresh
 * instance per call and disposing it before returning. Reads give an empty object instead of null,
 * and updates report their outcome as a flag. Exceptions from data access are caught and thrown on
 * to the caller.
 */
namespace DormeVan.BusinessRules
{
    using DormeVan.Common.Data;
    using DormeVan.DataAccess;
    using DormeVan.SystemFrameworks;
    using System;
    using System.Data;

    public class VoucherKIS
    {
        public VoucherKISData GetVoucherKISByCondition(string condition)
        {
            VoucherKISData data;
            try
            {
                using (VoucherKISs vouchers = new VoucherKISs())
                {
                    data = vouchers.LoadVoucherKISByCondition(condition);
                }
                if (data == null)
                {
                    data = new VoucherKISData();
                }
            }
            catch (Exception exception)
            {
                throw exception;
            }
            return data;
        }

        public bool Update(DataSet voucherkisData)
        {
            // Rejects a null DataSet before any data-access object is created.
            ApplicationAssert.CheckCondition(voucherkisData != null, "voucherkisData can't be null", ApplicationAssert.LineNumber);
            bool flag = false;
            try
            {
                using (VoucherKISs vouchers = new VoucherKISs())
                {
                    // The flag returned is whatever UpdateVoucherKIS reports.
                    flag = vouchers.UpdateVoucherKIS(voucherkisData);
                }
            }
            catch (Exception exception)
            {
                throw exception;
            }
            return flag;
        }
    }
}
