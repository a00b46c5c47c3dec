/*
 * SOAP client proxy for the SQL access web service. Each method passes its arguments in order to
 * SoapHttpClientProtocol.Invoke under the matching operation name and casts the first element of
 * the reply. Operations with a "1" suffix are separate service operations that also take Parameter
 * arrays for parameterized statements. The constructor leaves Url and every other setting at its
 * defaults.
 */
using System.Data;
using System.Web.Services;
using System.Web.Services.Protocols;

namespace etier.SqlAccessService
{
	/// <summary>
	/// Client proxy of the SqlAccessService web service (service/SqlAccessService.asmx) that
	/// WebServiceAccess hands its calls on to; the Url is set from the connection string.
	/// </summary>
	[WebServiceBinding(Name = "SqlAccessServiceSoap", Namespace = "http://tempuri.org/")]
	public class SqlAccessService : SoapHttpClientProtocol
	{
		public SqlAccessService()
		{
		}

		[SoapDocumentMethod("http://tempuri.org/IsConnectionOpen")]
		public bool IsConnectionOpen()
		{
			// Invoke returns the response parts as an object array. Element 0 is the return value,
			// unboxed here to bool.
			return (bool)this.Invoke("IsConnectionOpen", new object[0])[0];
		}

		[SoapDocumentMethod("http://tempuri.org/ExecNonQuery")]
		public void ExecNonQuery(string strSql)
		{
			this.Invoke("ExecNonQuery", new object[] { strSql });
		}

		[SoapDocumentMethod("http://tempuri.org/ExecNonQuery1")]
		public void ExecNonQuery1(string strSql, Parameter[] parameters)
		{
			// Parameters travel as Parameter objects in the SOAP body, in the same order as the
			// array.
			this.Invoke("ExecNonQuery1", new object[] { strSql, parameters });
		}

		[SoapDocumentMethod("http://tempuri.org/QueryDataView")]
		public DataSet QueryDataView(string strSql, string strName)
		{
			// The reply arrives as a DataSet taken from element 0, whatever the operation name
			// says.
			return (DataSet)this.Invoke("QueryDataView", new object[] { strSql, strName })[0];
		}

		[SoapDocumentMethod("http://tempuri.org/QueryDataView1")]
		public DataSet QueryDataView1(string strSql, Parameter[] parameters, string strName)
		{
			return (DataSet)this.Invoke("QueryDataView1", new object[] { strSql, parameters, strName })[0];
		}

		[SoapDocumentMethod("http://tempuri.org/QueryOneRecord")]
		public object[] QueryOneRecord(string strSql)
		{
			return (object[])this.Invoke("QueryOneRecord", new object[] { strSql })[0];
		}

		[SoapDocumentMethod("http://tempuri.org/QueryOneRecord1")]
		public object[] QueryOneRecord1(string strSql, Parameter[] parameters)
		{
			return (object[])this.Invoke("QueryOneRecord1", new object[] { strSql, parameters })[0];
		}

		[SoapDocumentMethod("http://tempuri.org/QueryFieldDataView")]
		public DataSet QueryFieldDataView(string strTable)
		{
			return (DataSet)this.Invoke("QueryFieldDataView", new object[] { strTable })[0];
		}

		[SoapDocumentMethod("http://tempuri.org/FillDataSet")]
		public void FillDataSet(DataSet ds, string strSql, string strTableName)
		{
			// The result array of Invoke is discarded, because the operation returns nothing.
			this.Invoke("FillDataSet", new object[] { ds, strSql, strTableName });
		}

		[SoapDocumentMethod("http://tempuri.org/FillDataSet1")]
		public void FillDataSet1(DataSet ds, string strSql, Parameter[] parameters, string strTableName)
		{
			this.Invoke("FillDataSet1", new object[] { ds, strSql, parameters, strTableName });
		}

		[SoapDocumentMethod("http://tempuri.org/ExecProcedure")]
		public DataSet ExecProcedure(string strProcedure, Parameter[] parameters)
		{
			return (DataSet)this.Invoke("ExecProcedure", new object[] { strProcedure, parameters })[0];
		}
	}

	/// <summary>
	/// A statement parameter as the service takes it.
	/// </summary>
	public class Parameter
	{
		/// <summary>
		/// Public fields are what XmlSerializer writes into the SOAP message. Value is typed as
		/// object, so its runtime type must be one the serializer can handle.
		/// </summary>
		public DbType DbType;
		public ParameterDirection Direction;
		public string ParameterName;
		public object Value;
	}
}
