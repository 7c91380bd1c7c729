/*
 * Deletes the files matching the patterns given on the command line, using an FPEDelete engine.
 * The constructor registers the options. AdjustCmdLineOptions copies the parsed options and the
 * trailing patterns into the engine. Main then attaches the prompt and report callbacks, runs the
 * engine and can print its counters.
 */
using System;
using LR.IO;
using LR.App;
using Shell.NET.Core.Engines;

namespace Shell.NET.DeleteFiles {
	public class App : CmdLineApp {

		[STAThread]
		static void Main(string[] args) {
			CmdLineApp app = new App();
			Environment.Exit(app.Enter(args));
		}

		FPEDelete m_engine = new FPEDelete();

		protected App() {
			AddCmdLineOption("basedir", 'b', true, false, "", "-b directory",
				"set base directory.");

			AddCmdLineOption("exclude", 'e', true, false, "", "-e filepattern",
				"exclude file patterns.");

			AddCmdLineOption("force", 'f', false, false, "false", "-f",
				"force deletion without prompting user.");

			AddCmdLineOption("recycle", 'r', false, false, "false", "-r",
				"move deleted files to recycle bin.");

			AddCmdLineOption("stats", 'v', false, false, "false", "-v",
				"report total number of files deleted.");
		}

		protected override string[] UsageLines {
			get
			{
				string[] lines = {
					"usage: DeleteFiles [options] filepattern*"
				};
				return lines;
			}
		}

		protected override bool AdjustCmdLineOptions() {
			if (!base.AdjustCmdLineOptions()) {
				return false;
			}

			// A command line with no trailing file pattern is rejected by returning false, so the
			// engine never runs.
			if (m_opttail == null || m_opttail.Length < 1) {
				return false;
			}

			// Prompting is on unless -f is given, and it routes each candidate file through
			// Confirm.
			m_engine.OptConfirm = !IsOptionSet('f');
			m_engine.OptRecycle = IsOptionSet('r');

			// An empty string, the registered default, means the option was not given.
			if (!GetOption('b').Equals("")) {
				m_engine.BaseDirectory = GetOption('b');
			}
			if (!GetOption('e').Equals("")) {
				m_engine.Excludes.Add(GetOption('e'));
			}
			foreach (String pat in m_opttail) {
				m_engine.Includes.Add(pat);
			}
			return true;
		}

		protected override int Main() {

			// The handlers must be attached before DoFileProcessing, because the engine raises
			// them during the run.
			m_engine.OnConfirm += new FPEngine.Confirm(Confirm);
			m_engine.OnDone += new FPEngine.Done(Done);

			m_engine.DoFileProcessing();

			if (IsOptionSet('v')) {
				StdOut.WriteLine("Stats:");
				StdOut.WriteLine("\tScanned  files: {0}", m_engine.StatTotalFiles);
				StdOut.WriteLine("\tDeleted  files: {0}", m_engine.StatTotalDeleted);
				StdOut.WriteLine("\tRecycled files: {0}", m_engine.StatTotalRecycled);
			}

			return 0;
		}

		void Done(String name) {
			StdOut.WriteLine("{0} deleted.", FileLib.RelativeName(name));
		}

		void Confirm(String name, ref Boolean confirmed) {

			String text   = FileLib.RelativeName(name);
			
			String prompt = "Confirm delete [Yes/No/All/Stop] ? ";

			char reply = AskUser(text, prompt, 'Y','N','A','S');

			switch (reply) {
				case 'N': confirmed = false; break;
				case 'S': confirmed = false; m_engine.ScanStopped = true; break;
				case 'Y': confirmed = true ; break;

				// 'A', and any reply not matched above, confirms this file and also clears
				// OptConfirm, so the remaining files are deleted without asking.
				case 'A': 
				default : m_engine.OptConfirm = false; confirmed = true ; break;
			}
		}
	}
}
