/*
 * Defines an EventArgs subclass that keeps an enroll number, passed to its constructor, in a
 * private field. Also defines a Command class holding a string constant for a device command that
 * reads templates.
 */
using System;

using etier.business;
using att.business;

namespace att.business.function
{
    /// <summary>
    /// 一个回调参数类
    /// </summary>
    public class RecieveCheckEventArgs : EventArgs
    {
        private string _enrollno = null;

        public RecieveCheckEventArgs() { }

        /// <summary>
        /// 指定人员卡号
        /// </summary>
        /// <param name="enrollno"></param>
        public RecieveCheckEventArgs(string enrollno)
        {
            _enrollno = enrollno;
        }
    }

    /// <summary>
    /// 考勤设备的命令枚举类
    /// </summary>
    public class Command
    {
        //读取考勤机上人员的模板
        public const string READALLTEMPLATE = "READALLTEMPLATE";

        public Command()
        {
        }
    }
}
