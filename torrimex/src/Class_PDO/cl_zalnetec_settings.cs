/*
 * Turns an XML list of id/name/value settings into a dictionary keyed by setting name, and answers
 * lookups from it. parseXml must run before getSettingValue, and each parseXml call adds to the
 * same dictionary.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace torrimex.Class_PDO
{
    public class cl_zalnetec_settings
    {
        
        public XmlDocument doc = new XmlDocument();
        public Dictionary<string, cl_zalnetec_setting> settings = new Dictionary<string, cl_zalnetec_setting>();

        public cl_zalnetec_settings()
        {
        }

        public void parseXml(string xml)
        {

            // With no resolver, LoadXml does not fetch external DTDs or entities that the text
            // refers to.
            doc.XmlResolver = null;
            doc.LoadXml(xml);
            // The absolute path matches only setting elements directly under a datas root, so any
            // other root gives an empty list and adds nothing.
            XmlNodeList list = doc.DocumentElement.SelectNodes("/datas/setting");

            foreach (XmlNode node in list)
            {
                cl_zalnetec_setting zalnetec_set = new cl_zalnetec_setting();

                // Each setting needs id, name and value children. A missing child makes
                // SelectSingleNode return null, and a non-integer id makes int.Parse throw; either
                // way the loop stops and settings added so far stay.
                zalnetec_set.ID = int.Parse(node.SelectSingleNode("id").InnerText);
                zalnetec_set.sName = node.SelectSingleNode("name").InnerText;
                zalnetec_set.sValue = node.SelectSingleNode("value").InnerText;
                // Add throws on a name that is already present, including one left from an earlier
                // parseXml call.
                this.settings.Add(zalnetec_set.sName, zalnetec_set);
            }

            Common.debug("Setting parsed");
        }

        public string getSettingValue(string sName)
        {
            // Throws KeyNotFoundException when no setting of that name has been parsed.
            return this.settings[sName].sValue;
        }

    }

    public class cl_zalnetec_setting
    {
        public Int32 ID;
        public String sName;
        public String sValue;


        public cl_zalnetec_setting()
        {
        }

        public void defaultValue()
        {
            this.ID = -1;
            this.sName = "";
            this.sValue = "";
        }
    }
}
