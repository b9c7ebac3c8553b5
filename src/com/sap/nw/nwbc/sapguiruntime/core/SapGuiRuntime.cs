/*
 * Singleton runtime that turns SAP GUI services and SAP shortcut entries from the landscape into
 * SapGuiConnection objects, and builds temporary services for targets the landscape lacks.
 * LoadConnections merges both service lists and wraps each entry through CreateConnection.
 * CanHandleService accepts only the WAN, SERVICE and SW connection types.
 * FindOrCreateTemporaryConnection first scans the existing connections for one matching the
 * shortcut. If none matches, it loads the local landscape and calls CreateTemporaryConnection.
 */
using System;
using System.Collections.Generic;
using com.sap.nw.nwbc.config;
using com.sap.nw.nwbc.config.ServiceLandscape;
using com.sap.nw.nwbc.model.api;
using com.sap.nw.nwbc.model.landscape;
using com.sap.nw.nwbc.model.runtime;
using com.sap.nw.nwbc.remoting.implementation;
using com.sap.nw.nwbc.util;
using com.sap.nw.nwbc.util.trace;
using Runtime = com.sap.nw.nwbc.model.runtime.Runtime;
using System.Runtime.InteropServices;
using System.Threading.Tasks;

namespace com.sap.nw.nwbc.sapguiruntime.core
{
	[ClassInterface(ClassInterfaceType.None)]
	public class SapGuiRuntime : Runtime
	{
		/// <summary>
		/// This is the sole instance, because the constructor is private.
		/// </summary>
		public static SapGuiRuntime Instance = new SapGuiRuntime();

		#region Object creation & destruction

		private SapGuiRuntime() {
			Name = "SapGuiRuntime";
		}

		#endregion

		#region Methods

		protected override Connection CreateConnection(ILandscapeService lService) {
			return new SapGuiConnection(this, lService);
		}

		protected override bool CanHandleService(ILandscapeService lService) {
			// A null service is rejected before its Type is read.
			if (lService != null && (NwbcConnectionTypeID.WAN.Equals(lService.Type) || NwbcConnectionTypeID.SERVICE.Equals(lService.Type) || NwbcConnectionTypeID.SW.Equals(lService.Type))) return true;

			return false;
		}

		protected override List<Connection> LoadConnections() {
			using (new Footprint()) {
				var connections = new List<Connection>();

				var services = Landscape.Instance.GetServices<LandscapeServiceSapGui>();

				var shortcuts = Landscape.Instance.GetServices<LandscapeServiceShortcut>();

				// Shortcuts are appended to the GUI services so both become connections; services
				// is created only if shortcuts exist, so when neither list is returned the loop
				// below runs over an empty list.
				if (CfgUtil.IsAny(shortcuts)) {
					if (services == null) {
						services = new List<LandscapeServiceSapGui>();
					}
					services.AddRange(shortcuts);
				}

				foreach (var srv in services ?? new List<LandscapeServiceSapGui>()) {
					connections.Add(CreateConnection(srv));
				}

				Log.Verbose("It was loaded: " + connections.Count + " connections");

				return connections;
			}
		}

		public override ILandscapeService CreateTempLandscapeService(Uri uri, string user, string language, string abapClient,
			ConnectionType type, string systemId = null, bool addToLocalLandscape = false) {
			// The name falls back from the URI authority, to the system id, to "tmp". For example,
			// a URI with authority "host:3200" gives the name "host:3200" even when a system id is
			// passed.
			var name = "tmp";
			if (uri != null) {
				name = uri.Authority;
			} else if (systemId.IsSet()) {
				name = systemId;
			}

			var result = new LandscapeServiceSapGui {
				ToBeSaved = true,
				Name = name,
				SystemId = systemId,
				IsInvisible = true,
				IsTemporary = true,
				User = user,
				Language = language,
				Client = abapClient,
			};

			if (uri != null) {
				// GetLeftPart(UriPartial.Path) keeps the scheme, authority and path and drops any
				// query or fragment.
				result.Url = uri.GetLeftPart(UriPartial.Path);
			}

			// The service is persisted to the local landscape only when the caller asks for it.
			// Otherwise it exists only in the returned object.
			if (addToLocalLandscape) {
				LandscapeLocal.Instance.AddService(result);
				LandscapeLocal.Instance.Save();
			}
			return result;
		}

		public async Task<Connection> FindOrCreateTemporaryConnection(SapShortcut sapShortcut) {
			//first try to find already existing (temporary) connections
			foreach (var con in Connections) {
				// SystemId must match exactly, while user, client and language go through
				// IsEqualOnlyIfSet. The first connection that passes is returned.
				if ((con.SystemId == sapShortcut.SystemId) &&
					(con.CurrentUser.IsEqualOnlyIfSet(sapShortcut.User)) &&
					(con.Client.IsEqualOnlyIfSet(sapShortcut.Client)) &&
					(con.Language.IsEqualOnlyIfSet(sapShortcut.Language))) {
					Log.Verbose("Connection found (Name = " + con.Name + ", SystemId = " + con.SystemId + ")");
					return con;
				}
			}

			// An unset system id is passed on as null rather than as its raw value.
			var systemId =
				sapShortcut.SystemId.IsSet()
					? sapShortcut.SystemId
					: null;

			Log.Verbose("No fitting connection found for given sap shortcut. Need to create a temporary connection => " + sapShortcut.Path);
            await LandscapeLocal.Instance.LoadLandscapeAsXDocument();
            return CreateTemporaryConnection(null, sapShortcut.User, sapShortcut.Language, sapShortcut.Client, ConnectionType.SapShortcut, systemId);
        }

		#endregion
	}
}
