/*
 * Extends DefaultEvaluationItemBI with several DataView queries, three of them keyed by account
 * id, plus an item-name list lookup, a formula check and a rename.
 */
using System.Data;
using System.Collections;

using etier.business.common;

namespace salary.business.bi
{
	/// <summary>
	/// IBusinessInterface for EvaluationItem table
	/// </summary>
    public interface EvaluationItemBI : DefaultEvaluationItemBI
    {
        DataView QuerySimpleByCondition(string strWhere);
        DataView QueryItemByAccountID(string accountid);
        DataView QueryRewardDetailByAccountID(string accountid);
        DataView QueryStandardByAccountID(string accountid);
        /// <summary>
        /// The caller passes in the formulars list as an untyped ArrayList and gets another untyped
        /// ArrayList back, so the compiler does not check element types either way.
        /// </summary>
        ArrayList GetSonItemNameList(string itemname, string accountid, System.Collections.ArrayList formulars);
        /// <summary>
        /// Returns void, so a test outcome can surface only through an exception or a side effect.
        /// </summary>
        void TestSQLFormular(string testformular);
        bool ChangeName(string accountid, string oldtext, string newtext);
    }
}
