/*
 * Static helpers for exchanging form posts and XML with a remote service. WebPost sends the fields
 * as a POST, decodes the reply as UTF-8 XML and passes it to GetHashtableByXml, which returns a
 * table with a boolean "flag" and a "text" entry. Any exception yields the same shape, with flag
 * false and the exception message as text. GetKeyValuesByUrl loads XML from a location and maps
 * each root child's first attribute to that child's text.
 */
using System;
using System.Text;
using System.Net;
using System.Collections;
using System.Xml;

namespace renrelio.business.function
{
    public class Operate
    {

        #region Md5
        public static string Md5(string inputString, int code)
        {           
            return inputString;                
        }
        #endregion

        #region 网页提交
        /// <summary>
        /// 提交数据,返回结果XML
        /// </summary>
        /// <param name="urlstr"></param>
        /// <param name="data"></param>
        /// <returns></returns>
        public static Hashtable WebPost(string urlstr, System.Collections.Specialized.NameValueCollection PostVars)
        {
            try
            {
                XmlDocument xd = new XmlDocument();
                // With no resolver, LoadXml does not fetch external resources that the response
                // refers to.
                xd.XmlResolver = null;
                WebClient wc = new WebClient();
                byte[] bytes = wc.UploadValues(urlstr, "POST", PostVars);
                string resultxml = System.Text.Encoding.UTF8.GetString(bytes);
                // Trim removes leading whitespace, which would otherwise make LoadXml reject a
                // leading XML declaration.
                xd.LoadXml(resultxml.Trim());
                return GetHashtableByXml(xd);
            }
            catch (Exception ex)
            {
                Hashtable ht = new Hashtable();
                ht.Add("flag", false);
                ht.Add("text", ex.Message);
                return ht;
            }
        }

        private static Hashtable GetHashtableByXml(XmlDocument xml)
        {
            Hashtable ht = new Hashtable();
            XmlNode xn = xml.GetElementsByTagName("message")[0];
            if (xn != null)
            {
                // Only the exact lowercase "true" counts as success. A message element with no
                // flag attribute throws here, and WebPost turns that into flag false with the
                // exception message.
                if (xn.Attributes["flag"].Value == "true")
                {
                    ht.Add("flag", true);
                }
                else
                {
                    ht.Add("flag", false);
                }
                ht.Add("text", xn.InnerXml);
            }
            else
            {
                ht.Add("flag", false);
                ht.Add("text", "未知错误");
            }
            return ht;
        }
        #endregion

        #region 获取Post串里的关键字值
        public static Hashtable GetKeyValuesByUrl(string url)
        {
            Hashtable list = new Hashtable();
            XmlDocument xml = new System.Xml.XmlDocument();
            XmlReaderSettings settings = new XmlReaderSettings();
            // Ignore skips any DTD in the document instead of throwing on it.
            settings.DtdProcessing = DtdProcessing.Ignore;
            using (XmlReader reader = XmlReader.Create(url, settings))
            {
                xml.Load(reader);
            }
            for (int i = 0; i < xml.DocumentElement.ChildNodes.Count; i++)
            {
                // A repeated attribute value makes Hashtable.Add throw. A child with no
                // attributes, such as a text node, also fails.
                list.Add(xml.DocumentElement.ChildNodes[i].Attributes[0].Value, xml.DocumentElement.ChildNodes[i].InnerText);
            }
            return list;
        }
        #endregion
    }
}
