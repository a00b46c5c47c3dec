/*
 * Declares a location record, one code with province, city and county names, whose Retrieve,
 * Update and Delete take no arguments and so can act only on state already set, such as
 * LocationCode.
 */
using System.Windows.Forms;

using System.Data;
using System.Data.SqlClient;

using etier.db;
using etier.util;
using etier.business.common;

namespace etier.business.bi
{
    #region LocationColumn
    /// <summary>
    /// Text labels compiled into callers as constants; the interface below does not refer to them.
    /// </summary>
    public struct LocationColumn
    {
        public const string CODE = "区域码";
        public const string PROVINCENAME = "省名称";
        public const string CITYNAME = "城市名称";
        public const string COUNTYNAME = "县名称";
    }
    #endregion

    /// <summary>
    /// It does not extend BaseBI, so it carries no FireBusinessError event.
    /// </summary>
    public interface LocationConfigBI
    {
        string LocationCode
        {
            get;
            set;
        }
        string ProvinceName
        {
            get;
            set;
        }
        string CityName
        {
            get;
            set;
        }
        string CountyName
        {
            get;
            set;
        }
        bool Retrieve();
        bool Update();
        bool Delete();
        DataView GetLocationsByProvinceCode(string strProvinceCode);
        DataView GetLocationsByCityCode(string strCityCode);
        DataView GetAllLocations();
    }
}
