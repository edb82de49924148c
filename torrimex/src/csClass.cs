/*
 * Holds shared helpers and the mod file downloader. Common holds the settings objects and writes
 * debug output to the debugger, to a RichTextBox and to a byte-mapped log file; it also grows
 * arrays, formats sizes and computes MD5 hashes. ftpClass first downloads server.xml and
 * mod_list.txt on a worker thread, then fetches files_list one file at a time. download_Onefile
 * starts each transfer, DownloadFileCallback counts it and starts the next, and
 * DownloadProgressCallback keeps byte totals and a speed text for the UI. Directory_Maj and
 * Files_Maj are serializable records for folder trees and file metadata.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Collections;
using System.Windows.Forms;
using System.IO;
using System.Security.Cryptography;
using System.Diagnostics;
using System.Net;
using System.Threading;


namespace torrimex
{
    /// <summary>
    /// Serializable marks the class for binary serialization; subdirs and files are untyped
    /// Hashtables, so whatever is stored in them must be serializable too.
    /// </summary>
    [Serializable()]
    public class Directory_Maj
    {
        public String path;
        public Hashtable subdirs = new Hashtable();
        public Hashtable files = new Hashtable();
    }

    /// <summary>
    /// Metadata record for one file: modification time, size in bytes, path and checksum text.
    /// </summary>
    [Serializable()]
    public class Files_Maj
    {
        public DateTime lastModified;
        public long size;
        public String path;
        public String md5Checksum;
        
    }


    
    

    public static class Common
    {

        public static void common()
        {
        }

        /// <summary>
        /// Sets fr-CH for this thread and as the default for threads that have not set their own
        /// culture. Number formats in ConvertirTaille and the date in the log header therefore
        /// follow that culture.
        /// </summary>
        public static void setCulture()
        {
            Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("fr-CH");
            Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("fr-CH");

            System.Globalization.CultureInfo.DefaultThreadCurrentCulture = new System.Globalization.CultureInfo("fr-CH");
            System.Globalization.CultureInfo.DefaultThreadCurrentUICulture = new System.Globalization.CultureInfo("fr-CH");
        }

        // parametres divers
        public static zalnetec_settings sfpsettings = new zalnetec_settings();
        /// <summary>
        /// ste supplies options such as nightly_mode, which auto_update reads.
        /// </summary>
        public static settings ste = new settings();

        //
        // Summary:
        //     Outputs a debug message to all debuggers listening on the Debugger stream.
        //
        // Parameters:
        //   str:
        //     The message to be outputted.
        public static void debug(string str)
        {
            System.Diagnostics.Debug.WriteLine(str);
        }

        /// <summary>
        /// Writes to the debugger and appends the message to the log file through saveLog only when
        /// log_file is true.
        /// </summary>
        public static void debug(string str, bool log_file)
        {
            System.Diagnostics.Debug.WriteLine(str);
            if (log_file) { 
                saveLog(str); 
            }
        }

        /// <summary>
        /// F_debug assigns box.Text, so the box overloads must be called on the thread that owns
        /// the control.
        /// </summary>
        public static void debug(string str, RichTextBox box)
        {
            System.Diagnostics.Debug.WriteLine(str);
            F_debug(str, box);
        }

        public static void debug(string str, RichTextBox box, bool log_file)
        {
            System.Diagnostics.Debug.WriteLine(str);
            F_debug(str, box);
            if (log_file)
            {
                saveLog(str);
            }
        }

        public static void createHeaderLog()
        {
            // The log name is relative, so the log lives in the current working directory.
            FileInfo header_LogFile = new FileInfo("zalnetec_log.log");
            
            if(File.Exists("zalnetec_log.log"))
            {
                //Log file too heavy ?
                if(header_LogFile.Length >= 150*1024)
                {
                    // At 150 KiB (153,600 bytes) or more the log is deleted; the next debug call
                    // starts a new file through saveLog's append mode.
                    header_LogFile.Delete();
                    Common.debug("Fichier log cleared !",true);
                }
            }


            // Each header line goes through saveLog, so it is stored in the same mapped form as
            // all other log text.
            Common.debug("***********\nZALNETEC LOG\n" + DateTime.Now.ToString() + "\n",true);
            Common.debug("poid: "+ ConvertirTaille(header_LogFile.Length),true);
        }

        public static void saveLog(string txt, int essais = 10){
            // FileMode.Append creates the file if it is missing and writes only at its end.
            try
            {
                using (FileStream fs = File.Open(@"zalnetec_log.log", FileMode.Append))
                using (StreamWriter sw = new StreamWriter(fs))
                {
                    // A newline is put in front before mapping so entries stay separated.
                    // StreamWriter's default UTF-8 encoding writes mapped characters from 128 to
                    // 255 as two bytes, so a reader must decode UTF-8 before calling
                    // DecrypterString.
                    string txt_crypt = Common.CrypterString("\n" + txt);

                    sw.Write(txt_crypt);
                }
            }
            catch(Exception)
            {
                
                System.Threading.Thread.Sleep(10);
                // Not to the file, which just failed: a log that can't be written gives up after a few tries.
                Common.debug("bug LOG => ["+txt+"]");
                // With the default essais of 10 the write is tried at most 11 times: the first
                // call, then retries called with 9 down to 0. After that the message remains only
                // in debug output.
                if (essais > 0)
                {
                    saveLog(txt, essais - 1);
                }
            }
        }

        public static void F_debug(string msg, RichTextBox box)
        {
            // The whole text is reassigned with the message on a new line. The caret then moves to
            // the end, and ScrollToCaret keeps the newest line in view.
            box.Text = box.Text + "\n" + msg;
            box.SelectionStart = box.Text.Length;
            box.ScrollToCaret();
        }


        public static String[] AddToStringArray(String[] StringArray, String Value)
        {
            int p = 0;
            // Arrays can't grow, so a new one of length + 1 is built, and after the loop p equals
            // the old length, which is the new last index. {"a","b"} plus "c" gives {"a","b","c"},
            // and an empty array gives a one-element array.
            String[] list = new String[StringArray.Length + 1];
            for (p = 0; (p <= (StringArray.Length - 1)); p++)
            {
                list[p] = StringArray[p];
            }
            list[p] = Value;
            return list;
        }

        public static Int32[] AddToIntArray(Int32[] IntArray, Int32 Value)
        {
            int p = 0;
            // Same copy-and-append as AddToStringArray, for Int32 values.
            Int32[] list = new Int32[IntArray.Length + 1];
            for (p = 0; (p <= (IntArray.Length - 1)); p++)
            {
                list[p] = IntArray[p];
            }
            list[p] = Value;
            return list;
        }

        public static string ConvertirTaille(long taille_octet)
        {
            // The branches run in ascending order and each later match overwrites the text, so the
            // largest unit reached wins. The tests use integer division: 1536 gives 1536 / 1024 =
            // 1, so "1.50 Ko" with the culture's decimal separator. 0 gives "0.00 o", and from
            // 1,073,741,824 bytes up the result is in Go.
            string ConvertirTaille = string.Empty;
            if (taille_octet < 1024)
            {
                ConvertirTaille = taille_octet.ToString("0.00") + " o";
            }
            if (taille_octet / 1024 >= 1)
            {
                ConvertirTaille = (taille_octet / 1024d).ToString("0.00") + " Ko";
            }
            if (taille_octet / 1024 >= 1024)
            {
                ConvertirTaille = (taille_octet / 1024d / 1024d).ToString("0.00") + " Mo";
            }
            if (taille_octet / 1024 >= 1024 * 1024)
            {
                ConvertirTaille = (taille_octet / 1024d / 1024d / 1024d).ToString("0.00") + " Go";
            }
            return ConvertirTaille;
        }

        public static string ConvertirTaille(double taille_octet)
        {
            // Same thresholds with real division: 2,097,152 gives 2048 ≥ 1024, so "2.00 Mo". NaN
            // fails every test and returns an empty string, while positive infinity passes the
            // upper tests and ends in the Go branch.
            string ConvertirTaille = string.Empty;
            if (taille_octet < 1024)
            {
                ConvertirTaille = taille_octet.ToString("0.00") + " o";
            }
            if (taille_octet / 1024 >= 1)
            {
                ConvertirTaille = (taille_octet/1024).ToString("0.00") + " Ko";
            }
            if (taille_octet / 1024 >= 1024)
            {
                ConvertirTaille = (taille_octet / 1024 / 1024).ToString("0.00") + " Mo";
            }
            if (taille_octet / 1024 >= 1024*1024)
            {
                ConvertirTaille = (taille_octet / 1024 / 1024 / 1024).ToString("0.00") + " Go";
            }
            return ConvertirTaille;
        }

        public static string getMd5Checksum(string fileName)
        {
            try
            {
                // The whole file is hashed as a stream. BitConverter gives dash-separated
                // uppercase pairs, which become 32 lowercase hex digits with no separators.
                using (var md5 = MD5.Create())
                {
                    using (var stream = File.OpenRead(fileName))
                    {
                        var hash = md5.ComputeHash(stream);
                        var md5Checksum = BitConverter.ToString(hash).Replace("-", "").ToLower();
                        stream.Close();

                        return md5Checksum;
                    }
                }
            }
            catch (Exception)
            {
                
            }
            // Any failure, such as a missing or locked file, returns an empty string, which can't
            // be confused with a 32-digit hash.
            return "";
        }



        public static string CrypterString(string StringEntree)
        {
            char[] stringArray = StringEntree.ToCharArray();

            for (int i = 0; i < stringArray.Length; i++)
            {
                // Casting to byte keeps only the low 8 bits of each char. AlgoCrypt gives 256
                // minus that value, and the byte cast turns 256 into 0: a newline (10) becomes
                // 246, and 0 stays 0.
                stringArray[i] = (char)(byte)AlgoCrypt((byte)stringArray[i]);
            }

            return CharToString(stringArray);
        }

        public static string DecrypterString(string StringCrypt)
        {
            char[] stringArray = StringCrypt.ToCharArray();

            for (int i = 0; i < stringArray.Length; i++)
            {
                // This is the same mapping as CrypterString. Because 256 - (256 - b) = b, applying
                // it to mapped text restores each low byte, so 246 goes back to 10.
                stringArray[i] = (char)(byte)AlgoDecrypt((byte)stringArray[i]);
            }

            return CharToString(stringArray);
        }

        /// <summary>
        /// Maps 1..255 to 255..1 and 0 to 256; callers narrow 256 to 0 with a byte cast.
        /// </summary>
        private static int AlgoCrypt(int entree)
        {
            return 256 - entree;
        }

        private static int AlgoDecrypt(int entree)
        {
            return 256 - entree;
        }

        /// <summary>
        /// Builds the string by concatenating each char in order, so the result holds exactly the
        /// array's characters.
        /// </summary>
        private static String CharToString(char[] tableau)
        {
            int          i = 0;
            string chaine = "";

            for (i = 0; i < tableau.Length; i++)
            {
                chaine += tableau[i].ToString();
            }

            return chaine;
        }
    }

    /// <summary>
    /// Client FTP utilisé pour télécharger les fichiers présent sur le server FTP
    /// 
    /// </summary>
    public class ftpClass
    {
        // ref UI 
        private MainForm ui;

        /// <summary>
        /// One WebClient carries every download. It allows only one pending operation at a time, so
        /// files are fetched strictly one after another.
        /// </summary>
        WebClient client = new WebClient();
        /// <summary>
        /// Seconds taken by downloadServerFile on success; it stays at its previous value,
        /// initially 0, if that call fails.
        /// </summary>
        public double ConnectingTime = 0;
        public bool connected = false;
        /// <summary>
        /// Destination root; each entry of files_list is a path relative to both this folder and
        /// server_uri.
        /// </summary>
        public string targetDir;

        public System.Threading.Thread ftp_thread;

        /// <summary>
        /// Read from Common.sfpsettings when the object is built, so those settings must be loaded
        /// first.
        /// </summary>
        private string server_uri = Common.sfpsettings.ftpMaj_uri;
        private string server_user = Common.sfpsettings.ftpMaj_user;
        private string server_pwd = Common.sfpsettings.ftpMaj_pwd;

        public Stopwatch sw = new Stopwatch();

        /// <summary>
        /// Relative paths to fetch. The initial one-element array holds a null entry, so a real
        /// list must be assigned before download_files.
        /// </summary>
        public string[] files_list = new string[1];
        /// <summary>
        /// files_downloaded counts successful files; next_file_key is the index of the file in
        /// progress or the next one to start.
        /// </summary>
        public int    files_downloaded = 0;
        public int next_file_key = 0;
        /// <summary>
        /// octect_downloaded totals bytes across all files. octect_downloaded_l holds the current
        /// file's byte count at its last progress event, so each event adds only the difference.
        /// </summary>
        public double octect_downloaded = 0;
        public double octect_downloaded_l = 0;

        private bool first = false;


        public string cur_speed = "\t0 kb/s\t";

        /// <summary>
        /// Constructor FTP
        /// </summary>
        /// <param name="obj">référence UI pour l'envoye de donnée</param>
        public ftpClass(MainForm obj)
        {
            ui = obj;

            client.Credentials = new NetworkCredential(server_user, server_pwd);
            // The handlers are attached once here, so every file downloaded by this client reports
            // to the same callbacks.
            client.DownloadFileCompleted += new AsyncCompletedEventHandler(this.DownloadFileCallback);
            client.DownloadProgressChanged += new DownloadProgressChangedEventHandler(this.DownloadProgressCallback);

        }

        public void startInit_connection()
        {
            // The synchronous downloads in init_connection run on this worker thread instead of
            // the caller's thread.
            ftp_thread = new System.Threading.Thread(this.init_connection);
            ftp_thread.Start();

        }

        public void abortInit_connection()
        {

            // Abort stops the connection thread, and CancelAsync cancels any pending file
            // download. That download's completion callback then sees Cancelled and does not count
            // it. ftp_thread is set only by startInit_connection.
            ftp_thread.Abort();
            this.client.CancelAsync();
            Common.debug("Abort Connection");
        }

        private void init_connection()
        {
            Common.debug("start connecting",true);
            // The clock starts before downloadServerFile, so ConnectingTime covers both transfers.
            DateTime oldSocket = DateTime.UtcNow;

            if (!downloadServerFile())
            {
                // On failure, connected stays false and ConnectingTime keeps its previous value.
                return;
            }

            //on teste le speed du serveur
            TimeSpan elapsedTime = DateTime.UtcNow - oldSocket;
            ConnectingTime = elapsedTime.TotalSeconds;
            Common.debug("Connected ! time:" + ConnectingTime.ToString() + "s",true);
            // connected becomes true only after sendInfoLaunching returns.
            ui.sendInfoLaunching();
            connected = true;
        }

        /// <summary>
        /// Fetches server.xml and then mod_list.txt synchronously into the working directory; if
        /// the first fails, the second is not tried. Only WebException is caught and turned into
        /// false.
        /// </summary>
        public bool downloadServerFile()
        {
            try
            {
                // fichier server.xml
                client.DownloadFile(server_uri+"/server.xml", "server.xml");

                // fichier liste mod
                client.DownloadFile(server_uri+"/mod_list.txt", "mod_list.txt");
                return true;
            }
            catch (WebException e)
            {
                Common.debug(e.ToString(),true);
                return false;
            }
        }

        /// <summary>
        /// Resets the counters for a new batch, and files_list goes back to one null entry. The
        /// stopwatch, first and connected keep their current values.
        /// </summary>
        public void defaultValue()
        {
            this.next_file_key = 0;
            this.files_downloaded = 0;
            this.files_list = new string[1];
            this.cur_speed = "0";
            this.octect_downloaded = 0;
            this.octect_downloaded_l = 0;

        }

        public Int32 getFiles_downloaded()
        {
            return this.files_downloaded;
        }

        public void download_files()
        {

            // Starts only the first transfer; DownloadFileCallback chains the rest. Calling this
            // while a file is pending makes WebClient throw NotSupportedException, which the
            // WebException catch in download_Onefile does not handle.
            this.download_Onefile(this.next_file_key);
        }

        public void download_Onefile(int key)
        {
            string file = files_list[key];
            
            Common.debug(file);

            // The file's folder is created first, because a download into a missing folder fails.
            string reppath = Path.GetDirectoryName(file);
            Common.debug("=>"+reppath);

            Common.debug("=>" + targetDir + "\\" + reppath + " <> " + Directory.Exists(targetDir + "\\" + reppath));
            if (!Directory.Exists(targetDir + reppath))
            {
                Common.debug("Dir Not exist => " + reppath, true);
                Common.debug("Creating => " + targetDir + "\\" + reppath, true);
                Directory.CreateDirectory(targetDir + "\\" + reppath);
            }

                Uri uri = new Uri(server_uri+"/"+file);
                
                // first tells the progress handler to start the stopwatch.
                this.first = true;

                try
                {
                    // Reset for each file so that the first progress event adds its full byte
                    // count to octect_downloaded.
                    this.octect_downloaded_l = 0;
                    client.DownloadFileAsync(uri, targetDir + "\\" + file);
                    Common.debug("Start Dl[" + uri + "] =>" + targetDir + "\\" + file,true);
                
                }
                catch (WebException e)
                {
                    Common.debug(e.ToString(),true);
                }
        }


        public void DownloadFileCallback(Object sender, AsyncCompletedEventArgs e)
        {
            // The stopwatch is stopped and cleared so that the next file's speed is timed from its
            // own first progress event.
            this.sw.Stop();
            this.sw.Reset();
            this.cur_speed = Common.ConvertirTaille(0L);
            if (e.Error != null || e.Cancelled)
            {
                // A failed file is not counted, so the download never shows as finished.
                Common.debug("Erreur téléchargement => " + this.files_list[this.next_file_key] + " " + e.Error, true);
                // next_file_key stays on the failed file, so calling download_files again retries
                // that file.
                return;
            }

            // Both counters advance only on success. With three files, the third completion sets
            // next_file_key to 3; 3 <= 2 is false, so the chain ends.
            this.files_downloaded = this.files_downloaded + 1;
            this.next_file_key = this.next_file_key + 1;
            ui.onFinishDownload(this.files_downloaded);
            if(this.next_file_key <= this.files_list.Length - 1)
            {
                this.download_Onefile(this.next_file_key);
            }
            
        }

        private void DownloadProgressCallback(object sender, DownloadProgressChangedEventArgs e)
        {
            if (first)
            {
                // Start on a running Stopwatch has no effect, so timing continues from the file's
                // first progress event.
                this.sw.Start();
            }

            // Speed is the current file's bytes divided by the seconds since its first progress
            // event: 2,097,152 bytes after 2 s gives 1,048,576 B/s, shown as "1.00 Mo/s". Before
            // any time has elapsed, the division gives infinity or NaN.
            this.cur_speed = Common.ConvertirTaille(e.BytesReceived / sw.Elapsed.TotalSeconds) + "/s";

            // For example, if one event reports 5000 bytes and the next 8000, the second event
            // adds 3000.
            this.octect_downloaded = this.octect_downloaded + (e.BytesReceived  - this.octect_downloaded_l);
            this.octect_downloaded_l = e.BytesReceived;
        }



        public void resetSpeed()
        {
            
        }





    }
}
