/*
 * Column names for the database update table. The English names key DataTable columns such as
 * those read from dbupdate.xml; the Chinese names are display labels. Both Columns arrays follow
 * the same order, so index i names the same column in each.
 */
using etier;
using etier.util;

namespace etier.business.bi
{
    //DBUpdate数据项列表英文
    public struct DBUpdateEnColumn
    {
        public const string DBUPDATEID = "dbupdateid";
        public const string VERSIONNO = "versionno";
        public const string DBUPDATENO = "dbupdateno";
        public const string SQLSCRIPT = "sqlscript";
        public const string DESCRIPTION = "description";
        public static readonly string[] Columns = {DBUPDATEID, VERSIONNO, DBUPDATENO, SQLSCRIPT, DESCRIPTION} ;
    }
    //DBUpdate数据项列表中文
    public struct DBUpdateCnColumn
    {
        public const string DBUPDATEID = "编号";
        public const string VERSIONNO = "版本号";
        public const string DBUPDATENO = "更新代码";
        public const string SQLSCRIPT = "脚本";
        public const string DESCRIPTION = "备注";
        public static readonly string[] Columns = {DBUPDATEID, VERSIONNO, DBUPDATENO, SQLSCRIPT, DESCRIPTION} ;
    }
}
