/*
 * Declares the contract for a business-element record: nine string fields exposed as get/set
 * properties, with BUILDDATE and CHANGEDATE also typed as string. It adds a flag that selects
 * Chinese column captions, and QueryByCondition, which takes a condition string and returns a
 * DataView.
 */
using System.Data;

namespace etier.business.bi
{
  //===============================================================
  //  interface Name:     DefaultBIElementBI
  //===============================================================


  public interface DefaultBIElementBI:BusinessInterface
	{    
    string BIELEMENTID
    {
      get;
      set;
    }

    string BIOBJECTID
    {
      get;
      set;
    }

    string BIELEMENTNAME
    {
      get;
      set;
    }

    string CHINESENAME
    {
      get;
      set;
    }

    string BIELEMENTTYPE
    {
      get;
      set;
    }

    string DESCRIPTION
    {
      get;
      set;
    }

    string BUILDDATE
    {
      get;
      set;
    }

    string CHANGEDATE
    {
      get;
      set;
    }

    string MANAGER
    {
      get;
      set;
    }

    bool IsShowChineseColumnName
    {
      get;
      set;
    }



    DataView QueryByCondition(string strWhere);
	}
}
