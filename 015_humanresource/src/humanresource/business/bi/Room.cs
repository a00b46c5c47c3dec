/*
 * Names the nine fields of a room record and gives each a Chinese label, as constants for lookup
 * by name and as arrays for lookup by position.
 */
namespace humanresource.business.bi {
    public struct RoomEnColumn {
        public const string ROOMID = "roomid";
        public const string DORMITORYID = "dormitoryid";
        public const string ROOMNO = "roomno";
        public const string STATUS = "status";
        public const string BEDNUMBER = "bednumber";
        public const string HONOR = "honor";
        public const string EQUIPMENT = "equipment";
        public const string DESCRIPTION = "description";
        public const string DEPTID = "deptid";

        /// <summary>
        /// readonly fixes only the array reference, not its elements, so this one list is shared by
        /// every reader and should be treated as fixed. Its order must track RoomCnColumn.Columns.
        /// </summary>
        public static readonly string[] Columns = new string[] {
            "roomid","dormitoryid","roomno","status","bednumber","honor","equipment","description","deptid"
        };
    }

    public struct RoomCnColumn {
        public const string ROOMID = "房间编号";
        public const string DORMITORYID = "宿舍编号";
        public const string ROOMNO = "房号";
        public const string STATUS = "状态";
        public const string BEDNUMBER = "床位数";
        public const string HONOR = "获得荣誉";
        public const string EQUIPMENT = "装备";
        public const string DESCRIPTION = "备注";
        public const string DEPTID = "部门编号";

        public static readonly string[] Columns = new string[] {
            "房间编号","宿舍编号","房号","状态","床位数","获得荣誉","装备","备注","部门编号"
        };
    }
}
