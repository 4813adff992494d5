/*
 * Builds an in-memory DataSet of lookup and reference tables read from the database so that a
 * caller can hold them locally. GetCodeTableDef supplies the list of code-table names, and
 * GetMemoryDB loads each of those code tables and then a fixed sequence of entity tables, each
 * with an always-true condition, adding a detached copy of every table. GetMemoryDBEx picks
 * between that full set, a smaller "Agent" subset or an empty DataSet. GetMemoryDBEx2 reads the
 * server's ObjectVersion rows, compares them with a caller-supplied local copy, and reloads only
 * the objects whose server version is newer, handing the server versions back through its ref
 * parameter.
 */
using System.Data;
using System.Collections;
using DormeVan.DataAccess;
using DormeVan.Common;
using DormeVan.Common.Data;

namespace DormeVan.BusinessRules
{
	/// <summary>
	/// Holds no state: every call queries the database again and builds a new DataSet, so results
	/// are never cached between calls and the caller owns what is returned.
	/// </summary>
	public class MemoryDB
	{
		/// <summary>
		/// Nothing to set up, because all work happens inside the loading methods.
		/// </summary>
		public MemoryDB()
		{
		}

		/// <summary>
		/// Returns a new list on each call, so callers may change it freely. The order here is the
		/// order in which code tables appear in the resulting DataSet. Each name becomes a
		/// DataTable name in the same DataSet, so a repeated name, or one equal to an entity table
		/// name added later such as "Port" or "Branch", would make DataTableCollection.Add throw a
		/// DuplicateNameException. The list currently holds 100 names, one code-table query each.
		/// </summary>
		private ArrayList GetCodeTableDef()
		{
			ArrayList tableArray = new ArrayList();
			tableArray.Add("AccountStatus");
			tableArray.Add("AuditResult");
			tableArray.Add("BalanceDirection");
			tableArray.Add("BalanceStatus");
			tableArray.Add("CoagentStatus");
			tableArray.Add("Country");
			tableArray.Add("ConsolStatus");
			tableArray.Add("ConsolType");
			tableArray.Add("CustomMode");
			tableArray.Add("CustomType");
			tableArray.Add("ExchangeDirection");
			tableArray.Add("FeeType");
			tableArray.Add("FundStatus");
			tableArray.Add("FundType");
			tableArray.Add("HelperCodeType");
			tableArray.Add("Line");
			tableArray.Add("InterfaceStatus");
			tableArray.Add("InterfaceType");
			tableArray.Add("InvoiceType");
			tableArray.Add("JobBLType");
			tableArray.Add("JobFileStatus");
			tableArray.Add("JobFileType");
			tableArray.Add("JobClassify");
			tableArray.Add("JobMode");
			tableArray.Add("JobSource");
			tableArray.Add("JobStatus");
			tableArray.Add("JobTruckStatus");
			tableArray.Add("JobDocType");
			tableArray.Add("MsnMsgStatus");
			tableArray.Add("NoticeStatus");
			tableArray.Add("NoticeType");
			tableArray.Add("OperatorType");
			tableArray.Add("OriginType");
			tableArray.Add("OrderFormStatus");
			tableArray.Add("PackType");
			tableArray.Add("PayMode");
			tableArray.Add("PayCondition");
			tableArray.Add("PropertyType");
			tableArray.Add("PreJobSource");
			tableArray.Add("PreJobStatus");
			tableArray.Add("Region");
			tableArray.Add("RemindItemType");
			tableArray.Add("StatType");
			tableArray.Add("TaxInvoiceStatus");
			tableArray.Add("TaxInvoiceType");
			tableArray.Add("TransitItem");
			tableArray.Add("TransitMode");
			tableArray.Add("TransitType");
			tableArray.Add("TruckMode");
            tableArray.Add("Week");
			tableArray.Add("Vessel");
			tableArray.Add("CJobLogType");
			tableArray.Add("CJobSite");
			tableArray.Add("CJobStatus");
			tableArray.Add("CJobType");
			tableArray.Add("SActivityWay");
			tableArray.Add("SArea");
			tableArray.Add("SClueStatus");
			tableArray.Add("SCustomerStatus");
			tableArray.Add("SCustomerType");
			tableArray.Add("SGoodsType");
			tableArray.Add("SLevelType");
			tableArray.Add("SOpportunityResult");
			tableArray.Add("SResourceType");
			tableArray.Add("SResourceStatus");
			tableArray.Add("STrade");
			tableArray.Add("SROStatus");
			tableArray.Add("SActivityStatus");
			tableArray.Add("SCustomerStage");
			tableArray.Add("SAnalysisContent");
			tableArray.Add("SPlansStatus");
			tableArray.Add("SMissionStatus");
			tableArray.Add("SFreightApplyStatus");
			tableArray.Add("SContractStatus");
			tableArray.Add("SRateStatus");
			tableArray.Add("SQuoteStatus");
			tableArray.Add("SRateLevel");
			tableArray.Add("SQuoteType");			
			tableArray.Add("OfficialFileType");
			tableArray.Add("EBookingStatus");
			tableArray.Add("TJobMode");
      tableArray.Add("TJobStatus");
			tableArray.Add("TJobType");
			tableArray.Add("TRegion");
      tableArray.Add("TFeeType");
      tableArray.Add("TTruckSourceStatus");
			tableArray.Add("TTruckStatus");
      tableArray.Add("FTFeeType");
      tableArray.Add("FTJobStatus");
			tableArray.Add("FTPayMode");
			tableArray.Add("FTTransitItem");
			tableArray.Add("FTTransitMode");
			tableArray.Add("FTJobMode");
			tableArray.Add("HKEFeeType");
			tableArray.Add("HKEPayMode");
			tableArray.Add("HKEPickGoodsMode");
			tableArray.Add("HKEDispatchStatus");
			tableArray.Add("HKEOrderStatus");
			tableArray.Add("HKEGoodsStatus");
			tableArray.Add("HKERegion");
			return tableArray;
		}

		/// <summary>
		/// Code tables are added first, then the entity tables, in source order. Any exception from
		/// a load propagates unchanged and the partly filled DataSet is discarded, since nothing
		/// here catches it. Every table is copied before being added because a DataTable may belong
		/// to only one DataSet, and adding the loader's own table would throw an ArgumentException.
		/// </summary>
		public DataSet GetMemoryDB()
		{
			//定义临时变量至内存
			DataSet tmpDataSet = new DataSet();

			//增加代码表
			ArrayList tables = GetCodeTableDef();
			// One CodeTable lookup per name, so this loop alone runs 100 queries on each call.
			foreach (string tablename in tables)
			{
				CodeTableData code = new CodeTable().GetCodeTableByTableName(tablename);
                // The first table is taken by index and renamed to the code name. GetMemoryDBEx
                // reads the same result by the name "CodeTable", so without the rename every copy
                // would share that name and the second Add would fail with a duplicate name.
                DataTable dt = code.Tables[0].Copy();
                dt.TableName = tablename;
				tmpDataSet.Tables.Add(dt);
			}
			
            //增加-业务类型
            BusiTypeData BusiType;
            // The handle is disposed by the using block even if the load throws; the loaded data
            // object outlives it and is only read afterwards.
            using (DataAccess.BusiTypes busiTypeHandle = new DataAccess.BusiTypes())
            {
                // " WHERE 1 = 1 " is a condition that is always true, so every row is loaded; the
                // same string is passed to every loader below.
                BusiType = busiTypeHandle.LoadBusiTypeByCondition(" WHERE 1 = 1 ");
            }
            // Copy keeps the source table name, so the table is reachable as "BusiType" in the
            // result; the same holds for each entity table below, whose key name matches the name
            // used to read it.
            DataTable BusiTypeTable = BusiType.Tables["BusiType"].Copy();
            tmpDataSet.Tables.Add(BusiTypeTable);

            //增加-业务类型费用类型对应
            CFeeTypeData CFeeType;
            using (DataAccess.CFeeTypes cFeeTypeHandle = new DataAccess.CFeeTypes())
            {
                CFeeType = cFeeTypeHandle.LoadCFeeTypeByCondition(" WHERE 1 = 1 ");
            }
            DataTable CFeeTypeTable = CFeeType.Tables["CFeeType"].Copy();
            tmpDataSet.Tables.Add(CFeeTypeTable);

			//增加-标准柜子
            ContainerSizeData ContainerSize;
            using (DataAccess.ContainerSizes containerSizeHandle = new DataAccess.ContainerSizes())
            {
                ContainerSize = containerSizeHandle.LoadContainerSizeByCondition(" WHERE 1 = 1 ");
            }
			// Copied and added in one step without a local variable; the effect is the same as for
			// the other tables.
			tmpDataSet.Tables.Add(ContainerSize.Tables["ContainerSize"].Copy());
			
            //增加-分支银行
            BranchBankData BranchBank;
            using (DataAccess.BranchBanks branchBankHandle = new DataAccess.BranchBanks())
            {
                BranchBank = branchBankHandle.LoadBranchBankByCondition(" WHERE 1 = 1 ");
            }
            DataTable BranchBankTable = BranchBank.Tables["BranchBank"].Copy();
            tmpDataSet.Tables.Add(BranchBankTable);
			
            //增加-分支属性
            BranchPropertyData BranchProperty;
            using (DataAccess.BranchPropertys branchPropertyHandle = new DataAccess.BranchPropertys())
            {
                BranchProperty = branchPropertyHandle.LoadBranchPropertyByCondition(" WHERE 1 = 1 ");
            }
            DataTable BranchPropertyTable = BranchProperty.Tables["BranchProperty"].Copy();
            tmpDataSet.Tables.Add(BranchPropertyTable);
			
			//增加-分支机构
            BranchData Branch;
            using (DataAccess.Branchs branchHandle = new DataAccess.Branchs())
            {
                Branch = branchHandle.LoadBranchByCondition(" WHERE 1 = 1 ");
            }
            DataTable BranchTable = Branch.Tables["Branch"].Copy();
            tmpDataSet.Tables.Add(BranchTable);
			
			//增加-客户
            CoagentData Coagent;
            using (DataAccess.Coagents coagentHandle = new DataAccess.Coagents())
            {
                Coagent = coagentHandle.LoadCoagentByCondition(" WHERE 1 = 1 ");
            }
            DataTable CoagentTable = Coagent.Tables["Coagent"].Copy();
            tmpDataSet.Tables.Add(CoagentTable);
			
			//增加-汇率
            ExchangeRateData ExchangeRate;
            using (DataAccess.ExchangeRates exchangeRateHandle = new DataAccess.ExchangeRates())
            {
                ExchangeRate = exchangeRateHandle.LoadExchangeRateByCondition(" WHERE 1 = 1 ");
            }
            DataTable ExchangeRateTable = ExchangeRate.Tables["ExchangeRate"].Copy();
            tmpDataSet.Tables.Add(ExchangeRateTable);
			
			//增加--航线定义
			LineDefData LineDef;
			using (DataAccess.LineDefs lineDefHandle = new DataAccess.LineDefs())
			{
				LineDef = lineDefHandle.LoadLineDefByCondition(" WHERE 1 = 1 ");
			}
			DataTable LineDefTable = LineDef.Tables["LineDef"].Copy();
			tmpDataSet.Tables.Add(LineDefTable);
			
			//增加-货币
            MoneyTypeData MoneyType;
            using (DataAccess.MoneyTypes moneyTypeHandle = new DataAccess.MoneyTypes())
            {
                MoneyType = moneyTypeHandle.LoadMoneyTypeByCondition(" WHERE 1 = 1 ");
            }
            DataTable MoneyTypeTable = MoneyType.Tables["MoneyType"].Copy();
            tmpDataSet.Tables.Add(MoneyTypeTable);
			
			//增加-操作员
            OperatorData Operator;
            using (DataAccess.Operators operatorHandle = new DataAccess.Operators())
            {
                Operator = operatorHandle.LoadOperatorByCondition(" WHERE 1 = 1 ");
            }
            DataTable OperatorTable = Operator.Tables["Operator"].Copy();
            tmpDataSet.Tables.Add(OperatorTable);
			
			//增加-港口
            PortData Port;
            using (DataAccess.Ports portHandle = new DataAccess.Ports())
            {
                Port = portHandle.LoadPortByCondition(" WHERE 1 = 1 ");
            }
            DataTable PortTable = Port.Tables["Port"].Copy();
            tmpDataSet.Tables.Add(PortTable);
			
			//增加-角色
            RoleData Role;
            using (DataAccess.Roles roleHandle = new DataAccess.Roles())
            {
                Role = roleHandle.LoadRoleByCondition(" WHERE 1 = 1 ");
            }
            DataTable RoleTable = Role.Tables["Role"].Copy();
            tmpDataSet.Tables.Add(RoleTable);
			
			//增加-角色定义
            RoleDefData RoleDef;
            using (DataAccess.RoleDefs roleDefHandle = new DataAccess.RoleDefs())
            {
                RoleDef = roleDefHandle.LoadRoleDefByCondition(" WHERE 1 = 1 ");
            }
            DataTable RoleDefTable = RoleDef.Tables["RoleDef"].Copy();
            tmpDataSet.Tables.Add(RoleDefTable);
			
			//增加- 操作员角色
            OperatorRoleData OperatorRole;
            using (DataAccess.OperatorRoles operatorRoleHandle = new DataAccess.OperatorRoles())
            {
                OperatorRole = operatorRoleHandle.LoadOperatorRoleByCondition(" WHERE 1 = 1 ");
            }
            DataTable OperatorRoleTable = OperatorRole.Tables["OperatorRole"].Copy();
            tmpDataSet.Tables.Add(OperatorRoleTable);
			
			//增加-安全对象
            SecuObjData SecuObj;
            using (DataAccess.SecuObjs secuObjHandle = new DataAccess.SecuObjs())
            {
                SecuObj = secuObjHandle.LoadSecuObjByCondition(" WHERE 1 = 1 ");
            }
            DataTable SecuObjTable = SecuObj.Tables["SecuObj"].Copy();
            tmpDataSet.Tables.Add(SecuObjTable);
			
			//增加-堆场表
            StackData Stack;
            using (DataAccess.Stacks stackHandle = new DataAccess.Stacks())
            {
                Stack = stackHandle.LoadStackByCondition(" WHERE 1 = 1 ");
            }
            DataTable StackTable = Stack.Tables["Stack"].Copy();
            tmpDataSet.Tables.Add(StackTable);
			
			//增加-系统参数表
            SysParmData SysParm;
            using (DataAccess.SysParms sysParmHandle = new DataAccess.SysParms())
            {
                SysParm = sysParmHandle.LoadSysParmByCondition(" WHERE 1 = 1 ");
            }
            DataTable SysParmTable = SysParm.Tables["SysParm"].Copy();
            tmpDataSet.Tables.Add(SysParmTable);
			
			//增加-模板类型表
            TemplateTypeData TemplateType;
            using (DataAccess.TemplateTypes templateTypeHandle = new DataAccess.TemplateTypes())
            {
                TemplateType = templateTypeHandle.LoadTemplateTypeByCondition(" WHERE 1 = 1 ");
            }
            DataTable TemplateTypeTable = TemplateType.Tables["TemplateType"].Copy();
            tmpDataSet.Tables.Add(TemplateTypeTable);
			
			//增加-模板表
            TemplateData Template;
            using (DataAccess.Templates templateHandle = new DataAccess.Templates())
            {
                Template = templateHandle.LoadTemplateByCondition(" WHERE 1 = 1 ");
            }
            DataTable TemplateTable = Template.Tables["Template"].Copy();
            tmpDataSet.Tables.Add(TemplateTable);
			
			//增加-文本模板表
            TextTemplateData TextTemplate;
            using (DataAccess.TextTemplates textTemplateHandle = new DataAccess.TextTemplates())
            {
                TextTemplate = textTemplateHandle.LoadTextTemplateByCondition(" WHERE 1 = 1 ");
            }
            DataTable TextTemplateTable = TextTemplate.Tables["TextTemplate"].Copy();
            tmpDataSet.Tables.Add(TextTemplateTable);
			
			//增加-模板脚本表
            TemplateScriptData TemplateScript;
            using (DataAccess.TemplateScripts templateScriptHandle = new DataAccess.TemplateScripts())
            {
                TemplateScript = templateScriptHandle.LoadTemplateScriptByCondition(" WHERE 1 = 1 ");
            }
            DataTable TemplateScriptTable = TemplateScript.Tables["TemplateScript"].Copy();
            tmpDataSet.Tables.Add(TemplateScriptTable);
			
			//增加-文件配置
            FileConfigData FileConfig;
            using (DataAccess.FileConfigs fileConfigHandle = new DataAccess.FileConfigs())
            {
                FileConfig = fileConfigHandle.LoadFileConfigByCondition(" WHERE 1 = 1 ");
            }
            DataTable FileConfigTable = FileConfig.Tables["FileConfig"].Copy();
            tmpDataSet.Tables.Add(FileConfigTable);
			
			//增加-操作类型
            JobLogTypeData JobLogType;
            using (DataAccess.JobLogTypes jobLogTypeHandle = new DataAccess.JobLogTypes())
            {
                JobLogType = jobLogTypeHandle.LoadJobLogTypeByCondition(" WHERE 1 = 1 ");
            }
            DataTable JobLogTypeTable = JobLogType.Tables["JobLogType"].Copy();
			tmpDataSet.Tables.Add(JobLogTypeTable);
			
			//增加-作业类型费用类型对应
			CJobTypeFeeTypeData CJobTypeFeeType;
			// Unlike the loaders above, this handle type is named without the DataAccess prefix
			// and resolves through the using directives.
			using (CJobTypeFeeTypes cJobTypeFeeTypeHandle = new CJobTypeFeeTypes())
			{
				CJobTypeFeeType = cJobTypeFeeTypeHandle.LoadCJobTypeFeeTypeByCondition(" WHERE 1 = 1 ");
			}
			DataTable CJobTypeFeeTypeTable = CJobTypeFeeType.Tables["CJobTypeFeeType"].Copy();
			tmpDataSet.Tables.Add(CJobTypeFeeTypeTable);
			
			//增加--汽车信息
			HKETruckData HKETruck;
			using (HKETrucks hkeTruckHandle = new HKETrucks())
			{
				HKETruck = hkeTruckHandle.LoadHKETruckByCondition(" WHERE 1 = 1 ");
			}
			DataTable HKETruckTable = HKETruck.Tables["HKETruck"].Copy();
			tmpDataSet.Tables.Add(HKETruckTable);
			
			//增加-帮助码
            HelperCodeData HelperCode;
            using (DataAccess.HelperCodes helperCodeHandle = new DataAccess.HelperCodes())
            {
                HelperCode = helperCodeHandle.LoadHelperCodeByCondition(" WHERE 1 = 1 ");
            }
            DataTable HelperCodeTable = HelperCode.Tables["HelperCode"].Copy();
            tmpDataSet.Tables.Add(HelperCodeTable);

			// Loads every reminder item type value row, added under the name
			// "RemindItemTypeValue".
			RemindItemTypeValueData remind_type_value;
			using (DataAccess.RemindItemTypeValues remindItemTypeValueHandle = new DataAccess.RemindItemTypeValues())
			{
				remind_type_value = remindItemTypeValueHandle.LoadRemindItemTypeValueByCondition(" WHERE 1 = 1 ");
			}
			DataTable remind_type_value_table = remind_type_value.Tables["RemindItemTypeValue"].Copy();
			tmpDataSet.Tables.Add(remind_type_value_table);

            // The next four blocks load the check-list conditions, check lists, check-list
            // definitions and required fields in full, in that order.
            JobCheckListConditionData JobCheckListCondition;
            using (JobCheckListConditions jobCheckListConditionHandle = new JobCheckListConditions())
            {
                JobCheckListCondition = jobCheckListConditionHandle.LoadJobCheckListConditionByCondition(" WHERE 1 = 1 ");
            }
            DataTable JobCheckListConditionTable = JobCheckListCondition.Tables["JobCheckListCondition"].Copy();
            tmpDataSet.Tables.Add(JobCheckListConditionTable);
            
            JobCheckListData JobCheckList;
            using (JobCheckLists jobCheckListHandle = new JobCheckLists())
            {
                JobCheckList = jobCheckListHandle.LoadJobCheckListByCondition(" WHERE 1 = 1 ");
            }
            DataTable JobCheckListTable = JobCheckList.Tables["JobCheckList"].Copy();
            tmpDataSet.Tables.Add(JobCheckListTable);

            JobCheckListDefData JobCheckListDef;
            using (JobCheckListDefs jobCheckListDefHandle = new JobCheckListDefs())
            {
                JobCheckListDef = jobCheckListDefHandle.LoadJobCheckListDefByCondition(" WHERE 1 = 1 ");
            }
            DataTable JobCheckListDefTable = JobCheckListDef.Tables["JobCheckListDef"].Copy();
            tmpDataSet.Tables.Add(JobCheckListDefTable);

            RequiredFieldData RequiredField;
            using (RequiredFields requiredFieldHandle = new RequiredFields())
            {
                RequiredField = requiredFieldHandle.LoadRequiredFieldByCondition(" WHERE 1 = 1 ");
            }
            DataTable RequiredFieldTable = RequiredField.Tables["RequiredField"].Copy();
            tmpDataSet.Tables.Add(RequiredFieldTable);
			// The DataSet returned holds 100 code tables followed by the entity tables; nothing is
			// kept on this instance.
			return tmpDataSet;
		}

		/// <summary>
		/// memoryDBType is compared with ordinal, case-sensitive equality: "All" returns the full
		/// set from GetMemoryDB, "Agent" returns 11 tables (the PackType code table plus ten entity
		/// tables), and any other value, including null or "all", returns an empty DataSet.
		/// </summary>
		public DataSet GetMemoryDBEx(string memoryDBType)
		{
			//定义临时变量至内存
			DataSet tmpDataSet = new DataSet();

            // For "All" the empty DataSet created above is replaced by the one GetMemoryDB builds.
            if (memoryDBType == "All")
                tmpDataSet = GetMemoryDB();
            else if (memoryDBType == "Agent")
            {
                //增加代码表
                ArrayList tables = new ArrayList();
                // Only one code table is needed in this subset; the loop is kept in the same shape
                // as the full load.
                tables.Add("PackType");
                foreach (string tablename in tables)
                {
                    CodeTableData code = new CodeTable().GetCodeTableByTableName(tablename);
                    // Here the code table is read by the name "CodeTable" rather than by index,
                    // then renamed to its code name just as in the full load.
                    DataTable dt = code.Tables["CodeTable"].Copy();
                    dt.TableName = tablename;
                    tmpDataSet.Tables.Add(dt);
                }
				
                //增加-港口
                PortData Port;
                // The following blocks reuse the full load's loaders and the always-true
                // condition, so each table in the subset matches its counterpart in GetMemoryDB,
                // table name included.
                using (DataAccess.Ports portHandle = new DataAccess.Ports())
                {
                    Port = portHandle.LoadPortByCondition(" WHERE 1 = 1 ");
                }
                DataTable PortTable = Port.Tables["Port"].Copy();
                tmpDataSet.Tables.Add(PortTable);

                //增加-标准柜子
                ContainerSizeData ContainerSize;
                using (DataAccess.ContainerSizes containerSizeHandle = new DataAccess.ContainerSizes())
                {
                    ContainerSize = containerSizeHandle.LoadContainerSizeByCondition(" WHERE 1 = 1 ");
                }
                tmpDataSet.Tables.Add(ContainerSize.Tables["ContainerSize"].Copy());

                //增加-角色
                RoleData Role;
                using (DataAccess.Roles roleHandle = new DataAccess.Roles())
                {
                    Role = roleHandle.LoadRoleByCondition(" WHERE 1 = 1 ");
                }
                DataTable RoleTable = Role.Tables["Role"].Copy();
                tmpDataSet.Tables.Add(RoleTable);

                //增加-角色定义
                RoleDefData RoleDef;
                using (DataAccess.RoleDefs roleDefHandle = new DataAccess.RoleDefs())
                {
                    RoleDef = roleDefHandle.LoadRoleDefByCondition(" WHERE 1 = 1 ");
                }
                DataTable RoleDefTable = RoleDef.Tables["RoleDef"].Copy();
                tmpDataSet.Tables.Add(RoleDefTable);
				
                //增加- 操作员角色
                OperatorRoleData OperatorRole;
                using (DataAccess.OperatorRoles operatorRoleHandle = new DataAccess.OperatorRoles())
                {
                    OperatorRole = operatorRoleHandle.LoadOperatorRoleByCondition(" WHERE 1 = 1 ");
                }
                DataTable OperatorRoleTable = OperatorRole.Tables["OperatorRole"].Copy();
                tmpDataSet.Tables.Add(OperatorRoleTable);
				
                //增加-操作员
                OperatorData Operator;
                using (DataAccess.Operators operatorHandle = new DataAccess.Operators())
                {
                    Operator = operatorHandle.LoadOperatorByCondition(" WHERE 1 = 1 ");
                }
                DataTable OperatorTable = Operator.Tables["Operator"].Copy();
                tmpDataSet.Tables.Add(OperatorTable);
				
                //增加-安全对象
                SecuObjData SecuObj;
                using (DataAccess.SecuObjs secuObjHandle = new DataAccess.SecuObjs())
                {
                    SecuObj = secuObjHandle.LoadSecuObjByCondition(" WHERE 1 = 1 ");
                }
                DataTable SecuObjTable = SecuObj.Tables["SecuObj"].Copy();
                tmpDataSet.Tables.Add(SecuObjTable);

                //增加-系统参数表
                SysParmData SysParm;
                using (DataAccess.SysParms sysParmHandle = new DataAccess.SysParms())
                {
                    SysParm = sysParmHandle.LoadSysParmByCondition(" WHERE 1 = 1 ");
                }
                DataTable SysParmTable = SysParm.Tables["SysParm"].Copy();
                tmpDataSet.Tables.Add(SysParmTable);
				
                //增加-分支机构
                BranchData Branch;
                using (DataAccess.Branchs branchHandle = new DataAccess.Branchs())
                {
                    Branch = branchHandle.LoadBranchByCondition(" WHERE 1 = 1 ");
                }
                DataTable BranchTable = Branch.Tables["Branch"].Copy();
                tmpDataSet.Tables.Add(BranchTable);

                //增加-帮助码
                HelperCodeData HelperCode;
                using (DataAccess.HelperCodes helperCodeHandle = new DataAccess.HelperCodes())
                {
                    HelperCode = helperCodeHandle.LoadHelperCodeByCondition(" WHERE 1 = 1 ");
                }
                DataTable HelperCodeTable = HelperCode.Tables["HelperCode"].Copy();
                tmpDataSet.Tables.Add(HelperCodeTable);
            }
			// Empty for any type other than "All" or "Agent".
			return tmpDataSet;
		}

		/// <summary>
		/// dsOVLocal is the caller's earlier copy of the version table and may be null; dsOV is
		/// always replaced with the server's current versions, whichever branch runs. When
		/// dsOVLocal is null the full set is returned. Otherwise the result holds only the objects
		/// whose server version is newer, and it is empty when nothing changed.
		/// </summary>
		public DataSet GetMemoryDBEx2(DataSet dsOVLocal, ref DataSet dsOV)
		{
			//定义临时变量至内存
			DataSet tmpDataSet = new DataSet();

			// Assigned before the branch so that the caller receives the server versions even on a
			// full load, and can pass them back as dsOVLocal on a later call.
			dsOV = new ObjectVersion().GetObjectVersionByCondition(" WHERE 1=1");
			// With no local versions everything is treated as stale and the full set is loaded.
			if (dsOVLocal == null)
				tmpDataSet = this.GetMemoryDBEx("All");
			else
			{
				// Each server ObjectVersion row is checked on its own; the order of these rows
				// fixes the order of tables in the result.
				foreach (DataRow dr in dsOV.Tables["ObjectVersion"].Rows)
				{
					string strObjectName = GHelper.GetDBString(dr["ObjectName"]);
					int dsOVserverVer = GHelper.GetDBInt(dr["ObjectVersion"]);
					// Finds local rows with the same object name; only the first match is used.
					DataRow[] dsOVrow = dsOVLocal.Tables["ObjectVersion"].Select("ObjectName='" + strObjectName + "'");
					// An object missing locally gets -1, so any server version of 0 or more makes
					// it load.
					int dsOVLocalVer = dsOVrow.Length > 0 ? GHelper.GetDBInt(dsOVrow[0]["ObjectVersion"]) : -1;
					// Strictly greater: for example server 5 against local 3 reloads the object,
					// while 5 against 5, or a local version above the server's, skips it.
					if (dsOVserverVer > dsOVLocalVer)
					{
						switch (strObjectName)
						{
							// A "CodeTable" entry stands for every code table at once, so a newer
							// version reloads all 100 names from GetCodeTableDef, each under its
							// own code name.
							case "CodeTable":
								//增加代码表
								ArrayList tables = this.GetCodeTableDef();
								foreach (string tablename in tables)
								{
									CodeTableData code = new CodeTable().GetCodeTableByTableName(tablename);
									DataTable dt = code.Tables["CodeTable"].Copy();
									dt.TableName = tablename;
									tmpDataSet.Tables.Add(dt);
								}
								break;
							default:
								// Any other object name is loaded through a stored procedure whose
								// name is built from it: for example the object "Port" calls
								// "GetPortByCondition" with the always-true condition.
								DataSet ds;
								using (DataAccess.DBSyncs dbSyncHandle = new DataAccess.DBSyncs())
								{
									ds = dbSyncHandle.LoadDataSetBySPCondition(" WHERE 1=1", "Get" + strObjectName + "ByCondition");
								}
								// The first returned table is copied and renamed to the object
								// name, so the result's table names follow the ObjectVersion
								// entries. Two server rows with the same name, or an object named
								// like one of the code tables, would make Add throw a
								// duplicate-name exception.
								DataTable dt_ds = ds.Tables[0].Copy();
								dt_ds.TableName = strObjectName;
								tmpDataSet.Tables.Add(dt_ds);
								break;
						}
					}
				}
			}
			// The caller receives only the reloaded tables; the new versions to store for the next
			// comparison are already in dsOV.
			return tmpDataSet;
		}
	}
}
