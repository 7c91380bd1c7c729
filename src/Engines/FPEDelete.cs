/*
 * Deletes each file the base scanner supplies, or recycles it when OptRecycle is set.
 */
using System;
using System.IO;

namespace Shell.NET.Core.Engines {
	public class FPEDelete : FPEngine {
		public Boolean OptRecycle;
		public int StatTotalDeleted;
		public int StatTotalRecycled;

		protected override void ProcessFile(String file) {
			if (OptRecycle) {
				RecycleBin.Recycle(file);
				StatTotalRecycled++;
			} else {
				File.Delete(file);
			}
			// Counted on both paths, so it includes recycled files.
			StatTotalDeleted++;
		}
	}
}
