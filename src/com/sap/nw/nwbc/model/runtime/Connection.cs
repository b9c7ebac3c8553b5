/*
 * Base for a runtime connection. It wraps a landscape service: name and system are read from the
 * service on every call, while client, user and language are copied into fields at construction,
 * so subclasses can change them apart from the service. Status holds the state, which SetStatus
 * changes and logs. Subclasses supply connecting, clearing and the current user.
 */
using System.Threading.Tasks;
using com.sap.nw.nwbc.model.api;
using com.sap.nw.nwbc.model.landscape;
using com.sap.nw.nwbc.remoting.implementation;
using com.sap.nw.nwbc.util.trace;

namespace com.sap.nw.nwbc.model.runtime
{
	public enum ConnectionState
	{
		Undefined,
		Online
	}

	public enum SncSsoLogonMode
	{
		NoSncSso
	}

	public class ConnectionStatus
	{
		public ConnectionState State { get; internal set; }
	}

	public abstract class Connection
	{
		/// <summary>
		/// Copies of the service's log-on values, so changing them leaves the service untouched.
		/// </summary>
		protected string _client;
		protected string _user;
		protected string _language;

		/// <summary>
		/// A field, not an event, so that subclasses can raise it.
		/// </summary>
		public System.Action<Connection, CanvasWindowId, Task<bool>> LogonFinished;

		/// <summary>
		/// The runtime argument is not stored here; the state defaults to Undefined.
		/// </summary>
		public Connection(Runtime runtime, ILandscapeService lService, ConnectionState state = ConnectionState.Undefined) {
			Service = lService;
			Status.State = state;
			_client = lService.Client;
			_user = lService.User;
			_language = lService.Language;
		}

		public ILandscapeService Service { get; }

		public string Name { get { return Service.Name; } }

		public string SystemId { get { return Service.SystemId; } }

		public string Client { get { return _client; } }

		public string User { get { return _user; } }

		public string Language { get { return _language; } }

		public ConnectionStatus Status { get; } = new ConnectionStatus();

		public SncSsoLogonMode SncSsoMode { get; protected set; }

		protected string ScopePrefix { get; set; }

		public abstract string CurrentUser { get; }

		public abstract LsapiInfo Lsapi { get; }

		public abstract Task Connect(CanvasWindowId windowId);

		public abstract Task Connect(SncSsoLogonMode sncssoMode, CanvasWindowId windowId);

		public abstract void ClearAll();

		protected void SetStatus(ConnectionState state) {
			// Logs the old and the new state before the change, for example Undefined -> Online.
			Log.Verbose(ScopePrefix, " connection ", Name, ": ", Status.State, " -> ", state);
			Status.State = state;
		}
	}
}
