/*
 * Holds the launcher's addresses and update settings. The constructor reads the local options file
 * to set server_mod. fillSettings then normalizes the local volume option and downloads an XML
 * settings document, and setValueFromSettingsXML copies its named values into the public fields.
 * Those fields stay unset until fillSettings succeeds.
 */
using System;
using System.Linq;
using System.Net;

namespace torrimex
{
    public class zalnetec_settings
    {

        public string ftpMaj_uri;
        public string ftpMaj_user;
        public string ftpMaj_pwd;
        public string ftpLauncher_uri;
        public string ftpLauncher_user;
        public string ftpLauncher_pwd;
        public string LastVersion_uri;
        public bool AutoExecuteMaj;
        public string param;
        public string url_forum;
        public string url_forum_lastchangelog;
        public string url_ts;
        public string url_guide;

        public Class_PDO.cl_zalnetec_settings settings = new Class_PDO.cl_zalnetec_settings();

        /// <summary>
        /// Used only by the constructor; fillSettings works through Common.ste instead.
        /// </summary>
        settings ste = new settings();

        public bool server_mod = false;

        public bool UseAnim = true;
        /// <summary>
        /// Built once from the current directory at construction, so a later change of directory
        /// does not move it.
        /// </summary>
        public string AnimUrl = String.Format("file:///{0}/data/anim.html", System.IO.Directory.GetCurrentDirectory());
        public string test = "coucou";

        public string url_launchingGate = "http://launcher-server.example/gate/stat_enter.php";
        public string url_userday = "http://launcher-server.example/charts/stat_charts_day.php";


        public zalnetec_settings()
        {
            ste.ReadConfig(false);
            // Only the exact text "true" turns server mode on, and a missing option falls back to
            // "false".
            if (ste.GetOption("server_mod","false") == "true")
            {
                server_mod = true;
            }
            else
            {
                server_mod = false;
            }
        }

        public void fillSettings()
        {
             Common.ste.ReadConfig(false);
            string volume = Common.ste.GetOption("volume", "null_null");
            // A missing volume, or one containing a dot such as "0.5", is reset to "50"; saving
            // and then reading again writes the result back to the file before use.
            if (volume == "null_null" || volume.Contains('.'))
            {
                Common.ste.SetOption("volume", "50");
            }
            Common.ste.SaveConfig(false);
            Common.ste.ReadConfig(false);

            string url = "http://launcher-server.example/xml/settings_xml.php";
            using (WebClient wc = new WebClient())
            {
                try
                {
                    // DownloadString blocks the calling thread until the document arrives or the
                    // request fails.
                    string xmlstr = wc.DownloadString(new Uri(url));
                    this.settings.parseXml(xmlstr);
                    // Without the settings (server unreachable), the addresses stay unset: no crash at start.
                    this.setValueFromSettingsXML();
                }
                catch (Exception ex)
                {
                    Common.debug("Get XML Settings ERROR url => " + url + " msg => " + ex.Message, true);
                }
            }

        }

        public void setValueFromSettingsXML()
        {
            ftpMaj_uri = settings.getSettingValue("ftpMaj_uri");
            ftpMaj_user = settings.getSettingValue("ftpMaj_user");
            ftpMaj_pwd = settings.getSettingValue("ftpMaj_pwd");
            ftpLauncher_uri = settings.getSettingValue("ftpLauncher_uri");
            ftpLauncher_user = settings.getSettingValue("ftpLauncher_user");
            ftpLauncher_pwd = settings.getSettingValue("ftpLauncher_pwd");
            LastVersion_uri = settings.getSettingValue("LastVersion_uri");
            // Any value other than exactly "true" gives false.
            AutoExecuteMaj = (settings.getSettingValue("AutoExecuteMaj") == "true");
            param = settings.getSettingValue("param");
            url_forum = settings.getSettingValue("url_forum");
            url_forum_lastchangelog = settings.getSettingValue("url_forum_lastchangelog");
            url_ts = settings.getSettingValue("url_ts");
            url_guide = settings.getSettingValue("url_guide");
        }

        public void changeTest(string str)
        {
            test = str;
        }
    }
}
