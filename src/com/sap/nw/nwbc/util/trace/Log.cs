using System;

namespace com.sap.nw.nwbc.util.trace
{
	/// <summary>
	/// Writes one line per message, with its level, to standard error.
	/// </summary>
	public static class Log
	{
		public static void Debug(params object[] parts) {
			Write("DEBUG", parts);
		}

		public static void Verbose(params object[] parts) {
			Write("VERBOSE", parts);
		}

		private static void Write(string level, object[] parts) {
			Console.Error.WriteLine(level + ": " + string.Concat(parts));
		}
	}
}
