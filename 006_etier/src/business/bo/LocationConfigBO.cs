/*
 * Manages a three-level area hierarchy keyed by code prefixes: two characters name a province,
 * four a city and six a county. It holds one province, one city and one county business object,
 * looks names up through them, and merges the results into flat views with the columns 区域码, 省名称,
 * 城市名称 and 县名称. Retrieve, Update and Delete work from LocationCode and the name properties. Errors
 * from the inner objects are re-raised through this object's FireBusinessError, which is also
 * wired to logging.
 */
using System;
using System.Data;

namespace etier.business.bo
{
	public class LocationConfigBO:etier.business.bi.LocationConfigBI
	{
		public event BusinessErrorEventHandler FireBusinessError;
		
		public LocationConfigBO()
		{
			cityBI=new CityBO();
			countyBI=new CountyBO();
			provinceBI=new ProvinceBO();

			// With forwarding, one listener on this object hears failures from all three inner
			// objects.
			cityBI.FireBusinessError+=new BusinessErrorEventHandler(	BI_FireBusinessError);
			countyBI.FireBusinessError+=new BusinessErrorEventHandler(	BI_FireBusinessError);
			provinceBI.FireBusinessError+=new BusinessErrorEventHandler(BI_FireBusinessError);
			// Also makes sure a handler exists, so raising the event never meets a null delegate.
			FireBusinessError+=new BusinessErrorEventHandler(OnFireBusinessError);
		}

		//try to add this BI to logging
		protected void OnFireBusinessError(Object sender,BusinessErrorEventArgs e)
		{
			Log.AddLog(e.ErrMsg);
		}


		protected void ProcessException(string strOperateInfo,Exception ex)
		{
			this.FireBusinessError(this,new BusinessErrorEventArgs(ex.Message,strOperateInfo));
		}

		etier.business.bi.CityBI cityBI;
		etier.business.bi.CountyBI countyBI;
		etier.business.bi.ProvinceBI provinceBI;

		private string cityname;

		public string CityName
		{
			get
			{
				return cityname;
			}
			set
			{
				cityname=value;
			}
		}

		private string countyname;

		public string CountyName
		{
			get
			{
				return countyname;
			}
			set
			{
				countyname=value;
			}
		}

		private string code;

		public string LocationCode
		{
			get
			{
				return code;
			}
			set
			{
				code=value;
			}
		}

		private string provincename;

		public string ProvinceName
		{
			get
			{
				return provincename;
			}
			set
			{
				provincename=value;
			}
		}

		public DataView GetAllLocations()
		{
			// A null condition returns all counties; column 0 is taken as the six-character code
			// and column 1 as the county name.
			DataView dvCounty=countyBI.QueryByCondition(null);

			DataTable dtAll=new DataTable("v_location");
			dtAll.Columns.Add("区域码");
			dtAll.Columns.Add("省名称");
			dtAll.Columns.Add("城市名称");
			dtAll.Columns.Add("县名称");

			// The last prefixes are remembered so a lookup runs only when a prefix changes.
			// Example: codes 110101, 110102 and 120101 trigger two province lookups and two city
			// lookups instead of three each.
			string lastCityID=null;
			string lastProvinceID=null;

			for(int i=0;i<dvCounty.Count;i++)
			{
				//取得省名
				if(!dvCounty[i][0].ToString().Substring(0,2).Equals(lastProvinceID))
				{
					lastProvinceID=dvCounty[i][0].ToString().Substring(0,2);
					provinceBI.PROVINCEID=lastProvinceID;
					provinceBI.Retrieve();

					// These lookups also overwrite ProvinceName and CityName, which end up holding
					// the names for the last row.
					this.provincename=provinceBI.PROVINCENAME;
				}
				//获取城市名称
				if(!dvCounty[i][0].ToString().Substring(0,4).Equals(lastCityID))
				{
					lastCityID=dvCounty[i][0].ToString().Substring(0,4);
					cityBI.CITYID=lastCityID;
					cityBI.Retrieve();
					this.cityname=cityBI.CITYNAME;
				}
				dtAll.Rows.Add(new object[]{dvCounty[i][0].ToString(),provincename,cityname,dvCounty[i][1].ToString()});
			}
			return dtAll.DefaultView;	
		}

		public DataView GetLocationsByCityCode(string strCityCode)
		{
			if(strCityCode==null||strCityCode.Length!=4)
			{
				// The message text is passed as the sender, and the event args carry only the
				// operation description.
				this.FireBusinessError("城市的区域码必须为四位！",new BusinessErrorEventArgs("查询区域信息失败！"));
				return null;
			}
			provinceBI.PROVINCEID=strCityCode.Substring(0,2);
			provinceBI.Retrieve();
			this.provincename=provinceBI.PROVINCENAME;

			cityBI.CITYID=strCityCode;
			cityBI.Retrieve();
			this.cityname=cityBI.CITYNAME;

			// Counties are matched by prefix after quotes are doubled; every row shares the
			// province and city names looked up once above.
			DataView dvCounty=countyBI.QueryByCondition("countyid like '"+strCityCode.Replace("'","''")+"%'");

			DataTable dtAll=new DataTable("v_location");
			dtAll.Columns.Add("区域码");
			dtAll.Columns.Add("省名称");
			dtAll.Columns.Add("城市名称");
			dtAll.Columns.Add("县名称");

			for(int i=0;i<dvCounty.Count;i++)
			{
				dtAll.Rows.Add(new object[]{dvCounty[i][0],provincename,cityname,dvCounty[i][1]});
			}
			return dtAll.DefaultView;	
		}

		public DataView GetLocationsByProvinceCode(string strProvinceCode)
		{
			if(strProvinceCode==null||strProvinceCode.Length!=2)
			{
				this.FireBusinessError("城市的区域码必须为二位！",new BusinessErrorEventArgs("查询区域信息失败！"));
				return null;
			}
			provinceBI.PROVINCEID=strProvinceCode;
			provinceBI.Retrieve();
			this.provincename=provinceBI.PROVINCENAME;			

			DataView dvCounty=countyBI.QueryByCondition("countyid like '"+strProvinceCode.Replace("'","''")+"%'");

			DataTable dtAll=new DataTable("location");
			dtAll.Columns.Add("区域码");
			dtAll.Columns.Add("省名称");
			dtAll.Columns.Add("城市名称");
			dtAll.Columns.Add("县名称");

			string tmpCityID=null;
			for(int i=0;i<dvCounty.Count;i++)
			{
				// Within one province only the city part changes, so the city name is fetched
				// again whenever the four-character prefix changes.
				if(!dvCounty[i][0].ToString().Substring(0,4).Equals(tmpCityID))
				{
					tmpCityID=dvCounty[i][0].ToString().Substring(0,4);

					cityBI.CITYID=tmpCityID;
					cityBI.Retrieve();
					this.cityname=cityBI.CITYNAME;
				}
				dtAll.Rows.Add(new object[]{dvCounty[i][0],provincename,cityname,dvCounty[i][1]});
			}
			return dtAll.DefaultView;	
		}


		public bool Retrieve()
		{			
			if(code==null||code.Length<2)
			{
				FireBusinessError("区域码不能为空，或者小于二位数",new BusinessErrorEventArgs("检索单条区域信息失败"));
				return false;
			}

			string strProvinceID=code.Substring(0,2);
			provinceBI.PROVINCEID=strProvinceID;
			provinceBI.Retrieve();			
			provincename=provinceBI.PROVINCENAME;

			// The code is resolved as deep as its length allows: two or three characters give only
			// the province, four or five add the city, and six or more add the county. Names for
			// levels not reached keep their previous values.
			string strCityID=code.Length<4?null:code.Substring(0,4);
			if(strCityID==null||strCityID.Length<4) return true;

			cityBI.CITYID=strCityID;
			cityBI.Retrieve();
			cityname=cityBI.CITYNAME;

			string strCountyID=code.Length<6?null:code.Substring(0,6);
			if(strCountyID==null||strCountyID.Length<6) return true;

			countyBI.COUNTYID=strCountyID;
			countyBI.Retrieve();
			countyname=countyBI.COUNTYNAME;

			return true;
		}

		public bool Delete()
		{
			if(code==null)
			{
				FireBusinessError("区域码不能为空，或者小于二位数",new BusinessErrorEventArgs("更新区域信息失败"));
				return false;
			}

			// Only lengths of exactly 2, 4 or 6 are accepted; the row at that one level is
			// deleted, and its business object's result is returned.
			if(code.Length==2)
			{
				provinceBI.PROVINCEID=code;
				
				return provinceBI.Delete();
			}
			else if(code.Length==4)
			{
				cityBI.CITYID=code;

				return cityBI.Delete();
			}
			else if(code.Length==6)
			{
				countyBI.COUNTYID=code;

				return countyBI.Delete();
			}
			else
			{				
				FireBusinessError("区域码位数不对！",new BusinessErrorEventArgs("更新区域信息失败"));
				return false;
			}
		}

		public bool Update()
		{			
			if(code==null||code.Length<2)
			{
				FireBusinessError("区域码不能为空，或者小于二位数",new BusinessErrorEventArgs("更新区域信息失败"));
				return false;
			}

			// Each level is upserted in turn: if Retrieve finds nothing, a row is inserted with
			// the prefix as NewID; otherwise the name is updated only when it is non-null and
			// differs. Example: 110101 checks 11, then 1101, then 110101, while a five-character
			// code stops after the city.
			string strProvinceID=code.Substring(0,2);
			provinceBI.PROVINCEID=strProvinceID;
			if(!provinceBI.Retrieve())
			{
  			    provinceBI.NewID=strProvinceID;
                provinceBI.PROVINCENAME=provincename;
                provinceBI.Insert();
			}
			else
			{
				if(provincename!=null&&!provincename.Equals(provinceBI.PROVINCENAME))
				{
					provinceBI.PROVINCENAME=provincename;
					provinceBI.Update();
				}
			}

			if(code.Length<4) return true;

			string strCityID=code.Substring(0,4);						

			cityBI.CITYID=strCityID;
			if(!cityBI.Retrieve())
			{
				cityBI.NewID=strCityID;
				cityBI.CITYNAME=cityname;
				cityBI.Insert();
			}
			else
			{
				if(cityname!=null&&!cityname.Equals(cityBI.CITYNAME))
				{
					cityBI.CITYNAME=cityname;
					cityBI.Update();
				}
			}

			if(code.Length<6) return true;

			string strCountyID=code.Substring(0,6);

			countyBI.COUNTYID=strCountyID;
			if(!countyBI.Retrieve())
			{
				countyBI.NewID=strCountyID;
				countyBI.COUNTYNAME=countyname;
				countyBI.Insert();
			}
			else
			{
				if(countyname!=null&&!countyname.Equals(countyBI.COUNTYNAME))
				{
					countyBI.COUNTYNAME=countyname;
					countyBI.Update();
				}
			}

			return true;
		}

		private void BI_FireBusinessError(object sender, BusinessErrorEventArgs e)
		{
			// Re-raising with this as the sender lets listeners see the combined object rather
			// than the inner one.
			this.FireBusinessError(this,e);
		}
	}
}
