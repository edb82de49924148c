/*
 * Reads launcher update entries (id, version text, file name, nightly flag) from an XML list and
 * appends them to majs in document order. auto_update treats the first entry as the next launcher
 * release.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace torrimex.Class_PDO
{
    public class maj_launchers
    {
        
        public XmlDocument doc = new XmlDocument();
        public List<maj_launcher> majs = new List<maj_launcher>();

        public maj_launchers()
        {
        }

        public void parseXml(string xml)
        {

            doc.XmlResolver = null;
            doc.LoadXml(xml);
            // Only maj elements directly under a datas root are read, so no match leaves majs
            // unchanged.
            XmlNodeList list = doc.DocumentElement.SelectNodes("/datas/maj");

            foreach (XmlNode node in list)
            {
                maj_launcher maj = new maj_launcher();

                maj.ID = int.Parse(node.SelectSingleNode("id").InnerText);
                maj.sAppversion = node.SelectSingleNode("version").InnerText;
                maj.sFileName = node.SelectSingleNode("filename").InnerText;

                // Only the exact text "1" sets bNightly; "true", or "1" with surrounding spaces,
                // gives false.
                maj.bNightly = node.SelectSingleNode("nightly").InnerText == "1";
                
                // Entries are appended, so after a second parse the entries from the first call
                // are still at the front.
                this.majs.Add(maj);
            }

            Common.debug("Maj_launcher parsed");
            
        }
    }

    public class maj_launcher
    {
        public Int32    ID;
        public String   sAppversion;
        public String   sFileName;
        public Boolean  bNightly;
      
        public maj_launcher() { }

        public void defaultValue()
        {
            this.ID = -1;
            this.sAppversion = "";
            this.sFileName = "";
            this.bNightly = false;
        }

    }
}
