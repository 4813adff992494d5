/*
 * Wraps the MoneyTypes data-access class for money-type records. Each method opens a MoneyTypes
 * handle in a using block, delegates one load or update call to it, and disposes it afterwards.
 * Load results are never null for callers.
 */
using System;
using System.Data;
using DormeVan.DataAccess;
using DormeVan.SystemFrameworks;
using DormeVan.Common;
using DormeVan.Common.Data;

namespace DormeVan.BusinessRules
{
	public class MoneyType
	{
		//获取单条货币记录
		public MoneyTypeData GetMoneyTypeByMoneyTypeID(string id)
		{
			MoneyTypeData moneytypeData;
			try
			{
				// The handle is disposed when this block ends, before the null check below runs.
				using (MoneyTypes moneytypeHandle= new MoneyTypes ())
				{
					moneytypeData=moneytypeHandle.LoadMoneyTypeByMoneyTypeID (id);	
				}
				// A null load result becomes an empty MoneyTypeData, so callers need no null
				// check.
				if (moneytypeData ==null)
					moneytypeData =new MoneyTypeData ();
			}
			catch (Exception ex)
			{
				throw ex;
			}
			return moneytypeData;
		}


		//根据条件获取货币记录
		public MoneyTypeData GetMoneyTypeByCondition(string condition)
		{
			MoneyTypeData moneytypeData;
			try
			{
				using (MoneyTypes moneytypeHandle= new MoneyTypes ())
				{
					// The condition string is passed to the data layer unchanged.
					moneytypeData=moneytypeHandle.LoadMoneyTypeByCondition (condition);	
				}
				if (moneytypeData ==null)
					moneytypeData =new MoneyTypeData ();	
			}
			catch(Exception ex)
			{
				throw ex;
			}
			return moneytypeData;
		}

		//货币 修改
		public bool Update(DataSet moneytypeData)
		{
			// The DataSet is checked before any MoneyTypes handle is opened.
			ApplicationAssert.CheckCondition(moneytypeData != null, "moneytypeData can't be null", ApplicationAssert.LineNumber);
			
            try
			{
				using (MoneyTypes moneytypeHandle = new MoneyTypes())
				{
					// The handle is still disposed after UpdateMoneyType's result is returned.
					return moneytypeHandle.UpdateMoneyType(moneytypeData);
				}
			}
			catch(Exception ex)
			{
				throw ex;
			}
		}

    }
}
