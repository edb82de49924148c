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
        private Directory_Maj dir = null;
        public bool useProgress = false;
        public  int totalFiles = 0;
        public int fileFounded = 0;
        public string tools_status = "";
        public bool index_done = false;
        public bool indexing = false;
        public long total_octect = 0;
        public string[] file_list = new string[0];
        public string workPath = "";
        public RichTextBox logBox = null;
        public string gl_system_Path = "";
        public string[] list_toIndexed = new string[0];

        public indexage_ZALNETEC()
        {
            defaultValue();
        }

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
            this.list_toIndexed = new string[0];

        }

        public void closeIndexFile(String filename)
        {
            Stream materialStream = File.Open(filename, FileMode.Create);
            BinaryFormatter materialSerializer = new BinaryFormatter();
            materialSerializer.AssemblyFormat = FormatterAssemblyStyle.Simple;

            materialSerializer.Serialize(materialStream, this.dir);

            materialStream.Close();
            this.index_done = true;

        }
        public void launcheIndexQueue()
        {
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
            this.totalFiles += FilesPath.Length;
            foreach (string fichier in FilesPath)
            {
                if (useProgress == true) this.fileFounded++;
                String my_path="";
                if (system_Path != "")
                {
                    my_path = fichier.Replace(system_Path + "/", "");
                }
                else
                {
                    my_path = fichier;
                }
                Files_Maj dir2 = new Files_Maj();
                dir2.path = my_path;
                FileInfo file_info = new FileInfo(fichier);
                dir2.size = file_info.Length;
                dir2.md5Checksum = Common.getMd5Checksum(fichier);
                dir2.lastModified = file_info.LastWriteTime;
                dir.files.Add(dir2.path, dir2);

            }
            foreach (string Dir in Directory.GetDirectories(basedir))
            {
                makeIndex(Dir,dir,system_Path);
            }
        }
        public void readIndexFile()
        {
            Directory_Maj client = new Directory_Maj();
            Directory_Maj server = new Directory_Maj();
            if (!File.Exists("server.xml"))
            {
                return;
            }

            Stream materialStream_server = File.Open("server.xml", FileMode.Open);
            BinaryFormatter materialSerializer_server = new BinaryFormatter();
            materialSerializer_server.AssemblyFormat = FormatterAssemblyStyle.Simple;
            materialSerializer_server.Binder = new index_binder();
            try
            {
                server = (Directory_Maj)materialSerializer_server.Deserialize(materialStream_server);
            }
            finally
            {
                materialStream_server.Close();
            }


            //fichier client
            materialStream_server = File.Open("client.xml", FileMode.Open);
            materialSerializer_server.AssemblyFormat = FormatterAssemblyStyle.Simple;
            try
            {
                client = (Directory_Maj)materialSerializer_server.Deserialize(materialStream_server);
            }
            finally
            {
                materialStream_server.Close();
            }
            compareIndex(client, server);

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
            if (!File.Exists("server_last.xml"))
            {
                return;
            }
            //fichier server
            Stream materialStream_server = File.Open("server.xml", FileMode.Open);
            BinaryFormatter materialSerializer_server = new BinaryFormatter();
            materialSerializer_server.AssemblyFormat = FormatterAssemblyStyle.Simple;
            materialSerializer_server.Binder = new index_binder();
            try
            {
                server = (Directory_Maj)materialSerializer_server.Deserialize(materialStream_server);
            }
            finally
            {
                materialStream_server.Close();
            }

            materialStream_server = File.Open("server_last.xml", FileMode.Open);
            try
            {
                materialSerializer_server.AssemblyFormat = FormatterAssemblyStyle.Simple;
                client = (Directory_Maj)materialSerializer_server.Deserialize(materialStream_server);
            }
            catch (Exception ex)
            {
                Common.debug(ex.Message);
            }
            materialStream_server.Close();
            compareIndex(client, server);

        }



        public void compareIndex(Directory_Maj client, Directory_Maj server)
        {
            total_octect = 0;
            foreach (DictionaryEntry entry in client.files)
            {

                Files_Maj files = (Files_Maj)entry.Value;
                if (!server.files.ContainsKey(files.path))
                {
                    System.IO.File.Delete(Path.Combine(workPath, files.path));
                    if (logBox != null)
                        Common.debug("Del =>" + files.path, logBox);
                    else
                        Common.debug("Del =>" + files.path);
                }
            }

            Hashtable Addcounter = new Hashtable();
            file_list = new string[0];
                foreach (DictionaryEntry entry in server.files)
                {
                    Files_Maj files = (Files_Maj)entry.Value;

                    if (!client.files.ContainsKey(files.path))
                    {
                        //telecharger fichier manquant
                        Addcounter.Add(files.path, files);
                        file_list = Common.AddToStringArray(file_list,files.path);
                        total_octect += files.size;
                        if (logBox != null)
                            Common.debug("Add =>" + files.path, logBox,true);
                        else
                            Common.debug("Add =>" + files.path,true);
                    }
                    else
                    {
                        Files_Maj c_file =  (Files_Maj)client.files[files.path];
                        if (c_file.md5Checksum != files.md5Checksum)
                        {
                            Addcounter.Add(files.path, files);
                            file_list = Common.AddToStringArray(file_list, files.path);
                            total_octect += files.size;
                            //miseajour
                            if (logBox != null)
                            {
                                Common.debug("Update =>" + files.path, logBox,true);
                            }
                            else
                            {
                                Common.debug("Update =>" + files.path,true);
                                Common.debug("MD5_client =>" + c_file.md5Checksum + " != " + files.md5Checksum);
                            }


                        }
                        else
                        {
                            //rien faire sont identiques
                            if (logBox != null)
                                Common.debug("No change =>" + files.path, logBox,true);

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
        static readonly Type[] types = { typeof(Directory_Maj), typeof(Files_Maj), typeof(Hashtable) };

        public override Type BindToType(string assemblyName, string typeName)
        {
            foreach (Type t in types)
            {
                if (t.FullName == typeName)
                    return t;
            }
            throw new SerializationException("Type refusé dans l'index => " + typeName);
        }
    }
}
