// Stand-in for the launcher's installer (setup.exe), a Windows program of the release process that
// is not rebuilt here. It installs nothing: it appends to setup.log, in the folder it runs from,
// the time and that folder, so that a run of the downloaded setup can be seen. stubs/start builds
// it into each release file that data/releases.txt names.
using System;
using System.IO;

static class setup
{
	static void Main()
	{
		string folder = AppDomain.CurrentDomain.BaseDirectory;
		File.AppendAllText(Path.Combine(folder, "setup.log"), DateTime.Now.ToString("s") + " ran from " + folder + Environment.NewLine);
	}
}
