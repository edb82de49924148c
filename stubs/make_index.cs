// Stand-in for the server keeper's tool: indexes the served mod folders into server.xml with the
// launcher's own indexer, so the index always matches the files. Usage: make_index.exe <mods folder>
using System;
using System.IO;
using torrimex;

static class make_index
{
	static void Main(string[] args)
	{
		string root = Path.GetFullPath(args[0]);
		indexage_ZALNETEC index = new indexage_ZALNETEC();
		index.openIndexFile();
		index.gl_system_Path = root;
		foreach (string m in File.ReadAllText(Path.Combine(root, "mod_list.txt")).Split(';'))
		{
			index.list_toIndexed = Common.AddToStringArray(index.list_toIndexed, root + "/" + m);
		}
		index.launchIndexQueue();
		index.closeIndexFile(Path.Combine(root, "server.xml"));
	}
}
