/*
 * Parses an identity card number held in IDCardNo into province, city and county names, a birth
 * date and a sex label. Parse checks the length, widens a 15-character number to 18 characters in
 * place, and then uses its 2-, 4- and 6-character prefixes as keys for lookups through
 * DefaultProvinceBO, DefaultCityBO and DefaultCountyBO. Callers set IDCardNo, call Parse, and then
 * read the other properties.
 */
namespace etier.business.bo
{
	public class IDCardParserBO:etier.business.bi.IDCardParserBI
	{
		public IDCardParserBO()
		{
			
		}
		/// <summary>
		/// Parse overwrites this with the 18-character form, so IDCardNo reads back widened after a
		/// 15-character number.
		/// </summary>
		private string idcardno;

		public string IDCardNo
		{
			get
			{
				return idcardno;
			}
			set
			{
				idcardno=value;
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

		private string birthday;

		public string Birthday
		{
			get
			{
				return birthday;
			}
			set
			{
				birthday=value;
			}
		}

		private string sex;

		public string Sex
		{
			get
			{
				return sex;
			}
			set
			{
				sex=value;
			}
		}

		private string errmsg;

		public string ErrMsg
		{
			get
			{
				return errmsg;
			}
			set
			{
				errmsg=value;
			}
		}

		/// <summary>
		/// 解析身份证号并返回结果
		/// </summary>
		/// <returns>ture,成功；false,失败</returns>
		public bool Parse()
		{
			errmsg="";

			if(idcardno==null)
			{
				errmsg="身份证号码不能为空！";
				return false;
			}

			// Any other length fails here, before any Substring call, which keeps every fixed
			// offset below in range.
			if(idcardno.Length!=15&&idcardno.Length!=18)
			{
				errmsg="身份证号码位数不对！";
				return false;
			}

			// Example: six area digits followed by "800101123" become the area digits, "19",
			// "800101123" and "1", so the year and sex digit land at the same offsets as in an
			// 18-character number.
			if(idcardno.Length==15)
			{
				//变成18位
				idcardno=idcardno.Substring(0,6)+"19"+idcardno.Substring(6)+"1";				
			}

			etier.business.bo.DefaultProvinceBO provincebo=new DefaultProvinceBO();
			etier.business.bo.DefaultCityBO citybo=new DefaultCityBO();
			etier.business.bo.DefaultCountyBO countybo=new DefaultCountyBO();

			provincebo.PROVINCEID=idcardno.Substring(0,2);
			provincebo.Retrieve();
			provincename=provincebo.PROVINCENAME;
			// A failed lookup only appends to errmsg and parsing goes on, so Parse can return true
			// while ErrMsg is non-empty.
			if(provincename==null||provincename.Length==0)
			{
				errmsg+=" 身份证号码中省份信息不对！";				
			}

			citybo.CITYID=idcardno.Substring(0,4);
			citybo.Retrieve();
			cityname=citybo.CITYNAME;
			if(cityname==null||cityname.Length==0)
			{
				errmsg+=" 身份证号码中城市信息不对！";				
			}

			countybo.COUNTYID=idcardno.Substring(0,6);
			countybo.Retrieve();
			countyname=countybo.COUNTYNAME;
			if(countyname==null||countyname.Length==0)
			{
				errmsg+=" 身份证号码中县市信息不对！";				
			}

			// In the widened example this reads "1980", "01" and "01" and gives "1980-01-01"; the
			// digits are not checked as a real date.
			this.birthday=idcardno.Substring(6,4)+"-"+idcardno.Substring(10,2)+"-"+idcardno.Substring(12,2);

			// In the widened example this is the final "3" of the original number, which is odd.
			// int.Parse throws if the character is not a digit.
			int sexInt=int.Parse(idcardno.Substring(16,1));

			if(sexInt%2==1)
			{
                sex="男";
			}
			else
			{
				sex="女";
			}

			return true;
		}
	}
}
