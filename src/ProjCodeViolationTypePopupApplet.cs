namespace Welririx.CDR.Project
{
	using System;
	using Welririx.Core;
	using System.Data;
	using Welririx.Core.Data;
	using Welririx.Core.Data.Paging;
	using Welririx.Search;
	
	public class ProjCodeViolationTypePopupApplet : Welririx.Search.SearchApplet
	{
		public ProjCodeViolationTypePopupApplet()
		{
			this.DefaultTitle = "Code Violations";
		}  

		public override Result InitView()
		{
			// Each InitView overload writes onlyEffGroups, because PerformSearch casts it to bool
			// and would fail if it were left unset.
			this.SaveStateValue( "onlyEffGroups", false );
			return base.InitView(true, PagePath + "/ProjCodeViolationTypePopup.ascx");
		}
		
		public Result InitView(bool modal)
		{
			this.SaveStateValue( "onlyEffGroups", false );
			return base.InitView(modal, true, PagePath + "/ProjCodeViolationTypePopup.ascx");
		}
		
		public Result InitView(bool modal, bool onlyEffGroups)
		{
			this.SaveStateValue( "onlyEffGroups", onlyEffGroups );
			return base.InitView(modal, true, PagePath + "/ProjCodeViolationTypePopup.ascx");
		}

		//	passes the address type to filter code violations against
		public Result InitView( bool modal, string type, int key )
		{
			this.SaveStateValue( "type", type );
			this.SaveStateValue( "key", key );
			// An address type filter also turns on the group date filter, so only groups in effect
			// today are matched.
			this.SaveStateValue( "onlyEffGroups", true );
			return base.InitView( modal, true, PagePath + "/ProjCodeViolationTypePopup.ascx" );
		}

		protected override void CleanUpStateSettings()
		{
			base.CleanUpStateSettings();
			// Clears every key the InitView overloads write, so a later popup does not inherit a
			// type and key filter from an earlier one.
			this.ClearStateValue( "onlyEffGroups" );
			this.ClearStateValue( "type" );
			this.ClearStateValue( "key" );
		}
 
		protected override Result PerformSearch( DBOperativeCollection wheres, bool substitute )
		{
			Result res = Result.Success;
			Result dsRes = Result.Success;
			
			string od = "CDR.Project";
			string key = "CodeViolation";
			
			//	remove wheres on blank fields
			if( wheres == null )
				wheres = new DBOperativeCollection();
			else if( wheres.Count > 0 )
				if( wheres[ 0 ].Value != null && wheres[ 0 ].Value.ToString().Length == 0 )
					wheres.RemoveAt( 0 );

			if( wheres != null )
			{
				// A violation without a code is always excluded, even when no other filter
				// applies.
				wheres.Add( new IDOperativeByCommonID( od, key + ".Code", ComparisonOperator.NotEqual, "null" )  );
				
				//	Control is only added after panel is popped out
				string decoratedName = GetDecoratedName( "ckEffectiveOnly" );
				// Before the popup control exists, decoratedName is null and the in-effect filter
				// is applied by default.
				if( decoratedName == null || (bool)GetControlValue( decoratedName ) )
				{
					//	Only properly effectivly violations are returned
					DBOperativeCollection effDates = new DBOperativeCollection();
					effDates.Add( new IDOperativeByCommonID( od, key + ".EffectiveDate", ComparisonOperator.Is, "null")  );
					effDates.Add( new IDOperativeByCommonID( od, key + ".EffectiveDate", ComparisonOperator.LessThanEqual, ServerApplication.GetDateToday())  );
					// This nest reads as (EffectiveDate is null OR EffectiveDate <= today), joined
					// to the other wheres with AND. A missing date counts as already in effect.
					wheres.Add( new IDOpNestCollection( effDates, Concatinator.Or, Concatinator.And));

					//	Only properly expired violations are returned
					DBOperativeCollection expDates = new DBOperativeCollection();
					expDates.Add( new IDOperativeByCommonID( od, key + ".ExpireDate", ComparisonOperator.Is, "null")  );
					// A violation that expires today still matches, because the test is >= today.
					expDates.Add( new IDOperativeByCommonID( od, key + ".ExpireDate", ComparisonOperator.GreaterThanEqual, ServerApplication.GetDateToday())  );
					wheres.Add( new IDOpNestCollection( expDates, Concatinator.Or, Concatinator.And));
				}
				
				//	if a group has been spefified only its violations are returned
				if( (bool)GetStateValue( "onlyEffGroups" ) )
				{
					//	Only properly effectivly groups are violations returned
					DBOperativeCollection effGroups = new DBOperativeCollection();
					effGroups.Add( new IDOperativeByCommonID( od, key + ".CodeViolationGroup.EffectiveDate", ComparisonOperator.Is, "null")  );
					effGroups.Add( new IDOperativeByCommonID( od, key + ".CodeViolationGroup.EffectiveDate", ComparisonOperator.LessThanEqual, ServerApplication.GetDateToday())  );
					wheres.Add( new IDOpNestCollection( effGroups, Concatinator.Or, Concatinator.And));

					//	Only properly expired groups are returned
					DBOperativeCollection expGroups = new DBOperativeCollection();
					expGroups.Add( new IDOperativeByCommonID( od, key + ".CodeViolationGroup.ExpireDate", ComparisonOperator.Is, "null")  );
					expGroups.Add( new IDOperativeByCommonID( od, key + ".CodeViolationGroup.ExpireDate", ComparisonOperator.GreaterThanEqual, ServerApplication.GetDateToday())  );
					wheres.Add( new IDOpNestCollection( expGroups, Concatinator.Or, Concatinator.And));
				}
			
				//	if only violations for a specifc address type are required
				if( GetStateValue( "key" ) != null && GetStateValue( "type" ) != null )
				{
					//	The address addressType to filter violations on
					string addressType = (string)GetStateValue( "type" );
					// The key is saved as an int by InitView, so it is cast back to int here; a
					// value of any other type would throw.
					int addressTypeKey = (int)GetStateValue( "key" );

					DBOperativeCollection groupFilters = new DBOperativeCollection();
					DBOperativeCollection cols = new DBOperativeCollection();
	
					//	create fileters for this specific address
					groupFilters.Add( new IDOperativeByCommonID( od, addressType + "TypeCodeViolationGroup." + addressType + "Type." + addressType + "TypeKey", ComparisonOperator.Equal, addressTypeKey ) );
					// Selects only the group code column, which is why row[0] below is read as the
					// code.
					cols.Add( new IDOperativeByCommonID( od, addressType + "TypeCodeViolationGroup.CodeViolationGroup.Code" ) );

					//	sts up data sources to retrieve data
					DataSource ds = new DataSource();
					if (ds != null)
					{
						SchemaLoader sl = ServerApplication.GetSchemaLoader( CurrentUser.GetProvider() );
						CDBSchema schema = null;

						//	generates a new schema based on a filtered view of code violation groups
						dsRes = sl.GenerateSchemaByCommonID( od, addressType + "TypeCodeViolationGroup." + addressType + "Type", ref schema);
						if (dsRes.IsSuccess)
							dsRes = sl.AddToSchemaByCommonID( od, addressType + "TypeCodeViolationGroup.CodeViolationGroup", ref schema);
						if (!dsRes.IsSuccess)
						{
							OpenMessageBox("Unable to Generate Schema.");
							return dsRes;
						}

						dsRes = ds.Init( schema, CurrentUser.GetProvider());
						if( dsRes.IsSuccess )
						{
							//	return unique groups (codes) that are actually mapped to an address type
							DataSetPager paged = null;
							dsRes = ds.Select_AsSingleTable( cols, groupFilters, null, ref paged );
							// The groupFilters collection is reused, now holding one equality per mapped
							// group code.
							groupFilters.Clear();
							//	if data is found only code violation groups are returned
							if( dsRes.IsSuccess && !dsRes.IsNoDataFound )
							{
								foreach( DataRow row in paged.Tables[0].Rows )
								{
									string code = (string)row[0];
									groupFilters.Add( new IDOperativeByCommonID( od, key + ".CodeViolationGroup.Code", ComparisonOperator.Equal, code ) );
								}
								// The OR nest matches a violation whose group is any one of the
								// mapped codes.
								wheres.Add( new IDOpNestCollection( groupFilters, Concatinator.Or, Concatinator.And));

							}
							else
							{
								//	if nothing found nothing is returned
								wheres.Add( new IDOperativeByCommonID( od, key + ".CodeViolationGroup.Code", ComparisonOperator.Equal, "") );
							}
						} 
						else 
						{
							OpenMessageBox("Unable to intialize the data source.");
							return dsRes;
						}
					}
				}
				
				// When the group lookup finds no data, no base search is run and res stays
				// Success.
				if( !dsRes.IsNoDataFound )
					res = base.PerformSearch( wheres, substitute );
			}
			return res;
		}
	}
}
