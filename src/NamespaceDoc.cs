namespace Shell.NET.DeleteFiles {
	/// <summary>
	/// Compiler hack to document namespace shell.net.deletefiles
	/// </summary>
	class NamespaceDoc { }
}
