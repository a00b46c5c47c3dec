/*
 * Reformats date strings and converts between Chinese lunar and Gregorian dates for the years 1900
 * to 2018. ChangeDateString turns any date string it can parse into yyyy-MM-dd and returns
 * anything it cannot parse unchanged. GetCalendarDate splits its input on '-' and builds a table
 * of digit strings indexed by year. It then either adds lunar month lengths onto the Gregorian
 * date on which the lunar year begins, or counts days forward from that date to reach a lunar
 * month and day. Both methods are static and keep no state between calls.
 */
using System;
namespace etier.util.tools
{
    /// <summary>
    /// 日期格式转换及阴历阳历转换。
    /// </summary>
    public class DateChange
    {
        public DateChange()
        {
        }

        /// <summary>
        /// 改变日期格式为 YYYY-mm-dd
        /// </summary>
        /// <param name="strDate">原来的日期</param>
        /// <returns>如果原始传入日期格式不正确将返回原来的日期</returns>
        public static string ChangeDateString(string strDate)
        {
            // Any 10-character string is taken to be in the target format already and is returned
            // without being checked, so "2005/03/04" comes back as it is. A null argument throws
            // here, before the try block.
            if(strDate.Length==10)
            {
                return strDate;
            }
            try
            {
                // Convert.ToDateTime parses with the current culture, so the same input can be
                // read differently on differently configured machines. A parse failure is
                // swallowed and the input is returned, so callers cannot tell a bad date from a
                // converted one.
                DateTime dt  = Convert.ToDateTime(strDate);
                return dt.ToString("yyyy-MM-dd");
            }
            catch
            {
                return strDate;
            }
        }

        /// <summary>
        /// 描述转换方式的枚举
        /// </summary>
        public enum 转换方式 : int
        {
            /// <summary>
            /// The numeric values matter only in that GetCalendarDate compares against 阴历转阳历; any
            /// other value, including an undefined integer cast to this enum, takes the
            /// solar-to-lunar path.
            /// </summary>
            阴历转阳历 = 1,
            阳历转阴历 = 0
        }

        /// <summary>
        /// 进行阴历阳历的转换
        /// </summary>
        /// <param name="vDate">日期，为"YYYY-MM-DD"的格式,如果输入为1900年到2018年的阳历日期则返回所对应的阴历日期，如果输入为阴历日期，则返回阳历日期</param>
        /// <param name="ChgType">阴历转阳历还是阳历转阴历</param>
        /// <returns>转换后的日期</returns>
        public static string GetCalendarDate(string vDate, 转换方式 ChgType)
        {
            string str = vDate;
            string[] strArray;
            int I1 = 0;
            int I2 = 0;
            int i = 0;
            int day;
            int ii;
            bool blnLunarLeapFlag = false; //是否闰月(阳历闰月或阴历闰月)
            char[] charArray = "-".ToCharArray();
            // Only the first three parts are used, and int.Parse accepts leading zeros, so both
            // "2000-01-05" and "2000-1-5" work. Fewer than three parts makes an index fail on the
            // lunar-to-solar path.
            strArray = str.Split(charArray);
            i = int.Parse(strArray[0]);
            // The year bound is inclusive at both ends and matches the highest index in the table
            // below. A non-numeric year makes int.Parse throw before this check.
            if(i>2018 || i<1900)
            {
                throw new NotSupportedException("本函数只提供1900年至2018年的日历转换！");
            }
            blnLunarLeapFlag = false;

            // The array is sized so that the year itself is the index. The code reads each row by
            // position. Characters 0 to 11 each hold one digit per ordinary month, and month
            // length is 29 plus that digit. Character 12 is the same kind of digit for the leap
            // month. Character 13 is a hex digit naming the month that the leap month follows,
            // where 0 means no leap month. Characters 14-15 and 16-17 are the Gregorian month and
            // day on which that lunar year begins.
            string[] strYear = new string[2019];
            strYear[1900] = "010010110110180131" ;
            strYear[1901] = "010010101110000219" ;
            strYear[1902] = "101001010111000208" ;
            strYear[1903] = "010100100110150129" ;
            strYear[1904] = "110100100110000216" ;
            strYear[1905] = "110110010101000204" ;
            strYear[1906] = "011010101010140125" ;
            strYear[1907] = "010101101010000213" ;
            strYear[1908] = "100110101101000202" ;
            strYear[1909] = "010010101110120122" ;
            strYear[1910] = "010010101110000210" ;
            strYear[1911] = "101001001101160130" ;
            strYear[1912] = "101001001101000218" ;
            strYear[1913] = "110100100101000206" ;
            strYear[1914] = "110101010100150126" ;
            strYear[1915] = "101101010101000214" ;
            strYear[1916] = "010101101010000204" ;
            strYear[1917] = "100101101101020123" ;
            strYear[1918] = "100101011011000211" ;
            strYear[1919] = "010010011011170201" ;
            strYear[1920] = "010010011011000220" ;
            strYear[1921] = "101001001011000208" ;
            strYear[1922] = "101100100101150128" ;
            strYear[1923] = "011010100101000216" ;
            strYear[1924] = "011011010100000205" ;
            strYear[1925] = "101011011010140124" ;
            strYear[1926] = "001010110110000213" ;
            strYear[1927] = "100101010111000202" ;
            strYear[1928] = "010010010111120123" ;
            strYear[1929] = "010010010111000210" ;
            strYear[1930] = "011001001011060130" ;
            strYear[1931] = "110101001010000217" ;
            strYear[1932] = "111010100101000206" ;
            strYear[1933] = "011011010100150126" ;
            strYear[1934] = "010110101101000214" ;
            strYear[1935] = "001010110110000204" ;
            strYear[1936] = "100100110111030124" ;
            strYear[1937] = "100100101110000211" ;
            strYear[1938] = "110010010110170131" ;
            strYear[1939] = "110010010101000219" ;
            strYear[1940] = "110101001010000208" ;
            strYear[1941] = "110110100101060127" ;
            strYear[1942] = "101101010101000215" ;
            strYear[1943] = "010101101010000205" ;
            strYear[1944] = "101010101101140125" ;
            strYear[1945] = "001001011101000213" ;
            strYear[1946] = "100100101101000202" ;
            strYear[1947] = "110010010101120122" ;
            strYear[1948] = "101010010101000210" ;
            strYear[1949] = "101101001010170129" ;
            strYear[1950] = "011011001010000217" ;
            strYear[1951] = "101101010101000206" ;
            strYear[1952] = "010101011010150127" ;
            strYear[1953] = "010011011010000214" ;
            strYear[1954] = "101001011011000203" ;
            strYear[1955] = "010100101011130124" ;
            strYear[1956] = "010100101011000212" ;
            strYear[1957] = "101010010101080131" ;
            strYear[1958] = "111010010101000218" ;
            strYear[1959] = "011010101010000208" ;
            strYear[1960] = "101011010101060128" ;
            strYear[1961] = "101010110101000215" ;
            strYear[1962] = "010010110110000205" ;
            strYear[1963] = "101001010111040125" ;
            strYear[1964] = "101001010111000213" ;
            strYear[1965] = "010100100110000202" ;
            strYear[1966] = "111010010011030121" ;
            strYear[1967] = "110110010101000209" ;
            strYear[1968] = "010110101010170130" ;
            strYear[1969] = "010101101010000217" ;
            strYear[1970] = "100101101101000206" ;
            strYear[1971] = "010010101110150127" ;
            strYear[1972] = "010010101101000215" ;
            strYear[1973] = "101001001101000203" ;
            strYear[1974] = "110100100110140123" ;
            strYear[1975] = "110100100101000211" ;
            strYear[1976] = "110101010010180131" ;
            strYear[1977] = "101101010100000218" ;
            strYear[1978] = "101101101010000207" ;
            strYear[1979] = "100101101101060128" ;
            strYear[1980] = "100101011011000216" ;
            strYear[1981] = "010010011011000205" ;
            strYear[1982] = "101001001011140125" ;
            strYear[1983] = "101001001011000213" ;
            strYear[1984] = "1011001001011A0202" ;
            strYear[1985] = "011010100101000220" ;
            strYear[1986] = "011011010100000209" ;
            strYear[1987] = "101011011010060129" ;
            strYear[1988] = "101010110110000217" ;
            strYear[1989] = "100100110111000206" ;
            strYear[1990] = "010010010111150127" ;
            strYear[1991] = "010010010111000215" ;
            strYear[1992] = "011001001011000204" ;
            strYear[1993] = "011010100101030123" ;
            strYear[1994] = "111010100101000210" ;
            strYear[1995] = "011010110010180131" ;
            strYear[1996] = "010110101100000219" ;
            strYear[1997] = "101010110110000207" ;
            strYear[1998] = "100100110110150128" ;
            strYear[1999] = "100100101110000216" ;
            strYear[2000] = "110010010110000205" ;
            strYear[2001] = "110101001010140124" ;
            strYear[2002] = "110101001010000212" ;
            strYear[2003] = "110110100101000201" ;
            strYear[2004] = "010110101010120122" ;
            strYear[2005] = "010101101010000209" ;
            strYear[2006] = "101010101101170129" ;
            strYear[2007] = "001001011101000218" ;
            strYear[2008] = "100100101101000207" ;
            strYear[2009] = "110010101011050126" ;
            strYear[2010] = "101010010101000214" ;
            strYear[2011] = "101101001010000203" ;
            strYear[2012] = "101110101010040123" ;
            strYear[2013] = "101011010101000210" ;
            strYear[2014] = "010101011101090131" ;
            strYear[2015] = "010010111010000219" ;
            strYear[2016] = "101001011011000208" ;
            strYear[2017] = "010100010111160128" ;
            strYear[2018] = "010100101011000216" ;

            if(ChgType == 转换方式.阴历转阳历)
            {    
                // Here the input is a lunar date, and the lunar year number is also the Gregorian
                // year in which its first day falls.
                I1 = int.Parse(strYear[i].Substring(14,2));
                I2 = int.Parse(strYear[(i)].Substring(16,2));    
                DateTime dtBegin = new DateTime(i,I1,I2);
                // day starts as the lunar day of the month and grows into the 1-based day count
                // within the lunar year.
                day = int.Parse(strArray[2]);
                I1 = int.Parse(strArray[1]);
                int vL;
                vL = Convert.ToInt32(strYear[i].Substring(13,1), 16);
                // Adds the full length of every month before the target month. Example: lunar 3-5
                // with month digits 1 and 0 gives 5 + 30 + 29 = 64.
                for(ii = 1;ii<=(I1-1);ii++)
                {
                    day = day + 29 + int.Parse(strYear[i].Substring(ii-1,1));
                }

                // When the leap month comes after a month earlier than the target, its length is
                // added too. Because the input carries no leap flag, a day inside the leap month
                // itself cannot be requested and is read as the ordinary month of that number.
                if(vL > 0 && vL < I1)
                {
                    day = day + 29 + int.Parse(strYear[i].Substring(12,1));
                }
                // The count is 1-based, so day 64 lands 63 days after the lunar new year's
                // Gregorian date.
                DateTime dt = dtBegin.AddDays(day-1);
                return dt.ToString("yyyy-MM-dd");
            }
            
          
            // Searches backwards for the lunar year that contains the Gregorian date. A date in
            // January before the lunar new year is negative against year i, so i drops by one and
            // the loop tries again with that earlier year's start.
            while(true)
            {
                I1 = int.Parse(strYear[i].Substring(14,2));
                I2 = int.Parse(strYear[i].Substring(16,2));
                DateTime dtBegin = new DateTime(i,I1,I2);
                try
                {
                    // The full input string is parsed here, so a malformed month or day fails only
                    // at this point and is reported as an input error.
                    DateTime dtEnd = DateTime.Parse(vDate);
                    System.TimeSpan Ts = dtEnd - dtBegin;
                    day = Ts.Days;
                    if(day>=0)
                    {
                        break;
                    }
                    i = i - 1;
                }
                catch
                {
                    throw new NotSupportedException("阳历日期输入错误！");
                }
            }

            // Counting begins at lunar month 1, day 1. Each of the day elapsed days then advances
            // one day, so a date equal to the new-year date gives 1-1.
            I2 = 1;
            I1 = 1;

            for(ii = 1;ii<=day;ii++)
            {
                I2++;
                int tt1,tt2;
                tt1 = int.Parse(strYear[i].Substring(I1 -1,1));
                tt2 = int.Parse(strYear[i].Substring(12,1));
                // The day wraps when it reaches one past the month length (30 plus the digit). For
                // a 30-day month, 30 elapsed days push I2 from 1 to 31, and the date becomes month
                // 2, day 1. In a leap month the length comes from character 12 instead.
                if((blnLunarLeapFlag==false && I2==30+tt1) || (blnLunarLeapFlag==true && I2==30+tt2 ))
                {
                    // At the end of the month named by character 13, the count enters the leap
                    // month and keeps the same month number. Only after the leap month ends does
                    // the month number advance.
                    if(blnLunarLeapFlag == false && I1 == Convert.ToInt32(strYear[i].Substring(13,1), 16))
                    {
                        blnLunarLeapFlag = true;
                    }
                    else
                    {
                        blnLunarLeapFlag = false;
                        I1 = I1 + 1;
                    }
                    I2 = 1;
                }
            }

            // The parts are not zero-padded, so the result looks like "2000-1-5" rather than the
            // yyyy-MM-dd form returned on the other path. A day in a leap month looks the same as
            // a day in the ordinary month of that number.
            return  i +"-" + I1 +"-"+I2;
        }
    }
}
