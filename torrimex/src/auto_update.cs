/*
 * Checks a web endpoint for a newer launcher release, downloads its installer and starts it.
 * checkUpdate fetches and parses the release list and compares the first entry with this
 * assembly's version text. On any difference it calls downloadSetup, which starts an async
 * download on the shared WebClient. That client raises DownloadFileCallback, which runs
 * launcher_setup only once the file has completed. While the transfer runs, callers can read
 * downloading, downloaded, byteReceived and percentage.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Forms;
using System.Net;
using System.Globalization;
using System.Reflection;
using torrimex.Class_PDO;

namespace torrimex
{
    public class auto_update
    {

        /// <summary>
        /// Holds only the third (Build) component of the assembly version.
        /// </summary>
        public int buildNumber;
        public string About;
        public maj_launcher nextMaj;
        WebClient client = new WebClient();

        /// <summary>
        /// Field initializers read Common.sfpsettings when the object is built, so those settings
        /// must be loaded before an auto_update is created.
        /// </summary>
        private string server_user = Common.sfpsettings.ftpLauncher_user;
        private string server_pwd = Common.sfpsettings.ftpLauncher_pwd;


        MyMsg mymsg = new MyMsg();
        public bool hasMaj = false;
        public string nextVersion = "";

        public maj_launchers majs = new maj_launchers();

        public Boolean downloading = false;
        public Boolean downloaded = false;
        public long byteReceived = 1;
        public double percentage = 1;

        public auto_update()
        {
            buildNumber = Assembly.GetExecutingAssembly().GetName().Version.Build;

            Version AssemblyVersion = Assembly.GetExecutingAssembly().GetName().Version;
            About = string.Format(CultureInfo.InvariantCulture, "{0}.{1}.{2} (r{3})", AssemblyVersion.Major, AssemblyVersion.Minor, AssemblyVersion.Build, AssemblyVersion.Revision);

            client.Credentials = new NetworkCredential(server_user, server_pwd);
            // The handlers are attached once here, so every download on this client reports to the
            // same two callbacks.
            client.DownloadFileCompleted += new AsyncCompletedEventHandler(this.DownloadFileCallback);
            client.DownloadProgressChanged += new DownloadProgressChangedEventHandler(this.DownloadProgressCallback);

        }

        public void checkUpdate()
        {

            String versionNum = "null";

            // The version check uses a separate WebClient without credentials; it shadows the
            // field client, which is kept for the installer download.
            using (WebClient client = new WebClient())
            {
                try
                {
                    // The nightly option is sent as the bNightly query value and defaults to "0".
                    versionNum = client.DownloadString(Common.sfpsettings.LastVersion_uri+"?bNightly="+Common.ste.GetOption("nightly_mode","0"));
                    majs.parseXml(versionNum);
                    // An empty list makes majs.majs[0] throw, and the catch below reports that
                    // like a network or XML error.
                    nextMaj = majs.majs[0];
                }
                catch (Exception e)
                {
                    Common.debug("auto_update ERROR url => "+ Common.sfpsettings.LastVersion_uri +" msg => " + e.Message,true);
                    mymsg.sTitle = "Erreur dans la mise à jours";
                    mymsg.sMessage = "Une erreur dans le processus de mise à jours a été trouvée. Celui-ci c'est arrêté.\r\nMessage: "+ e.Message;
                    mymsg.show();
                    // After a failure nextMaj may never have been set, so the method returns
                    // before the version comparison.
                    return;
                }
            }

            // This is a plain string inequality, so any difference from the server's version text,
            // older or newer, starts a download.
            if (this.About != nextMaj.sAppversion && versionNum != "null")
            {

                Common.debug("Téléchargement de la maj launcher => version:" + About + "<=>" + nextMaj.sAppversion );
                this.nextVersion = nextMaj.sAppversion;

                this.hasMaj = true;

                downloadSetup();
            }
            else
            { 
                if(versionNum == "null") {
                    Common.debug("Erreur dans l'option du n° de version => " + versionNum);
                }
                else
                {
                    Common.debug("Pas de mise à jours => version:" + About + "=" + nextMaj.sAppversion); 
                }
            }

        }

        public void downloadSetup()
        {

            // The file name is appended directly to ftpLauncher_uri, so that setting must end with
            // its own separator.
            Uri uri = new Uri(Common.sfpsettings.ftpLauncher_uri + nextMaj.sFileName);

            try
            {
                // The installer is written as setup.exe in the current working directory, the same
                // relative name launcher_setup starts. downloading is set only if starting the
                // async call did not throw.
                client.DownloadFileAsync(uri, "setup.exe");
                this.downloading = true;
            }
            catch (Exception e)
            {
                Common.debug("auto_update DL ERROR msg => " + e.Message, true);
            }
        }

        public void launcher_setup()
        {
            mymsg.sTitle = "Maj automatique du launcher";
            mymsg.sMessage = "Une mise à jours du launcher à été trouvée, elle va se lancer automatiquement !\r\rSi ça ne marche pas il faudra télécharger la nouvelle version au lien suivant: http://forum.example/viewtopic.php?f=121&t=831"
                           + "\r\rNe pas fermer cette fenêtre si en cours de mise à jours";
            mymsg.show();

            // With AutoExecuteMaj off, only the message is shown and the downloaded setup is not
            // run.
            if (Common.sfpsettings.AutoExecuteMaj)
            {
                ProcessStartInfo startInfo = new ProcessStartInfo();
                startInfo.FileName = "setup.exe";
                // The runas verb asks Windows for elevated rights; refusing the prompt makes
                // Process.Start throw, which the catch below reports.
                startInfo.Verb = "runas";

                try
                {
                    Process.Start(startInfo);
                }
                catch (Exception e)
                {
                    mymsg.sTitle = "ERREUR installation maj";
                    mymsg.sMessage = "Une erreur c'est produit, hesitez pas à l'annoncer sur le forum.\r\nMessage:"
                        + e.Message;
                    mymsg.show();
                    Common.debug("auto_update Execute ERROR msg => " + e.Message, true);
                }
            }

        }


        public void DownloadFileCallback(Object sender, AsyncCompletedEventArgs e)
        {
            Common.debug("fin téléchargement du fichier setup");
            this.downloading = false;
            // Completion is also raised on error and on cancellation, so both are checked before
            // the file counts as downloaded.
            if (e.Error != null || e.Cancelled)
            {
                // Nothing complete was downloaded: no setup is run.
                Common.debug("auto_update DL ERROR msg => " + (e.Error != null ? e.Error.Message : "annulé"), true);
                return;
            }
            this.downloaded = true;
            // percentage becomes 100 only here; progress events update byteReceived but never
            // percentage.
            percentage = 100;

            launcher_setup();
        }

        private void DownloadProgressCallback(object sender, DownloadProgressChangedEventArgs e)
        {
            // Holds the byte count of the current transfer only; no expected total is kept.
            this.byteReceived = e.BytesReceived;
              
        }

    }
}
