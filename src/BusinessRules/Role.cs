/*
 * Manages roles and their role definitions. It issues prefixed sequence IDs and loads Role,
 * RoleDef and SecuObj records through the data-access classes. Each loader opens its data-access
 * object in a using block, turns a null result into an empty data object and passes exceptions on
 * to the caller. Update stamps new role IDs before new definition rows copy them, then writes both
 * DataSets in one SQL transaction that commits only when both writes report success.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using DormeVan.Common;
using DormeVan.Common.Data;
using DormeVan.DataAccess;
using DormeVan.SystemFrameworks;

namespace DormeVan.BusinessRules
{
	/// <summary>
	/// Summary description for RoleMgr.
	/// </summary>
	public class Role
	{
		/// <summary>
		/// Takes the next RoleID sequence value and pads it to five digits after an R, so 42 gives
		/// R00042; larger values are not cut, so 123456 gives R123456.
		/// </summary>
		public String NextRoleID() 
		{
			Seq seq = new Seq ();
			Int32 Num = seq.GetNextValue ("RoleID");
			String roleID = "R" + Num.ToString ("00000");
			return roleID;
		}

		/// <summary>
		/// Same scheme as NextRoleID, but it draws from the RoleDefID sequence and uses an RD
		/// prefix with four digits, so 7 gives RD0007.
		/// </summary>
		public String NextRodeDescID()
		{
			Seq seq = new Seq();
			Int32 Num = seq.GetNextValue ( "RoleDefID" );
			String roleDefID = "RD" + Num.ToString ( "0000" );
			return roleDefID;
		}
		public RoleData GetRoleByRoleID (String id)
		{
			RoleData data;
			try
			{
				using (Roles roles=new Roles ())
				{
					data = roles.LoadRoleByRoleID (id);
				}
				if (data == null)
					data = new RoleData ();
			}
			catch (Exception e)
			{
				throw e;
			}
			return data;
		}

		public RoleDefData GetRoleDefByRoleID (String id)
		{
			RoleDefData data;
			try
			{
				using (RoleDefs roleDefs=new RoleDefs ())
				{
					// A null id counts as empty, and each single quote is doubled so the value
					// stays inside the SQL literal: O'Neil becomes WHERE RoleID='O''Neil'.
					data=roleDefs.LoadRoleDefByCondition ( "WHERE RoleID='"+ (id ?? "").Replace ( "'", "''" ) + "'" );
				}
				if (data == null)
					data = new RoleDefData ();
			}
			catch (Exception e)
			{
				throw e;
			}
			return data;
		}

		public SecuObjData GetSecuObjByRoleID ( String roleID )
		{	
			// Selects the security objects whose SecuObjID appears in any RoleDef row for this
			// role, quoting the role ID the same way.
			String condition = " WHERE SecuObjID IN ( SELECT SecuObjID FROM RoleDef WHERE RoleID = '" + (roleID ?? "").Replace ( "'", "''" ) + "')";
			SecuObjData data;
			try
			{
				using (SecuObjs secuobj = new SecuObjs ())
				{
					data = secuobj.LoadSecuObjByCondition ( condition );
				}
				if (data == null)
				{
					data = new SecuObjData ();
				}
			}
			catch (Exception e)
			{
				throw e;
			}
			return data;
		}

		public SecuObjData GetSecuObjByCondition ( String condition)
		{	
			SecuObjData data;
			try
			{
				using (SecuObjs secuobj = new SecuObjs ())
				{
					data = secuobj.LoadSecuObjByCondition ( condition );
				}
				if (data == null)
				{
					data = new SecuObjData ();
				}
			}
			catch (Exception e)
			{
				throw e;
			}
			return data;
		}

		public RoleData GetRoleByCondition (String condition)
		{
			RoleData data;
			try
			{
				using (Roles roles=new Roles ())
				{
					data = roles.LoadRoleByCondition (condition);
				}
				if (data == null)
					data = new RoleData ();
			}
			catch (Exception e)
			{
				throw e;
			}
			return data;
		}

		public RoleDefData GetRoleDefByCondition ( String condition)
		{
			RoleDefData data;
			try
			{
				using (RoleDefs roledefs = new RoleDefs ())
				{
					data=roledefs.LoadRoleDefByCondition ( condition );
				}
				if (data == null)
					data = new RoleDefData ();
			}
			catch (Exception e)
			{
				throw e;
			}
			return data;
		}

		public RoleData QueryRole (String queryFactor,String secuString)
		{
			// The text is matched anywhere in five columns, and the OR chain is parenthesised so
			// that the security filter is ANDed with the whole group. For example, ab with
			// secuString X gives WHERE (RoleNameCN LIKE '%ab%' OR ... OR Memo LIKE '%ab%') AND X.
			String like = " LIKE '%" + (queryFactor ?? "").Replace ( "'", "''" ) + "%'";
			String condition="RoleNameCN"+like;
			condition += " OR RoleNameEN" + like;
			condition += " OR RoleNameBIG" + like;
			condition += " OR RoleDesc" + like;
			condition += " OR Memo" + like;
			condition ="WHERE ("+condition+")";                                           
			if(secuString!=null && secuString!="")
			{
				// secuString is appended as written and is not quoted.
				condition+=" AND "+secuString;
			}
			Role role=new Role ();
			RoleData data=role.GetRoleByCondition (condition);
			return data;
		}

		public bool Update(
			ref DataSet roleData , ref DataSet roleDefData )
		{		
			ApplicationAssert.CheckCondition (roleData != null, "roleData can't be null", ApplicationAssert.LineNumber );
			ApplicationAssert.CheckCondition ( roleDefData != null, "roleDataDef can't be null", ApplicationAssert.LineNumber );

			SqlConnection conn=new SqlConnection ( DormeVanConfiguration.ConnectionString );
			SqlTransaction trans=null;
			// New Role rows get their IDs first, because the RoleDef loop below copies the ID from
			// the first Role row.
			foreach( DataRow row in roleData.Tables["Role"].Rows )  
			{
				if( DataRowState.Added == row.RowState )
				{
					row["RoleID"]=this.NextRoleID ();  
				}
			}
			foreach( DataRow row in roleDefData.Tables["RoleDef"].Rows )
			{
				if( DataRowState.Added == row.RowState )
				{
					row["RoleDefID"]=this.NextRodeDescID ();
					// Every new definition is tied to Rows[0], so one role is expected per call;
					// new definitions with no Role row throw here, before any database work.
					row["RoleID"] = roleData.Tables [ "Role" ].Rows[0]["RoleID"];
				}
			}
			

			using (Roles roles=new Roles ())
			{
				using (RoleDefs roledefs=new RoleDefs ())
				{
					bool result = false;
                    bool result1 = false;

                    try
                    {
                        conn.Open();
                        trans = conn.BeginTransaction();

                        // Both writes share one connection and one transaction, and the
                        // definitions are written before the role.
                        result1 = roledefs.UpdateRoleDef(roleDefData, trans, conn);
                        result = roles.UpdateRole(roleData, trans, conn);

                        
                        if (result
                            && result1)
                        {
                            trans.Commit();
                            // Changes are accepted only after the commit, so on failure the rows
                            // keep their pending states and assigned IDs.
                            roleData.AcceptChanges();
                            roleDefData.AcceptChanges();
                            
                            return true;
                        }
                        else
                        {
                            trans.Rollback();
                            return false;
                        }

                    }
                    catch
                    {
                        // trans is still null if Open or BeginTransaction threw; in either case
                        // the exception is swallowed and the method returns false.
                        if (trans != null)
                            trans.Rollback();
                        return false;
                    }
                    finally
                    {
                        if (trans != null)
                            trans.Dispose();
                        conn.Close();
                        conn.Dispose();
                    }
                }
            }
        }

        /// <summary>
        /// The constructor    
        /// </summary>
        public Role()
		{
		}
	}
}
