/*
 * Business interface for attendance records. DefaultAttRecordBI supplies the fields. This adds a
 * multi-department query, record generation over a date range with its minute thresholds and
 * counts passed as ints, and a lookup of the latest record time, either overall or per machine.
 */
using System;
using System.Xml.Serialization;
using System.Data;
using etier.business;
using etier.business.common;

namespace att.business.bi
{
	public interface AttRecordBI : DefaultAttRecordBI, BusinessInterface, BaseBI
	{
		DataView QueryByConditionWithMultiDept(string strWhere);
		/// <summary>
		/// 生成考勤记录
		/// </summary>
		/// <param name="startdate"></param>
		/// <param name="enddate"></param>
		/// <param name="employeeid"></param>
		/// <returns></returns>
		bool GenerateAttRecord(DateTime startdate, DateTime enddate, string employeeid, 
            int iearlier, int ilater, int machineid, int iLateCount, int iLateMin, int iLeaveCount,
            int iLeaveMin, int iMissCount);
        
        /// <summary>
        /// 获得数据表中记录的最后一个日期时间
        /// </summary>
        /// <param name="machineid">设备号，如果为null则取所有记录中的最大值，否则取该设备对应的最大值</param>
        /// <returns>返回yyyy-mm-dd HH:MM[:ss]格式的字符串</returns>
        string GetLatestRecordTime(string machineid);
    }
}
