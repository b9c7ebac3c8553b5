/*
 * A read-only view of a landscape service, from which connections take their name, system and
 * log-on values.
 */
namespace com.sap.nw.nwbc.model.landscape
{
	public enum ConnectionType
	{
		SapShortcut
	}

	public interface ILandscapeService
	{
		string Type { get; }

		string Name { get; }

		string SystemId { get; }

		string Client { get; }

		string User { get; }

		string Language { get; }
	}
}
