/*
 * Turns a DataSet with its inline schema into XML packed as one zip entry in a byte array, and
 * rebuilds a DataSet from such an array. The two methods are inverses: the writer names the entry
 * after DataSetName, and the reader reads only the first entry.
 */
using System.Data;
using etier.business.common;
using etier.business.bi;
using etier.business.bo;
using etier.business;
using etier.db;
using attcommbi.bi;
using attcommbi.bo;
using att.business.bi;
using att.business.bo;
using humanresource.business.bi;
using System.IO;
using System.Xml;
using ICSharpCode.SharpZipLib.Zip;

namespace att.tools.common
{
    /// <summary>
    /// 数据集序列化存取类
    /// </summary>
    public class BinaryFormatterClass
    {
        /// <summary>
        ///根据下放的数据集获取数据流(适用于用数据库传自定义养和图片)
        /// </summary>
        /// <param name="ds"></param>
        /// <returns></returns>
        public byte[] QueryArrayByteByDataSet(DataSet ds)
        { 
            MemoryStream stream = new MemoryStream();         
            ZipOutputStream ctemp = new ZipOutputStream(stream);          
            ctemp.PutNextEntry(new ZipEntry(ds.DataSetName));
            // WriteSchema embeds the schema, so column types survive the round trip.
            ds.WriteXml(ctemp, XmlWriteMode.WriteSchema);
            ctemp.CloseEntry();
            // Closing finishes the zip data. ToArray still works on a closed MemoryStream.
            ctemp.Close();
            return stream.ToArray();
        }
       /// <summary>
        ///根据下放的数据流重组数据集
       /// </summary>
       /// <param name="buffer"></param>
       /// <returns></returns>
        public DataSet QueryDataSetByArrayByte(byte[] buffer)
        {
            MemoryStream stream = new MemoryStream(buffer);
            ZipInputStream cstream = new ZipInputStream(stream);
            // Positions on the first entry; any later entries are ignored.
            cstream.GetNextEntry();
            XmlReaderSettings settings = new XmlReaderSettings();
            // DTDs are refused and no resolver is set, so the XML cannot pull in external
            // entities.
            settings.DtdProcessing = DtdProcessing.Prohibit;
            settings.XmlResolver = null;
            DataSet ds = new DataSet();
            using (XmlReader reader = XmlReader.Create(cstream, settings))
            {
                // ReadSchema builds the tables from the inline schema written by
                // QueryArrayByteByDataSet.
                ds.ReadXml(reader, XmlReadMode.ReadSchema);
            }
            cstream.Close();
            stream.Close();
            return ds;
        }
    }
}
