/*
 * Breaks a 15- or 18-character ID card number into region names, birth date and sex. The results
 * go into the public properties when Parse returns true. The first 2, 4 and 6 characters are
 * looked up as province, city and county ids through the Default*BO lookups. Any lookup that finds
 * nothing yields "未知".
 */
using etier.business.bi;
using etier.db;

namespace etier.business.bo
{
	public class IDCardParserBO:IDCardParserBI
	{
		private string idcardno;
		private string provincename;
		private string cityname;
		private string countyname;
		private string birthday;
		private string sex;
		private string errmsg;

		public IDCardParserBO()
		{
		}

		public string IDCardNo
		{
			get{ return idcardno; }
			set{ idcardno = value;}
		}

		public string ProvinceName
		{
			get { return provincename; }
			set { provincename = value; }
		}

		public string CityName
		{
			get { return cityname; }
			set { cityname = value; }
		}

		public string CountyName
		{
			get { return countyname; }
			set { countyname = value; }
		}

		public string Birthday
		{
			get { return birthday; }
			set { birthday = value; }
		}

		public string Sex
		{
			get { return sex; }
			set { sex = value; }
		}
		public string ErrMsg
		{
			get { return errmsg; }
			set { errmsg = value; }
		}

		public bool Parse()
		{
			try
			{
                // Cleared first, so ErrMsg is empty after a success. It also stays empty when an
                // exception makes Parse return false.
                errmsg = "";

                if (idcardno == null)
                {
                    errmsg = "身份证号码不能为空！";
                    return false;
                }
                if (idcardno.Length != 15 && idcardno.Length != 18)
                {
                    errmsg = "身份证号码位数不对！";
                    return false;
                }

                // Widens a 15-character number to the 18-character layout by inserting "19" after
                // the first six characters and appending "1". The original last character lands at
                // index 16, which decides sex below. Note that IDCardNo itself is overwritten.
                if (idcardno.Length == 15)
                    idcardno = idcardno.Substring(0, 6) + "19" + idcardno.Substring(6) + "1";

				DefaultProvinceBO provincebo = new DefaultProvinceBO();;
				DefaultCityBO citybo = new DefaultCityBO();;
				DefaultCountyBO countybo = new DefaultCountyBO();

				provincebo.PROVINCEID = idcardno.Substring(0,2);
				if(provincebo.Retrieve())
				{
					provincename = provincebo.PROVINCENAME;
				}
				else
				{
					provincename = "未知";
				}

				citybo.CITYID = idcardno.Substring(0,4);
				if(citybo.Retrieve())
				{
					cityname = citybo.CITYNAME;
				}
				else
				{
					cityname = "未知";
				}

				countybo.COUNTYID = idcardno.Substring(0,6);
				if(countybo.Retrieve())
				{
					countyname = countybo.COUNTYNAME;
				}
				else
				{
					countyname = "未知";
				}

				// Characters 6 to 13 become yyyy-MM-dd. For example, "19710923" gives
				// "1971-09-23".
				this.birthday = idcardno.Substring(6,4)+"-"+idcardno.Substring(10,2)+"-"+idcardno.Substring(12,2);

				// An odd digit at index 16 gives "男" and an even one gives "女". A non-digit there
				// throws, and the catch turns that into a false result.
				int s = int.Parse(idcardno.Substring(16,1));
				if(s%2 == 1)
					sex = "男";
				else
					sex = "女";
				return true;
			}
			catch
			{
				return false;
			}
		}
	}
}
