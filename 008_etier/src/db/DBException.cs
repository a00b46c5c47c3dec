/*
 * Database exception whose Message returns the text passed to its constructor, which first hands
 * it to Log.
 */
using System;

namespace etier.db
{
	public class DBException : Exception
	{
		private string message;
		
		public DBException()
		{
		}

		public DBException(string strMsg)
		{
			this.Log(strMsg);
			this.message = strMsg;
		}

		public override string Message
		{
			get
			{
				return this.message;
			}
		}

		protected void Log(string strMsg)
		{
		}
	}
}
