/*
 * Declares a report template record that points to its report module by REPORTMODULEID and to a
 * stored file by FILEID and FILENAME.
 */
using etier.business.common;

namespace etier.business.bi
{
	public interface DefaultReportTemplateBI:BusinessInterface,BaseBI
	{
		string REPORTTEMPLATEID
		{
			get;
			set;
		}
		string REPORTMODULEID
		{
			get;
			set;
		}
		string REPORTTEMPLATENAME
		{
			get;
			set;
		}
		string FILEID
		{
			get;
			set;
		}
		string FILENAME
		{
			get;
			set;
		}
		string TEMPLATETYPE
		{
			get;
			set;
		}
	}
}
