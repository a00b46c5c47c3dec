/*
 * Declares the contract for an activity record: five string fields read and written as properties,
 * a flag that selects Chinese column captions, and QueryByCondition, which takes a condition
 * string and returns a DataView.
 */
using System.Data;

namespace etier.business.bi
{

  //===============================================================
  //  interface Name:     DefaultActivityBI
  //===============================================================


  public interface DefaultActivityBI : BusinessInterface
  {
    
    string ACTIVITYID
    {
      get;
      set;
    }

    string FLOWID
    {
      get;
      set;
    }

    string ACTIVITYNAME
    {
      get;
      set;
    }

    string DESCRIPTION
    {
      get;
      set;
    }

    string ISACTION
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
