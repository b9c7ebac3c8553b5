namespace com.sap.nw.nwbc.util
{
	public static class StringExtensions
	{
		public static bool IsSet(this string s) {
			return !string.IsNullOrEmpty(s);
		}

		/// <summary>
		/// An unset other value matches anything.
		/// </summary>
		public static bool IsEqualOnlyIfSet(this string s, string other) {
			return !other.IsSet() || s == other;
		}
	}
}
