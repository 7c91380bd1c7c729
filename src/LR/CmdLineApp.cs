/*
 * Reads leading dash options against keys registered with AddCmdLineOption, then runs the
 * subclass's Main. On bad input it prints usage and returns 1. GetOption falls back to the
 * registered default for unset options.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace LR.App {
	public abstract class CmdLineApp {

		protected String[] m_opttail;

		Dictionary<char, Boolean> m_hasArg = new Dictionary<char, Boolean>();
		Dictionary<char, String> m_defaults = new Dictionary<char, String>();
		Dictionary<char, String> m_values = new Dictionary<char, String>();
		List<String> m_help = new List<String>();

		protected void AddCmdLineOption(String name, char key, Boolean hasArg, Boolean required,
			String defaultValue, String syntax, String help) {
			m_hasArg[key] = hasArg;
			m_defaults[key] = defaultValue;
			m_help.Add("\t" + syntax + "\t" + help);
		}

		protected Boolean IsOptionSet(char key) {
			return m_values.ContainsKey(key);
		}

		protected String GetOption(char key) {
			return IsOptionSet(key) ? m_values[key] : m_defaults[key];
		}

		protected virtual bool AdjustCmdLineOptions() {
			return true;
		}

		protected abstract string[] UsageLines { get; }

		protected abstract int Main();

		protected TextWriter StdOut {
			get { return Console.Out; }
		}

		protected char AskUser(String text, String prompt, params char[] replies) {
			while (true) {
				StdOut.Write("{0}: {1}", text, prompt);
				String line = Console.ReadLine();
				if (line == null) {
					// When input ends, the last reply serves as the default.
					return replies[replies.Length - 1];
				}
				// Replies are matched upper-cased, so they must be passed in upper case.
				if (line.Length > 0 && Array.IndexOf(replies, Char.ToUpper(line[0])) >= 0) {
					return Char.ToUpper(line[0]);
				}
			}
		}

		public int Enter(string[] args) {
			int i = 0;
			for (; i < args.Length && args[i].StartsWith("-"); i++) {
				// Only two-character options such as -v yield a key; longer ones map to a space.
				char key = args[i].Length == 2 ? args[i][1] : ' ';
				// For an option that takes an argument, i moves onto that argument, and running
				// past the end is a usage error.
				if (!m_hasArg.ContainsKey(key) || m_hasArg[key] && ++i == args.Length) {
					return Usage();
				}
				// A flag stores its own text, e.g. "-v"; an argument option stores the following
				// word.
				m_values[key] = args[i];
			}
			m_opttail = args[i..];
			return AdjustCmdLineOptions() ? Main() : Usage();
		}

		int Usage() {
			foreach (String line in UsageLines) {
				StdOut.WriteLine(line);
			}
			foreach (String line in m_help) {
				StdOut.WriteLine(line);
			}
			return 1;
		}
	}
}
