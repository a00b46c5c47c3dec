namespace att.util
{
	/// <summary>
	/// BaudrateType 波特率类型
	/// </summary>
	public class BaudrateType
	{
		/// <summary>
		/// These are offered as text and later parsed with int.Parse, so entries must stay numeric.
		/// </summary>
		public static readonly string[] AllTypes = new string[]{"9600","19200","38400","57600","115200"};
	}
}
