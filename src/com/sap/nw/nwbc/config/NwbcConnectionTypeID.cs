namespace com.sap.nw.nwbc.config
{
	/// <summary>
	/// Service types, as a landscape service's Type holds them.
	/// </summary>
	public static class NwbcConnectionTypeID
	{
		public const string WAN = "WAN";
		public const string SERVICE = "SERVICE";
		public const string SW = "SW";
	}
}
