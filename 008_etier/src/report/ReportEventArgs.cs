using System;
using System.Data;

namespace etier.report
{
	/// <summary>
	/// Supplies data for <see cref="Formatter">Formatter</see> functions.
	/// </summary>
	public class FormatColumnEventArgs : EventArgs
	{
		/// <summary>
		/// The formatter reads OriginalValue and writes StringValue. StringValue stays null until a
		/// formatter sets it.
		/// </summary>
		private object originalValue;
		private string stringValue;

		/// <summary>
		/// Property used to store the original value that came from the database.
		/// </summary>
		public object OriginalValue 
		{
			get { return originalValue; }
			set { originalValue = value; }
		}

		/// <summary>
		/// Property used to store the string representation of the original value, set as needed by the formatter.
		/// </summary>
		public string StringValue 
		{
			get { return stringValue; }
			set { stringValue = value; }
		}
	}

	/// <summary>
	/// Supplies data for <see cref="UpdateMath">UpdateMath</see> functions.
	/// </summary>
	public class UpdateMathEventArgs : EventArgs
	{
		/// <summary>
		/// The original value from the database.
		/// </summary>
		private object originalValue;
		
		/// <summary>
		/// Gets the original value from the database.
		/// </summary>
		public object OriginalValue { get { return originalValue; } }

		/// <summary>
		/// The data row that was just read in from the database.
		/// </summary>
		private DataRowView dataRowView;

		/// <summary>
		/// Gets the data row that was just read in from the database.
		/// </summary>
		public DataRowView DataRowView { get { return dataRowView; } }
		
		/// <summary>
		/// The string representation of the original value.
		/// </summary>
		private string stringRepresentation;

		/// <summary>
		/// Gets the string representation of the original value.
		/// </summary>
		public string StringRepresentation { get { return stringRepresentation; } }
		

		/// <summary>
		/// The sum.  Input or output to the UpdateMath function.
		/// </summary>
		private double sum;

		/// <summary>
		/// Gets or sets the sum.  Used both for input and output to the UpdateMath function.
		/// </summary>
		public double Sum { get { return sum; } set { sum = value; } }

		/// <summary>
		/// The count.  Input or output to the UpdateMath function.
		/// </summary>
		private double count;

		/// <summary>
		/// Gets or sets the count.  Used both for input and output to the UpdateMath function.
		/// </summary>
		public double Count { get { return count; } set { count = value; } }
		
		/// <summary>
		/// Only Sum and Count can change after construction. They start at zero, and a handler
		/// returns its results through them. Count is a double, so it can carry fractional amounts.
		/// </summary>
		public UpdateMathEventArgs(DataRowView drv, object value, string stringValue)
		{
			// The row, the value and its string are fixed here and exposed read-only.
			originalValue = value;
			dataRowView = drv;
			stringRepresentation = stringValue;
		}
	}
	

	/// <summary>
	/// Supplies data for <see cref="SummaryFormatter">SummaryFormatter</see> functions.
	/// </summary>
	public class FormatSummaryRowEventArgs : EventArgs
	{
		/// <summary>
		/// Field names the database field the value came from. StringValue is null until the
		/// SummaryFormatter fills it.
		/// </summary>
		private string field;
		private string stringValue;

		/// <summary>
		/// Gets or sets the database field that this value came from.
		/// </summary>
		public string Field 
		{
			get { return field; }
			set { field = value; }
		}

		/// <summary>
		/// Gets or sets the string representation of this field, set as necessary by the SummaryFormatter.
		/// </summary>
		public string StringValue 
		{
			get { return stringValue; }
			set { stringValue = value; }
		}
	}
}
