/*
 * Searches BaseDirectory and its subdirectories once per include pattern and skips exclude
 * matches. Each remaining file may be confirmed through OnConfirm, then goes to the subclass's
 * ProcessFile and is reported through OnDone.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Enumeration;

namespace Shell.NET.Core.Engines {
	public abstract class FPEngine {
		public delegate void Confirm(String name, ref Boolean confirmed);
		public delegate void Done(String name);

		public event Confirm OnConfirm;
		public event Done OnDone;

		public String BaseDirectory = ".";
		public List<String> Includes = new List<String>();
		public List<String> Excludes = new List<String>();
		public Boolean OptConfirm;
		public Boolean ScanStopped;
		public int StatTotalFiles;

		public void DoFileProcessing() {
			foreach (String pattern in Includes) {
				foreach (String file in Directory.GetFiles(BaseDirectory, pattern, SearchOption.AllDirectories)) {
					// Checked before every file, so a handler that sets ScanStopped ends the whole
					// scan.
					if (ScanStopped) {
						return;
					}
					StatTotalFiles++;
					// Excludes match only the bare file name, not its directory.
					if (Excludes.Exists(e => FileSystemName.MatchesSimpleExpression(e, Path.GetFileName(file)))) {
						continue;
					}
					Boolean confirmed = true;
					if (OptConfirm) {
						OnConfirm(file, ref confirmed);
					}
					if (confirmed) {
						ProcessFile(file);
						OnDone(file);
					}
				}
			}
		}

		protected abstract void ProcessFile(String file);
	}
}
