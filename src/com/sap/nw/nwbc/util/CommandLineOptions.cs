/*
 * Parses the command line into static options that are read elsewhere.
 */
using System.Linq;

namespace com.sap.nw.nwbc.util
{
	public static class CommandLineOptions
	{
		private const string SapShortcutOption = "-sapshortcut=";

		public static bool IsUnitTest { get; set; }

		public static string SapShortcut { get; set; }

		public static void Parse(string[] args) {
			IsUnitTest = args.Contains("-unittest");
			// The first -sapshortcut= argument wins; the text after the prefix is the path, else
			// null.
			SapShortcut = args.FirstOrDefault(a => a.StartsWith(SapShortcutOption))?.Substring(SapShortcutOption.Length);
		}
	}
}
