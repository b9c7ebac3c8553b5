/*
 * Base for a runtime that owns a list of connections. Subclasses load the connections and decide
 * which services they handle. Temporary connections are built from a newly made temporary
 * landscape service and then added to the same list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using com.sap.nw.nwbc.model.landscape;

namespace com.sap.nw.nwbc.model.runtime
{
	public abstract class Runtime
	{
		public string Name { get; protected set; }

		public List<Connection> Connections { get; private set; } = new List<Connection>();

		protected abstract Connection CreateConnection(ILandscapeService lService);

		protected abstract bool CanHandleService(ILandscapeService lService);

		protected abstract List<Connection> LoadConnections();

		public abstract ILandscapeService CreateTempLandscapeService(Uri uri, string user, string language, string abapClient,
			ConnectionType type, string systemId = null, bool addToLocalLandscape = false);

		/// <summary>
		/// Replaces Connections with the loaded ones whose service this runtime can handle.
		/// </summary>
		public void ReloadConnections() {
			// Replaces the list rather than merging into it, so temporary connections added
			// earlier are dropped on reload.
			Connections = LoadConnections().Where(c => CanHandleService(c.Service)).ToList();
		}

		public Connection CreateTemporaryConnection(Uri uri, string user, string language, string client, ConnectionType type, string systemId = null) {
			// Appended unconditionally, so each call adds one more connection.
			var con = CreateConnection(CreateTempLandscapeService(uri, user, language, client, type, systemId));
			Connections.Add(con);
			return con;
		}
	}
}
