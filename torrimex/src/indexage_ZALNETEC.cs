/*
 * Builds file indexes for an update process and compares two saved indexes. openIndexFile starts a
 * fresh Directory_Maj. launchIndexQueue walks each queued folder recursively, recording path,
 * size, MD5 and last write time per file, and closeIndexFile binary-serializes the result.
 * readIndexFile and readIndexFile_server load two indexes and pass them to compareIndex.
 * compareIndex deletes local files missing from the server side, and lists new or changed files in
 * file_list with their byte total in total_octect. The public fields carry settings and progress
 * between calls, and openIndexFile must run before indexing, since dir is null until then.
 */
using System;
using System.Windows.Forms;
using lorvano;
using System.Collections;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;
using System.Xml.Serialization;
using System.Windows;
namespace torrimex
{
    public class indexage_ZALNETEC:Object
    {
        /// <summary>
        /// Created by openIndexFile and filled by makeIndex. closeIndexFile serializes it.
        /// </summary>
        private Directory_Maj dir = null;
        /// <summary>
        /// When true, makeIndex increments fileFounded once per file. totalFiles grows by each
        /// folder's file count regardless of this flag.
        /// </summary>
        public bool useProgress = false;
        public  int totalFiles = 0;
        public int fileFounded = 0;
        public string tools_status = "";
        public bool index_done = false;
        public bool indexing = false;
        public long total_octect = 0;
        public string[] file_list = new string[0];
        /// <summary>
        /// Root folder against which compareIndex resolves the relative paths it deletes.
        /// </summary>
        public string workPath = "";
        /// <summary>
        /// When set, compareIndex writes its messages to this box instead of the default debug
        /// output.
        /// </summary>
        public RichTextBox logBox = null;
        /// <summary>
        /// Prefix that launchIndexQueue asks makeIndex to strip from every recorded path.
        /// </summary>
        public string gl_system_Path = "";
        public string[] list_toIndexed = new string[0];

        public indexage_ZALNETEC()
        {
            defaultValue();
        }

        /// <summary>
        /// Resets the flags, byte total and file list. totalFiles, fileFounded, the queue and the
        /// paths keep their values.
        /// </summary>
        public void defaultValue()
        {
            this.tools_status = "";
            this.index_done = false;
            this.indexing = false;
            this.total_octect = 0;
            this.file_list = new string[0];
        }

        public void openIndexFile()
        {
            this.index_done = false;
            this.dir = new Directory_Maj();
            this.dir.files.Clear();
            // The queue is emptied too, so list_toIndexed must be filled after opening, not
            // before.
            this.list_toIndexed = new string[0];

        }

        public void closeIndexFile(String filename)
        {
            // FileMode.Create replaces any existing file of that name.
            Stream stream = File.Open(filename, FileMode.Create);
            BinaryFormatter formatter = new BinaryFormatter();
            // Simple mode lets a later deserialization load the assembly without an exact version
            // match.
            formatter.AssemblyFormat = FormatterAssemblyStyle.Simple;

            formatter.Serialize(stream, this.dir);

            stream.Close();
            this.index_done = true;

        }
        public void launchIndexQueue()
        {
            // Every queued root is indexed into the same dir, so entries from all roots share one
            // collection keyed by relative path.
            foreach (String path in this.list_toIndexed)
            {
                this.makeIndexFile(path, this.gl_system_Path); 
            }

        }

        public void makeIndexFile(String root_dir, String system_Path)
        {
            Common.debug(" base dire => [" + root_dir + "]");
            makeIndex(root_dir, this.dir, system_Path);


        }
        public void makeIndex(String basedir, Directory_Maj dir, String system_Path)
        {
            ArrayList subFolders = new ArrayList();
            Common.debug("check into " + basedir,true);
            if (!Directory.Exists(basedir))
                return;

            string[] FilesPath = Directory.GetFiles(basedir);
            // totalFiles is never reset by defaultValue, so it keeps growing across indexing runs.
            this.totalFiles += FilesPath.Length;
            foreach (string fichier in FilesPath)
            {
                if (useProgress == true) this.fileFounded++;
                String my_path="";
                // Replace removes system_Path plus a forward slash wherever it appears. For
                // example, with system_Path "root", the path "root/data/a.txt" is stored as
                // "data/a.txt". A path joined with another separator is kept whole.
                if (system_Path != "")
                {
                    my_path = fichier.Replace(system_Path + "/", "");
                }
                else
                {
                    my_path = fichier;
                }
                Files_Maj file_maj = new Files_Maj();
                file_maj.path = my_path;
                FileInfo file_info = new FileInfo(fichier);
                file_maj.size = file_info.Length;
                file_maj.md5Checksum = Common.getMd5Checksum(fichier);
                file_maj.lastModified = file_info.LastWriteTime;
                // Add refuses a key already present, so two files that reduce to the same relative
                // path raise an exception here.
                dir.files.Add(file_maj.path, file_maj);

            }
            // Subfolders are visited only after the current folder's files, depth first. A missing
            // folder returns quietly at the top of the call.
            foreach (string Dir in Directory.GetDirectories(basedir))
            {
                makeIndex(Dir,dir,system_Path);
            }
        }
        public void readIndexFile()
        {
            Directory_Maj client = new Directory_Maj();
            Directory_Maj server = new Directory_Maj();
            // Only server.xml is checked for existence. client.xml is opened directly below and
            // must exist, or File.Open throws.
            if (!File.Exists("server.xml"))
            {
                return;
            }

            Stream stream = File.Open("server.xml", FileMode.Open);
            BinaryFormatter formatter = new BinaryFormatter();
            formatter.AssemblyFormat = FormatterAssemblyStyle.Simple;
            // The binder limits deserialization to the index types it lists.
            formatter.Binder = new index_binder();
            try
            {
                server = (Directory_Maj)formatter.Deserialize(stream);
            }
            finally
            {
                stream.Close();
            }


            //fichier client
            stream = File.Open("client.xml", FileMode.Open);
            // The same formatter, with its binder, is reused for the client file.
            formatter.AssemblyFormat = FormatterAssemblyStyle.Simple;
            try
            {
                client = (Directory_Maj)formatter.Deserialize(stream);
            }
            finally
            {
                stream.Close();
            }
            compareIndex(client, server);

            // The flags are set only after compareIndex has finished deleting files and building
            // file_list.
            index_done = true;
            indexing = false;


        }

        public void readIndexFile_server()
        {
            Directory_Maj client = new Directory_Maj();
            Directory_Maj server = new Directory_Maj();
            if (!File.Exists("server.xml"))
            {
                //aucun fichier en ligne sur le serveur
                return;
            }
            // Both server.xml and server_last.xml must exist, or the method returns without
            // comparing anything.
            if (!File.Exists("server_last.xml"))
            {
                return;
            }
            //fichier server
            Stream stream = File.Open("server.xml", FileMode.Open);
            BinaryFormatter formatter = new BinaryFormatter();
            formatter.AssemblyFormat = FormatterAssemblyStyle.Simple;
            formatter.Binder = new index_binder();
            try
            {
                server = (Directory_Maj)formatter.Deserialize(stream);
            }
            finally
            {
                stream.Close();
            }

            stream = File.Open("server_last.xml", FileMode.Open);
            try
            {
                formatter.AssemblyFormat = FormatterAssemblyStyle.Simple;
                // If this deserialization fails, the error is only logged and client stays the
                // empty Directory_Maj. compareIndex then deletes nothing and lists every server
                // file as missing.
                client = (Directory_Maj)formatter.Deserialize(stream);
            }
            catch (Exception ex)
            {
                Common.debug(ex.Message);
            }
            stream.Close();
            // Unlike readIndexFile, this leaves index_done and indexing untouched.
            compareIndex(client, server);

        }



        public void compareIndex(Directory_Maj client, Directory_Maj server)
        {
            // total_octect and file_list are rebuilt from scratch on each call.
            total_octect = 0;
            // Deletion pass: each client entry with no server entry under the same path is deleted
            // under workPath.
            foreach (DictionaryEntry entry in client.files)
            {

                Files_Maj file = (Files_Maj)entry.Value;
                if (!server.files.ContainsKey(file.path))
                {
                    // File.Delete does not throw when the file is already absent, but a missing
                    // directory in the path does.
                    System.IO.File.Delete(Path.Combine(workPath, file.path));
                    if (logBox != null)
                        Common.debug("Del =>" + file.path, logBox);
                    else
                        Common.debug("Del =>" + file.path);
                }
            }

            Hashtable Addcounter = new Hashtable();
            file_list = new string[0];
                // Worked case: client holds a (MD5 X) and b (MD5 Y), server holds a (MD5 X) and c
                // (MD5 Z, 10 bytes). Then b is deleted, a is unchanged, file_list becomes ["c"]
                // and total_octect becomes 10.
                foreach (DictionaryEntry entry in server.files)
                {
                    Files_Maj file = (Files_Maj)entry.Value;

                    if (!client.files.ContainsKey(file.path))
                    {
                        //telecharger fichier manquant
                        Addcounter.Add(file.path, file);
                        file_list = Common.AddToStringArray(file_list,file.path);
                        total_octect += file.size;
                        if (logBox != null)
                            Common.debug("Add =>" + file.path, logBox,true);
                        else
                            Common.debug("Add =>" + file.path,true);
                    }
                    else
                    {
                        Files_Maj c_file =  (Files_Maj)client.files[file.path];
                        // Only the MD5 checksums decide whether a file changed. Size and
                        // lastModified are not compared.
                        if (c_file.md5Checksum != file.md5Checksum)
                        {
                            Addcounter.Add(file.path, file);
                            file_list = Common.AddToStringArray(file_list, file.path);
                            total_octect += file.size;
                            //miseajour
                            if (logBox != null)
                            {
                                Common.debug("Update =>" + file.path, logBox,true);
                            }
                            else
                            {
                                Common.debug("Update =>" + file.path,true);
                                // Both checksums are logged only when no logBox is set.
                                Common.debug("MD5_client =>" + c_file.md5Checksum + " != " + file.md5Checksum);
                            }


                        }
                        else
                        {
                            //rien faire sont identiques
                            if (logBox != null)
                                Common.debug("No change =>" + file.path, logBox,true);

                        }
                    }
                }


        }

      
    }

    /// <summary>
    /// The index files come from the update server: they may bring back the index's own types
    /// and no other.
    /// </summary>
    sealed class index_binder : SerializationBinder
    {
        /// <summary>
        /// The three types an index can contain. Any other type name in the stream is refused.
        /// </summary>
        static readonly Type[] types = { typeof(Directory_Maj), typeof(Files_Maj), typeof(Hashtable) };

        public override Type BindToType(string assemblyName, string typeName)
        {
            foreach (Type t in types)
            {
                // The match uses the type's full name only, and the assembly name is ignored. An
                // unmatched name throws and aborts the whole Deserialize call.
                if (t.FullName == typeName)
                    return t;
            }
            throw new SerializationException("Type refusé dans l'index => " + typeName);
        }
    }
}
