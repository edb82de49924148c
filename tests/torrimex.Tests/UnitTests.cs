/*
 * Unit tests that pin down behaviour through assertions. They cover the settings file format and
 * its crypted round trip, XML parsing of server settings and release lists, size formatting, the
 * crypted log, the progress control, index comparison and the refusal of bad intro volumes.
 * Several tests change the process-wide current directory, which the log and index code resolve
 * their relative file names against.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using lorvano;
using torrimex.Class_PDO;
using Xunit;

namespace torrimex.Tests
{
	public class SettingsFileTests
	{
		[Fact]
		public void Options_round_trip_plain_and_crypted_with_defaults()
		{
			// GetTempFileName creates an empty file and returns its path, so each run writes to
			// its own file.
			string file = Path.GetTempFileName();
			settings written = new settings { ConfigFile = file };
			written.SetOption("SelectedPath", "C:/Jeux/Arma 3");
			written.SetOption("volume", "40");
			// Setting a key twice keeps one entry with the last value, which is why "volume"
			// appears once with 70 below.
			written.SetOption("volume", "70");
			written.SaveConfig(false);
			// The plain format is key%%%value$$$ for each entry, in insertion order, with the
			// separator also after the last entry.
			Assert.Equal("SelectedPath%%%C:/Jeux/Arma 3$$$volume%%%70$$$", File.ReadAllText(file));

			// Saving crypted rewrites the same file; this only checks that the plain separators no
			// longer show.
			written.SaveConfig(true);
			Assert.DoesNotContain("%%%", File.ReadAllText(file));
			settings read = new settings { ConfigFile = file };
			read.ReadConfig(true);
			Assert.Equal("C:/Jeux/Arma 3", read.GetOption("SelectedPath"));
			// The default is used only when the key is absent: the stored 70 wins over 50, while
			// "missing" gets 50, or "" without a default.
			Assert.Equal("70", read.GetOption("volume", "50"));
			Assert.Equal("50", read.GetOption("missing", "50"));
			Assert.Equal("", read.GetOption("missing"));
		}
	}

	public class ServerXmlTests
	{
		[Fact]
		public void Settings_xml_gives_each_value_by_name()
		{
			cl_zalnetec_settings s = new cl_zalnetec_settings();
			s.parseXml("<datas><setting><id>1</id><name>param</name><value>-nosplash</value></setting>"
				+ "<setting><id>2</id><name>url_ts</name><value>ts3server://ts</value></setting></datas>");
			Assert.Equal("-nosplash", s.getSettingValue("param"));
			Assert.Equal("ts3server://ts", s.getSettingValue("url_ts"));
			// Unlike settings.GetOption, a name absent from the XML throws instead of giving an
			// empty value.
			Assert.Throws<KeyNotFoundException>(() => s.getSettingValue("url_guide"));
		}

		[Fact]
		public void Release_list_keeps_order_and_nightly_flag()
		{
			maj_launchers m = new maj_launchers();
			// Entries keep the XML order (id 2 first), not an order by id or version.
			m.parseXml("<datas><maj><id>2</id><version>1.1.0 (r0)</version><filename>b.exe</filename><nightly>1</nightly></maj>"
				+ "<maj><id>1</id><version>1.0.0 (r0)</version><filename>a.exe</filename><nightly>0</nightly></maj></datas>");
			Assert.Equal("1.1.0 (r0)", m.majs[0].sAppversion);
			Assert.Equal("b.exe", m.majs[0].sFileName);
			Assert.True(m.majs[0].bNightly);
			Assert.False(m.majs[1].bNightly);
		}
	}

	public class CommonTests
	{
		[Fact]
		public void Sizes_are_shown_in_the_largest_unit()
		{
			// setCulture runs before formatting; the expected strings use a dot as the decimal
			// separator.
			Common.setCulture();
			Assert.Equal("512.00 o", Common.ConvertirTaille(512L));
			// Units step by 1024: 2048 / 1024 = 2.00 Ko, and the double 1536 / 1024 = 1.50 Ko.
			Assert.Equal("2.00 Ko", Common.ConvertirTaille(2048L));
			Assert.Equal("3.00 Mo", Common.ConvertirTaille(3L * 1024 * 1024));
			Assert.Equal("5.00 Go", Common.ConvertirTaille(5L * 1024 * 1024 * 1024));
			Assert.Equal("1.50 Ko", Common.ConvertirTaille(1536d));
		}

		[Fact]
		public void Log_is_written_crypted_and_cleared_past_150_Ko()
		{
			Directory.SetCurrentDirectory(Path.GetTempPath());
			string crypted = Common.CrypterString("Connecté !");
			Assert.NotEqual("Connecté !", crypted);
			Assert.Equal("Connecté !", Common.DecrypterString(crypted));

			// A log of exactly 150 × 1024 characters already counts as past the limit, so the next
			// header starts with the cleared notice.
			File.WriteAllText("zalnetec_log.log", new string('x', 150 * 1024));
			Common.createHeaderLog();
			Common.debug("Dossier correct", true);
			// The whole file is decrypted as one string, so the header and the debug line are
			// stored crypted together.
			string log = Common.DecrypterString(File.ReadAllText("zalnetec_log.log"));
			Assert.StartsWith("\nFichier log cleared !\n***********\nZALNETEC LOG", log);
			Assert.EndsWith("\nDossier correct", log);

			// A log that can't be written (here a folder stands in its place) is given up, not retried for ever.
			Directory.SetCurrentDirectory(Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"))).FullName);
			// A folder with the log's name makes the write fail; the test passes if debug returns
			// without throwing.
			Directory.CreateDirectory("zalnetec_log.log");
			Common.debug("Dossier correct", true);
			Directory.SetCurrentDirectory(Path.GetTempPath());
		}
	}

	public class ProgressTests
	{
		[Fact]
		public void Steps_past_max_or_min_are_ignored_and_percent_is_shown()
		{
			zalnetec_progress p = new zalnetec_progress();
			Label label = Ui.Get<Label>(p, "label1");
			p.setVal(50);
			Assert.Equal("50%", label.Text);
			// From 50, a step of 60 would reach 110 or −10, so both calls are ignored and the
			// value stays 50.
			p.step = 60;
			p.increment();
			p.decrement();
			Assert.Equal(50d, p.val);
			Assert.Equal("50%", label.Text);
			p.step = 50;
			// A step that lands exactly on 100 is accepted.
			p.increment();
			Assert.Equal("100%", label.Text);
			Assert.Equal(Ui.Get<Panel>(p, "box").Width - 18, Ui.Get<Panel>(p, "bar").Width);
			// Without the percent mode the label shows the bare number; the decrement goes from
			// 100 to 50.
			p.usePercent = false;
			p.decrement();
			Assert.Equal("50", label.Text);
		}
	}

	public class IndexTests
	{
		static Files_Maj File_(string path, string md5, long size)
		{
			return new Files_Maj { path = path, md5Checksum = md5, size = size };
		}

		[Fact]
		public void Compare_deletes_lists_missing_and_changed_and_sums_their_sizes()
		{
			string work = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(Path.Combine(work, "@mod"));
			File.WriteAllText(Path.Combine(work, "@mod", "gone.pbo"), "x");
			Directory_Maj client = new Directory_Maj();
			Directory_Maj server = new Directory_Maj();
			foreach (Files_Maj f in new[] { File_("@mod/gone.pbo", "a", 1), File_("@mod/same.pbo", "b", 2), File_("@mod/changed.pbo", "c", 4) })
				client.files.Add(f.path, f);
			foreach (Files_Maj f in new[] { File_("@mod/same.pbo", "b", 2), File_("@mod/changed.pbo", "C", 40), File_("@mod/new.pbo", "d", 300) })
				server.files.Add(f.path, f);

			indexage_ZALNETEC index = new indexage_ZALNETEC { workPath = work };
			// gone.pbo is only on the client, so it is deleted under workPath. changed.pbo differs
			// in checksum and new.pbo is only on the server, so both are listed. Their server
			// sizes add up to 40 + 300 = 340, and the client's 4 is not counted.
			index.compareIndex(client, server);

			Assert.False(File.Exists(Path.Combine(work, "@mod", "gone.pbo")));
			// A SortedSet is used because the order of file_list is not checked.
			Assert.Equal(new[] { "@mod/changed.pbo", "@mod/new.pbo" }, new SortedSet<string>(index.file_list));
			Assert.Equal(340, index.total_octect);
		}

		[Fact]
		public void Without_server_xml_nothing_is_compared()
		{
			// A fresh empty folder holds no server XML, so readIndexFile must leave file_list as
			// it was.
			Directory.SetCurrentDirectory(Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"))).FullName);
			indexage_ZALNETEC index = new indexage_ZALNETEC();
			index.file_list = new[] { "@mod/a.pbo" };
			index.readIndexFile();
			Assert.Equal(new[] { "@mod/a.pbo" }, index.file_list);
		}
	}

	public class IntroVolumeTests
	{
		[Fact]
		public void A_bad_volume_is_refused_without_touching_the_page()
		{
			// No page is loaded: any use of the document would throw.
			zalnetec_anim intro = new zalnetec_anim { owner_panel = new WebBrowser() };
			// Null, non-numeric, NaN and Infinity must each return quietly; any throw fails the
			// test.
			intro.changeIntroVolume(null);
			intro.changeIntroVolume("fort");
			intro.changeIntroVolume("NaN");
			intro.changeIntroVolume("Infinity");
		}
	}
}
