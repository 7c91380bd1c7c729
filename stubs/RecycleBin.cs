// Stand-in for the Windows Recycle Bin: moves the file into RecycleBin under the temp folder.
using System;
using System.IO;

public static class RecycleBin {
	public static void Recycle(String file) {
		String bin = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "RecycleBin")).FullName;
		String target = Path.Combine(bin, Path.GetFileName(file));
		// Keeps an earlier file of the same name.
		while (File.Exists(target)) {
			target += "~";
		}
		File.Move(file, target);
	}
}
