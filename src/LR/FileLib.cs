/*
 * Expresses a path relative to the process's current working directory.
 */
using System;
using System.IO;

namespace LR.IO {
	public static class FileLib {
		public static String RelativeName(String name) {
			return Path.GetRelativePath(Environment.CurrentDirectory, name);
		}
	}
}
