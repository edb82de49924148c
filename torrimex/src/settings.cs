/*
 * Keeps named string options in memory and saves them to a text file, optionally run through a
 * byte-wise transform. Options live in two parallel arrays, where the name at an index pairs with
 * the value at the same index. SetOption adds or overwrites an option and GetOption looks one up.
 * SaveConfig joins every pair and overwrites the file, and ReadConfig splits the file back into
 * pairs and merges them into what is already held. Reading and saving must use the same bCrypted
 * flag, or the text will not round-trip.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace torrimex
{
    public class settings
    {
        /// <summary>
        /// Parallel to valeur_option: both arrays grow together, so an index found here is always
        /// valid there.
        /// </summary>
        string[] nom_option = new string[0];
        string[] valeur_option = new string[0];

        public string ConfigFile;

        public settings()
        {
            ConfigFile = "Settings.txt";
        }

        #region encryptage
        /// <summary>
        /// Maps each byte to 256 minus itself, so applying it twice restores the input: 65 becomes
        /// 191 and 191 becomes 65, while 0 gives 256, which the byte cast in the callers turns back
        /// to 0.
        /// </summary>
        private int AlgoCrypt(int entree) { return 256 - entree; }         // defini l'algo d'encryptage
        private int AlgoDecrypt(int entree) { return 256 - entree; }
        private string CrypterString(string StringEntree)
        {
            char[] chars = StringEntree.ToCharArray();
            for (int i = 0; i < chars.Length; i++)
            {
                // Each char is narrowed to its low byte before the transform, and the result is
                // cast back to a char.
                chars[i] = (char)((byte)AlgoCrypt((byte)chars[i]));
            }
            return CharToString(chars);
        }
        private string DecrypterString(string StringCrypt)
        {
            char[] chars = StringCrypt.ToCharArray();
            for (int i = 0; i < chars.Length; i++)
            {
                chars[i] = (char)((byte)AlgoDecrypt((byte)chars[i]));
            }
            return CharToString(chars);
        }
        private string CharToString(char[] tableau)
        {
            int i = 0;
            string string_return = "";
            while (i < tableau.Length)
            {
                string_return += tableau[i];
                i++;
            }
            return string_return;
        }
        #endregion

        #region sauvegarde du fichier de configuration

        public void SaveConfig(bool bCrypted)
        {
            // FileMode.Create truncates any existing file, so options that are not held in memory
            // are lost on save.
            FileStream fs = File.Open(ConfigFile, FileMode.Create);

            StreamWriter monstreamw = new StreamWriter(fs);

            monstreamw.Write(CreateConfigString(bCrypted));
            monstreamw.Close(); fs.Close();
        }
        
        private string CreateConfigString(bool bCrypted)
        {
            string string_temp = "";
            for (int i = 0; i < nom_option.Length; i++)
            {
                // Example: options a=1 and b=2 give "a%%%1$$$b%%%2$$$", with a separator after the
                // last pair as well.
                string_temp = string_temp + nom_option[i] + "%%%" + valeur_option[i] + "$$$";
            }
            if (bCrypted)
            {
                return CrypterString(string_temp);
            }
            else
            {
                return string_temp;
            }
        }
        #endregion

        #region Lecture du fichier de configuration

        public void ReadConfig(bool bCrypted)
        {
            // When the file is missing, nothing is read and the options already held are kept;
            // pairs that are read are merged into the arrays rather than replacing them.
            if(File.Exists(ConfigFile))
            {
                FileStream fs = File.Open(ConfigFile, FileMode.Open);

                StreamReader monstreamr = new StreamReader(fs);
                if (bCrypted)
                {
                    TraitementConfigString(DecrypterString(monstreamr.ReadToEnd()));
                }
                else
                {
                    TraitementConfigString(monstreamr.ReadToEnd());
                }
                monstreamr.Close(); fs.Close();
            }
        }

        private void TraitementConfigString(string ConfigString)
        {

            // separation des options du fichier de config
            string[] split = ConfigString.Split(new string[] { "$$$" }, StringSplitOptions.None);
            // boucle de separation et de traitement
            for (int i = 0; i < split.Length; i++)
            {
                // The piece after the final "$$$" is empty and holds no "%%%", so the one-argument
                // SetOption ignores it.
                SetOption(split[i]);
            }
        }

        public void SetOption(string NomOption, string Valeur)
        {
            // Names match exactly and case-sensitively, and an existing name keeps its position
            // with only its value changed, so when a file repeats a name the last value wins.
            int index_option = SearchInArray(nom_option, NomOption);
            if (index_option > -1)
            {
                valeur_option[index_option] = Valeur;
            }
            else
            {
                nom_option = AgrandirTableau(nom_option, NomOption);
                valeur_option = AgrandirTableau(valeur_option, Valeur);
            }
        }
        private void SetOption(string Option)
        {
            string[] split = Option.Split(new string[] { "%%%" }, StringSplitOptions.None);
            // A piece with no separator, or with "%%%" inside its name or value, splits into
            // another count and is dropped silently.
            if (split.Length == 2)
            {
                SetOption(split[0], split[1]);
            }
        }

        public string GetOption(string NomOption, string DefaultVal)
        {
            int index_option = SearchInArray(nom_option, NomOption);
            string strSortie = "";
            if (index_option > -1)
            {
                strSortie = valeur_option[index_option];
            }
            else
            {
                strSortie = DefaultVal;
            }
            return strSortie;
        }
        public string GetOption(string NomOption)
        {
            return GetOption(NomOption, "");
        }

        /// <summary>
        /// Returns the first index whose entry equals needle, or -1 when there is no match or the
        /// array is empty.
        /// </summary>
        public int SearchInArray(string[] tableau, string needle)
        {
            for (int i = 0; i < tableau.Length; i++)
            {
                if (tableau[i] == needle)
                {
                    return i;
                }
            }
            return -1;
        }

        /// <summary>
        /// Copies into a new array one slot longer and puts the new entry last, so each added
        /// option copies the whole array.
        /// </summary>
        private string[] AgrandirTableau(string[] tableau_base, string nouvelle_entree)
        {
            string[] tableau_sortie = new string[tableau_base.Length + 1];
            int i = 0;
            for (; i < tableau_base.Length; i++)
            {
                tableau_sortie[i] = tableau_base[i];
            }
            tableau_sortie[i] = nouvelle_entree;

            return tableau_sortie;
        }
        #endregion

        /// <summary>
        /// Writes the given text to the file as it is, with no transform and without touching the
        /// options in memory; a later ReadConfig parses it like any saved file.
        /// </summary>
        public void SetDefaultConfig(string Default_option)
        {
            FileStream fs = File.Open(ConfigFile, FileMode.Create);

            StreamWriter monstreamw = new StreamWriter(fs);

            monstreamw.Write(Default_option);
            monstreamw.Close(); fs.Close();
        }
    }
}
