/*
 * Declares a parser whose only method, Parse, takes no parameters and returns a bool; everything
 * else, from IDCardNo to ErrMsg, is a settable string property, and unlike the BaseBI interfaces
 * it has no FireBusinessError event.
 */
namespace etier.business.bi
{
    public interface IDCardParserBI
    {
        string IDCardNo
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
        string Birthday
        {
            get;
            set;
        }
        string Sex
        {
            get;
            set;
        }
        string ErrMsg
        {
            get;
            set;
        }

        bool Parse();        
    }
}
