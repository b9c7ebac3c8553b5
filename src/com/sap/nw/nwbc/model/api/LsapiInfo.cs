/*
 * Holds the connection type a connection reports, fixed at construction.
 */
namespace com.sap.nw.nwbc.model.api
{
	public enum LsapiConnectionType
	{
		SapGui
	}

	public class LsapiInfo
	{
		public LsapiInfo(LsapiConnectionType connectionType) {
			ConnectionType = connectionType;
		}

		public LsapiConnectionType ConnectionType { get; }
	}
}
