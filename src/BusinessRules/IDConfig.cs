/*
 * Builds document numbers from per-type templates stored in the IDConfig table, and also reads,
 * searches and updates that table. A template row is found by IDName and holds literal text plus
 * tokens fenced by ^ signs. GetTemplateParts cuts out each ^...^ token, and NewID or either NextID
 * overload replaces each token in turn with the current year or month, the branch ID, a year taken
 * from a job number, a job number with a letter suffix, or a zero-padded counter from Seq. NewID
 * reads the counter through Seq.GetCurValue and adds one; NextID uses Seq.GetNextValue's result as
 * is, and its second overload passes the caller's SqlTransaction and SqlConnection on to Seq.
 * Every table lookup is a WHERE string built by concatenation, with SqlText doubling quotes in
 * embedded values.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using DormeVan.Common;
using DormeVan.SystemFrameworks;
using DormeVan.Common.Data;
using DormeVan.DataAccess;
namespace DormeVan.BusinessRules
{
	public class IDConfig
	{
		/// <summary>
		/// Doubles each single quote so the value can sit inside a '...' literal in the hand-built
		/// conditions below. Null becomes the empty string, so callers never concatenate null.
		/// </summary>
		private static string SqlText(string value)
		{
			return value == null ? "" : value.Replace("'", "''");
		}

		/// <summary>
		/// Recovers a four-character year from a job number by reading the JobID template, not the
		/// template of the ID being built. It works out where the ^YEAR token's text starts inside
		/// a finished job number and how many characters it has. It then returns "20" plus those
		/// characters. When no JobID row exists, it returns the current system year as four digits.
		/// </summary>
		private string GetJobYear(string jobID)
		{
			DataSet m_IDConfig = GetIDConfigByCondition(" WHERE IDName='JobID'");
			if ( m_IDConfig != null && m_IDConfig.Tables["IDConfig"].Rows.Count > 0 )
			{
				string configContent= GHelper.GetDBString(m_IDConfig.Tables["IDConfig"].Rows[0]["ConfigContent"]);
				
				int index = configContent.IndexOf("^YEAR");
				// Everything before ^YEAR is the part of the job number that comes ahead of the
				// year. The raw character offset in the template is only a first value for index
				// and is replaced by the printed length measured below.
				string yearSample=configContent.Substring(0,index);
				if(yearSample.Split('^') !=null && yearSample.Split('^').Length>0)
				{
					int sampleLength=0;
					// Each piece between ^ signs adds its printed width: a token such as
					// "BRANCHID/3" adds its declared 3, and a literal with no slash adds its own
					// length. Example: for the template "^BRANCHID/3^^YEAR/2^^SEQ/()/4^" the
					// pieces are "", "BRANCHID/3" and "", so the year starts at offset 3.
					foreach (string s in yearSample.Split('^'))
					{
						int i=s.IndexOf("/");
						if(i<0)	//不定长度
						{
							sampleLength=sampleLength+s.Length;
						}
						else	//定长度
						{
							string lens=s.Substring(i+1);
							sampleLength=sampleLength+System.Convert.ToInt32(lens);
						}
					}
					index=sampleLength;
				}
				// Reads the width after the first "/" following ^YEAR, up to the closing ^. In the
				// example, "^YEAR/2^" gives a width of 2. The ^YEAR token must therefore carry a
				// /n width, or the wrong text is parsed.
				int startIndex=configContent.IndexOf("/",configContent.IndexOf("^YEAR"))+1;
				int endIndex=configContent.IndexOf("^",startIndex);
				string yearLen=configContent.Substring(startIndex,endIndex-startIndex);
				int yearLength=System.Convert.ToInt32(yearLen);

				// With the example template, this takes the job number's characters at positions 3
				// and 4 and prefixes them with "20".
				string tempYear=jobID.Substring(index, yearLength);
				return("20"+tempYear);
			}
			else
			{
				return new SysParm().GetSysTime().Year.ToString("0000");
			}
		}
		/// <summary>
		/// Fills the template for IDName and returns the result. The counter shown is one more than
		/// the value Seq.GetCurValue reports. It returns "" when no template row is found, and
		/// returns the template unchanged when it has no ^...^ tokens. Parts are handled in
		/// template order, and each Replace swaps every occurrence of that exact token text, so a
		/// repeated token is filled on its first pass.
		/// </summary>
		public string NewID(string IDName,string jobID,string branchID)
		{
			string id="";
			DataSet m_IDConfig = GetIDConfigByCondition(" WHERE IDName='"+SqlText(IDName)+"'");
			if ( m_IDConfig != null && m_IDConfig.Tables["IDConfig"].Rows.Count > 0 )
			{
				#region return template of id
				//Read Id template

				string configContent = GHelper.GetDBString(m_IDConfig.Tables["IDConfig"].Rows[0]["ConfigContent"]);
				// Each entry keeps its ^ fences, so it can be used directly as the search text for
				// Replace.
				ArrayList templateParts = GetTemplateParts(configContent);
				if(templateParts!=null && templateParts.Count >= 1)
				{
					foreach (string byTemPart in templateParts)
					{
						string sTemp = byTemPart;
						sTemp = sTemp.Replace("^","");
						string fillZero = "";
						int len = 0;
						// A trailing "/n" gives the output width. For "SEQ/(YEAR)/4", len is 4,
						// fillZero is "0000" and sTemp becomes "SEQ". A token without a slash
						// keeps len 0 and an empty fillZero.
						int index = sTemp.LastIndexOf("/");
						if (index >= 0)	//SEQ类型没有长度类型
						{
							string sLen = sTemp.Substring(sTemp.LastIndexOf("/") + 1);
							len = System.Convert.ToInt32(sLen);

							for (int i = len; i > 0; i--)
							{
								fillZero += "0";
							}

							sTemp = sTemp.Substring(0, sTemp.IndexOf("/"));
						}
						// Token names not listed here match no case, so those tokens stay in the
						// result with their ^ signs.
						switch (sTemp)
						{
							case "JOBYEAR":								
								string jobYear = this.GetJobYear(jobID );								
								// GetJobYear returns "20" plus two characters, or the four-digit
								// system year, so characters 2 and 3 give the two-digit year.
								jobYear = jobYear.Substring(2,2);
								configContent = configContent.Replace(byTemPart, jobYear);
								break;
							case "YEAR":
								string year = new SysParm().GetSysTime().Year.ToString("0000");
								// Keeps the last len digits of the four-digit year: /2 gives the
								// last two digits and /4 the whole year. With no width (len 0),
								// the start index is 4 and the token becomes an empty string.
								string yr = year.Substring(year.Length - len);
								configContent = configContent.Replace(byTemPart, yr);
								break;
							case "MONTH":
							{
								string month = new SysParm().GetSysTime().Month.ToString("00");
								configContent = configContent.Replace(byTemPart, month);
								break;
							}
							case "BRANCHID":
							{
								configContent = configContent.Replace(byTemPart, branchID);
								break;
							}
							// Counts existing rows whose number starts with jobID: printed House
							// BL files for BLNo, or invoices of the same type for DebitNo and
							// CreditNo. Lookups are defined only for these three names.
							case "JOBIDSEQ":
							{
								DataSet ds=null;
								int count=0;
								switch(IDName)
								{
									case "BLNo":
										ds=new JobFile().GetJobFileByCondition(" WHERE FileNo LIKE '"+SqlText(jobID)+"%' AND JobFileTypeID='HouseBL' AND JobFileCatalogID='Print'");
										break;

									case "DebitNo":
									case "CreditNo":
										Account account=new Account();
										ds=account.GetAccountByCondition(" WHERE InvoiceTypeID='"+SqlText(IDName)+"' AND InvoiceNo LIKE '"+SqlText(jobID)+"%'");
										break;
									default:																			
										break;
								}
								count=ds.Tables[0].Rows.Count;
								
								string[] arrLetters = {"A","B","C","D","E","F","G","H","I","J","K","L","M","N","O","P","Q","R","S","T","U","V","W","X","Y","Z"};
								// No earlier rows gives the bare job number. Otherwise the count
								// picks a suffix letter: one earlier row gives jobID + "A", two
								// give jobID + "B", and so on.
								if ( count == 0 )
								{										
									configContent = configContent.Replace(byTemPart, jobID);
								}
								else
								{										
									configContent = configContent.Replace(byTemPart, jobID+arrLetters[ count-1 ]);
								}
								break;
							}
							case "SEQ":
								// Reduces "SEQ/(YEAR,BRANCHID)/4" to "YEAR,BRANCHID" by stripping
								// the fences, the "SEQ/(" prefix and the ")/4" suffix. This relies
								// on len being the same number written after the closing
								// parenthesis.
								sTemp = byTemPart.Replace("^","");
								sTemp=sTemp.Replace("SEQ/(","");
								sTemp=sTemp.Replace(")/"+len.ToString(),"");
								string[] seqs=sTemp.Split(',');
								int seqValue=0;
								// Splitting "" yields one empty element, not zero, so the
								// empty-string test is what sends "SEQ/()/n" to the counter keyed
								// by IDName alone.
								if(sTemp=="" || seqs.Length==0)
								{
									seqValue=new Seq().GetCurValue(IDName);
								}
								else if(seqs.Length==1)
								{
									// Each key name is swapped for its current value: YEAR for
									// four digits, MONTH for two, BRANCHID for branchID, and
									// JOBYEAR for the full four-character job year. Any other text
									// is passed on literally as a counter key. Only one to three
									// keys have a matching Seq call. With more keys, no branch
									// runs and seqValue stays 0.
									switch(seqs[0])
									{
										case "YEAR":
											seqs[0]=new SysParm().GetSysTime().Year.ToString("0000");
											break;
										case "MONTH":
											seqs[0]=new SysParm().GetSysTime().Month.ToString("00");
											break;
										case "BRANCHID":
											seqs[0]=branchID;
											break;
										case "JOBYEAR":
											seqs[0]=GetJobYear(jobID);
											break;
									}
									seqValue=new Seq().GetCurValue(IDName,seqs[0]);								
								}
								else if(seqs.Length==2)
								{
									int i=0;
									foreach(string s in seqs)
									{
										switch(s)
										{
											case "YEAR":
												seqs[i]=new SysParm().GetSysTime().Year.ToString("0000");
												break;
											case "MONTH":
												seqs[i]=new SysParm().GetSysTime().Month.ToString("00");
												break;
											case "BRANCHID":
												seqs[i]=branchID;
												break;
											case "JOBYEAR":
												seqs[i]=GetJobYear(jobID);
												break;
										}
										i++;
									}
									seqValue=new Seq().GetCurValue(IDName,seqs[0],seqs[1]);								
								}
								else if(seqs.Length==3)
								{
									int i=0;
									foreach(string s in seqs)
									{
										switch(s)
										{
											case "YEAR":
												seqs[i]=new SysParm().GetSysTime().Year.ToString("0000");
												break;
											case "MONTH":
												seqs[i]=new SysParm().GetSysTime().Month.ToString("00");
												break;
											case "BRANCHID":
												seqs[i]=branchID;
												break;
											case "JOBYEAR":
												seqs[i]=GetJobYear(jobID);
												break;
										}
										i++;
									}
									seqValue=new Seq().GetCurValue(IDName,seqs[0],seqs[1],seqs[2]);								
								}
								// The counter read by GetCurValue is advanced by one here, so the
								// printed number is the one after the value Seq reports.
								seqValue++;
								// The zero string acts as a custom numeric format: 7 with "0000"
								// prints "0007". A value wider than the format is printed in full,
								// so 12345 stays "12345". An empty format prints the plain number.
								string sSeq = seqValue.ToString(fillZero);
								configContent = configContent.Replace(byTemPart, sSeq);
								break;
						}
					}
				}
				id=configContent;
				#endregion
			}
			return id;
		}

		/// <summary>
		/// Same template walk as NewID, except the counter comes from Seq.GetNextValue and is
		/// printed without adding one.
		/// </summary>
		public string NextID(string IDName,string jobID,string branchID)
		{
			string id="";
			DataSet m_IDConfig = GetIDConfigByCondition(" WHERE IDName='"+SqlText(IDName)+"'");
			if ( m_IDConfig != null && m_IDConfig.Tables["IDConfig"].Rows.Count > 0 )
			{
				#region return template of id
				//Read Id template

				string configContent = GHelper.GetDBString(m_IDConfig.Tables["IDConfig"].Rows[0]["ConfigContent"]);
				ArrayList templateParts = GetTemplateParts(configContent);

				if(templateParts!=null && templateParts.Count >= 1)
				{
					foreach (string byTemPart in templateParts)
					{
						string sTemp = byTemPart;
						sTemp = sTemp.Replace("^","");
						string fillZero = "";
						int len = 0;
						int index = sTemp.LastIndexOf("/");
						if (index >= 0)	//SEQ类型没有长度类型
						{
							string sLen = sTemp.Substring(sTemp.LastIndexOf("/") + 1);
							len = System.Convert.ToInt32(sLen);

							for (int i = len; i > 0; i--)
							{
								fillZero += "0";
							}

							sTemp = sTemp.Substring(0, sTemp.IndexOf("/"));
						}
						switch (sTemp)
						{
							case "JOBYEAR":
								string jobYear = this.GetJobYear(jobID);
								jobYear=jobYear.Substring(2,2);
								configContent = configContent.Replace(byTemPart, jobYear);
								break;
							case "YEAR":
								string year = new SysParm().GetSysTime().Year.ToString("0000");
								string yr = year.Substring(year.Length - len);
								configContent = configContent.Replace(byTemPart, yr);
								break;
							case "MONTH":
							{
								string month = new SysParm().GetSysTime().Month.ToString("00");
								configContent = configContent.Replace(byTemPart, month);
								break;
							}
							case "BRANCHID":
							{
								configContent = configContent.Replace(byTemPart, branchID);
								break;
							}
							case "JOBIDSEQ":
							{
								DataSet ds=null;
								int count=0;
								switch(IDName)
								{
									case "BLNo":
										ds=new JobFile().GetJobFileByCondition(" WHERE FileNo LIKE '"+SqlText(jobID)+"%' AND JobFileTypeID='HouseBL' AND JobFileCatalogID='Print'");
										break;

									case "DebitNo":
									case "CreditNo":
										Account account=new Account();
										ds=account.GetAccountByCondition(" WHERE InvoiceTypeID='"+SqlText(IDName)+"' AND InvoiceNo LIKE '"+SqlText(jobID)+"%'");
										break;
									default:																			
										break;
								}
								count=ds.Tables[0].Rows.Count;
								
								string[] arrLetters = {"A","B","C","D","E","F","G","H","I","J","K","L","M","N","O","P","Q","R","S","T","U","V","W","X","Y","Z"};
								if ( count == 0 )
								{										
									configContent = configContent.Replace(byTemPart, jobID);
								}
								else
								{										
									configContent = configContent.Replace(byTemPart, jobID+arrLetters[ count-1 ]);
								}
								break;
							}
							case "SEQ":
								sTemp = byTemPart.Replace("^","");
								sTemp=sTemp.Replace("SEQ/(","");
								sTemp=sTemp.Replace(")/"+len.ToString(),"");
								string[] seqs=sTemp.Split(',');
								int seqValue=0;
								if(sTemp==""|| seqs.Length==0)
								{
									seqValue=new Seq().GetNextValue(IDName);
								}
								else if(seqs.Length==1)
								{
									switch(seqs[0])
									{
										case "YEAR":
											seqs[0]=new SysParm().GetSysTime().Year.ToString("0000");
											break;
										case "MONTH":
											seqs[0]=new SysParm().GetSysTime().Month.ToString("00");
											break;
										case "BRANCHID":
											seqs[0]=branchID;
											break;
										case "JOBYEAR":
											seqs[0]=GetJobYear(jobID);
											break;
									}
									seqValue=new Seq().GetNextValue(IDName,seqs[0]);								
								}
								else if(seqs.Length==2)
								{
									int i=0;
									foreach(string s in seqs)
									{
										switch(s)
										{
											case "YEAR":
												seqs[i]=new SysParm().GetSysTime().Year.ToString("0000");
												break;
											case "MONTH":
												seqs[i]=new SysParm().GetSysTime().Month.ToString("00");
												break;
											case "BRANCHID":
												seqs[i]=branchID;
												break;
											case "JOBYEAR":
												seqs[i]=GetJobYear(jobID);
												break;
										}
										i++;
									}
									seqValue=new Seq().GetNextValue(IDName,seqs[0],seqs[1]);								
								}
								else if(seqs.Length==3)
								{
									int i=0;
									foreach(string s in seqs)
									{
										switch(s)
										{
											case "YEAR":
												seqs[i]=new SysParm().GetSysTime().Year.ToString("0000");
												break;
											case "MONTH":
												seqs[i]=new SysParm().GetSysTime().Month.ToString("00");
												break;
											case "BRANCHID":
												seqs[i]=branchID;
												break;
											case "JOBYEAR":
												seqs[i]=GetJobYear(jobID);
												break;
										}
										i++;
									}
									seqValue=new Seq().GetNextValue(IDName,seqs[0],seqs[1],seqs[2]);								
								}
								string sSeq = seqValue.ToString(fillZero);
								configContent = configContent.Replace(byTemPart, sSeq);
								break;
						}
					}
				}
				id=configContent;
				#endregion
			}
			return id;
		}

		/// <summary>
		/// Same template walk as the other NextID overload, with tx and conn handed to every
		/// Seq.GetNextValue call. The IDConfig, job-year, JobFile and Account lookups in this
		/// method are made without them.
		/// </summary>
		public string NextID(string IDName,string jobID,string branchID,SqlTransaction tx,SqlConnection conn)
		{
			string id="";
			DataSet m_IDConfig = GetIDConfigByCondition(" WHERE IDName='"+SqlText(IDName)+"'");
			if ( m_IDConfig != null && m_IDConfig.Tables["IDConfig"].Rows.Count > 0 )
			{
				#region return template of id
				//Read Id template

				string configContent = GHelper.GetDBString(m_IDConfig.Tables["IDConfig"].Rows[0]["ConfigContent"]);
				ArrayList templateParts = GetTemplateParts(configContent);
				if(templateParts!=null && templateParts.Count >= 1)
				{
					foreach (string byTemPart in templateParts)
					{
						string sTemp = byTemPart;
						sTemp = sTemp.Replace("^","");
						string fillZero = "";
						int len = 0;
						int index = sTemp.LastIndexOf("/");
						if (index >= 0)	//SEQ类型没有长度类型
						{
							string sLen = sTemp.Substring(sTemp.LastIndexOf("/") + 1);
							len = System.Convert.ToInt32(sLen);

							for (int i = len; i > 0; i--)
							{
								fillZero += "0";
							}

							sTemp = sTemp.Substring(0, sTemp.IndexOf("/"));
						}
						switch (sTemp)
						{
							case "JOBYEAR":								
								string jobYear = this.GetJobYear(jobID );								
								jobYear = jobYear.Substring(2,2);
								configContent = configContent.Replace(byTemPart, jobYear);
								break;
							case "YEAR":
								string year = new SysParm().GetSysTime().Year.ToString("0000");
								string yr = year.Substring(year.Length - len);
								configContent = configContent.Replace(byTemPart, yr);
								break;
							case "MONTH":
							{
								string month = new SysParm().GetSysTime().Month.ToString("00");
								configContent = configContent.Replace(byTemPart, month);
								break;
							}
							case "BRANCHID":
							{
								configContent = configContent.Replace(byTemPart, branchID);
								break;
							}
							case "JOBIDSEQ":
							{
								DataSet ds=null;
								int count=0;
								switch(IDName)
								{
									case "BLNo":
										ds=new JobFile().GetJobFileByCondition(" WHERE FileNo LIKE '"+SqlText(jobID)+"%' AND JobFileTypeID='HouseBL' AND JobFileCatalogID='Print'");
										break;

									case "DebitNo":
									case "CreditNo":
										Account account=new Account();
										ds=account.GetAccountByCondition(" WHERE InvoiceTypeID='"+SqlText(IDName)+"' AND InvoiceNo LIKE '"+SqlText(jobID)+"%'");
										break;
									default:																			
										break;
								}
								count=ds.Tables[0].Rows.Count;
								
								string[] arrLetters = {"A","B","C","D","E","F","G","H","I","J","K","L","M","N","O","P","Q","R","S","T","U","V","W","X","Y","Z"};
								if ( count == 0 )
								{										
									configContent = configContent.Replace(byTemPart, jobID);
								}
								else
								{										
									configContent = configContent.Replace(byTemPart, jobID+arrLetters[ count-1 ]);
								}
								break;
							}
							case "SEQ":
								sTemp = byTemPart.Replace("^","");
								sTemp=sTemp.Replace("SEQ/(","");
								sTemp=sTemp.Replace(")/"+len.ToString(),"");
								string[] seqs=sTemp.Split(',');
								int seqValue=0;
								if(sTemp=="" || seqs.Length==0)
								{
									seqValue=new Seq().GetNextValue(IDName,tx,conn);
								}
								else if(seqs.Length==1)
								{
									switch(seqs[0])
									{
										case "YEAR":
											seqs[0]=new SysParm().GetSysTime().Year.ToString("0000");
											break;
										case "MONTH":
											seqs[0]=new SysParm().GetSysTime().Month.ToString("00");
											break;
										case "BRANCHID":
											seqs[0]=branchID;
											break;
										case "JOBYEAR":
											seqs[0]=GetJobYear(jobID);
											break;
									}
									seqValue=new Seq().GetNextValue(IDName,seqs[0],tx,conn);								
								}
								else if(seqs.Length==2)
								{
									int i=0;
									foreach(string s in seqs)
									{
										switch(s)
										{
											case "YEAR":
												seqs[i]=new SysParm().GetSysTime().Year.ToString("0000");
												break;
											case "MONTH":
												seqs[i]=new SysParm().GetSysTime().Month.ToString("00");
												break;
											case "BRANCHID":
												seqs[i]=branchID;
												break;
											case "JOBYEAR":
												seqs[i]=GetJobYear(jobID);
												break;
										}
										i++;
									}
									seqValue=new Seq().GetNextValue(IDName,seqs[0],seqs[1],tx,conn);								
								}
								else if(seqs.Length==3)
								{
									int i=0;
									foreach(string s in seqs)
									{
										switch(s)
										{
											case "YEAR":
												seqs[i]=new SysParm().GetSysTime().Year.ToString("0000");
												break;
											case "MONTH":
												seqs[i]=new SysParm().GetSysTime().Month.ToString("00");
												break;
											case "BRANCHID":
												seqs[i]=branchID;
												break;
											case "JOBYEAR":
												seqs[i]=GetJobYear(jobID);
												break;
										}
										i++;
									}
									seqValue=new Seq().GetNextValue(IDName,seqs[0],seqs[1],seqs[2],tx,conn);								
								}
								string sSeq = seqValue.ToString(fillZero);
								configContent = configContent.Replace(byTemPart, sSeq);
								break;
						}
					}
				}
				id=configContent;
				#endregion
			}
			return id;
		}

		/// <summary>
		/// Pairs ^ signs from the left and returns each fenced token with its fences, in template
		/// order. Example: "AB^YEAR/2^-^SEQ/()/4^" yields "^YEAR/2^" and "^SEQ/()/4^", and the
		/// literals "AB" and "-" are skipped. A final unpaired ^ ends the loop, and a template with
		/// no ^ gives an empty list.
		/// </summary>
		private ArrayList GetTemplateParts(string configContent)
		{
			ArrayList partList = new ArrayList();
			int startIndex = configContent.IndexOf("^",0);
			int endIndex = startIndex;
			while(startIndex >= 0 && startIndex < configContent.Length)
			{
				endIndex = configContent.IndexOf("^",startIndex + 1);
				if(endIndex < 0)
				{
					break;
				}
				string part = configContent.Substring(startIndex,endIndex - startIndex + 1);
				partList.Add(part);
				// The search restarts after the closing ^, so adjacent tokens like "^A^^B^" are
				// read as two tokens and not as "^^".
				startIndex = configContent.IndexOf("^",endIndex + 1);
				endIndex = startIndex;
			}
			
			return partList;
		}
		/// <summary>
		/// Loads one IDConfig record by its ID through an IDConfigs instance that is disposed
		/// before returning. When the loader returns null, an empty IDConfigData is returned, so
		/// callers get a non-null result.
		/// </summary>
		public IDConfigData GetIDConfigByIDConfigID(string id) 
		{
		    try
		    {
				IDConfigData m_IDConfigData;	
				using (IDConfigs m_IDConfig = new IDConfigs())
				{
					m_IDConfigData = m_IDConfig.LoadIDConfigByIDConfigID(id);	
				}
				if(m_IDConfigData == null)
				{
					m_IDConfigData = new IDConfigData();
				}
				return m_IDConfigData;
			}
			catch(Exception ex)
			{
				throw ex;
			}
		}

		/// <summary>
		/// Passes the condition text straight to the loader, so callers must supply a full clause
		/// such as " WHERE IDName='JobID'" with any values already quoted. As with the lookup by
		/// ID, null is replaced by an empty IDConfigData.
		/// </summary>
		public IDConfigData GetIDConfigByCondition(string condition)
		{
		    try
		    {
				IDConfigData m_IDConfigData;	
				using (IDConfigs m_IDConfig = new IDConfigs())
				{
					m_IDConfigData = m_IDConfig.LoadIDConfigByCondition(condition);	
				}
				if(m_IDConfigData == null)
				{
					m_IDConfigData = new IDConfigData();
				}
				return m_IDConfigData;
			}				
			catch(Exception ex)
			{
				throw ex;
			}
		}

		/// <summary>
		/// Searches for queryFactor as a substring of IDConfigID or Memo. For "JOB", the clause is
		/// "WHERE (IDConfigID LIKE '%JOB%' OR Memo LIKE '%JOB%')".
		/// </summary>
		public IDConfigData QueryIDConfig(string queryFactor, string secuString)
		{
			string strLIKE = " LIKE '%" + SqlText(queryFactor) + "%'";
			string extCondition = "IDConfigID" + strLIKE;
			extCondition += " OR " + "Memo" + strLIKE;
			extCondition = "WHERE (" + extCondition + ")";
			// The two LIKE tests are bracketed so the extra filter applies to both. secuString is
			// appended verbatim and is not quoted by SqlText.
			if(secuString != null && secuString != "")
			{
				extCondition = extCondition + " AND " + secuString;
			}
			IDConfigData m_IDConfig = new IDConfig().GetIDConfigByCondition(extCondition);
			return m_IDConfig;
		}

		/// <summary>
		/// Asserts that the data set is not null, then hands it to IDConfigs.UpdateIDConfig and
		/// returns its result. The loader is disposed when the using block exits, including when
		/// the update throws.
		/// </summary>
		public bool Update(DataSet idconfigData)
		{
			ApplicationAssert.CheckCondition(idconfigData != null, "idconfigData can't be null", ApplicationAssert.LineNumber);
		    try
		    {
				using (IDConfigs m_IDConfig = new IDConfigs())
				{
					return m_IDConfig.UpdateIDConfig(idconfigData);
				}
			}
			catch(Exception ex)
			{
				throw ex;
			}
		}
	}
}
