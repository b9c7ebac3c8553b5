/*
 * Represents a SAP GUI connection whose connect step only moves its state to online and runs no
 * logon exchange itself. The Connect overload without a mode forwards to the SNC/SSO overload with
 * NoSncSso. That overload resets the popup flag in the shared login data. It then returns early
 * under unit tests, or when the command-line SAP shortcut carries both user and password.
 * Otherwise it records the SNC mode, goes online and raises LogonFinished with an already
 * completed true task.
 */
using System;
using com.sap.nw.nwbc.model.api;
using com.sap.nw.nwbc.model.landscape;
using com.sap.nw.nwbc.model.runtime;
using com.sap.nw.nwbc.remoting.implementation;
using com.sap.nw.nwbc.sapguiruntime.data;
using com.sap.nw.nwbc.sapguiruntime.login;
using com.sap.nw.nwbc.util;
using com.sap.nw.nwbc.util.trace;
using System.Threading.Tasks;

namespace com.sap.nw.nwbc.sapguiruntime.core
{
    public class SapGuiConnection : Connection
	{
		/// <summary>
		/// Created together with the connection and exposed through SapGuiLoginData, so other code
		/// fills and reads this same object.
		/// </summary>
		private ISapGuiLoginData _loginData = new SapGuiLoginData();
		public bool IsDefaultClient;
		public bool TriggerContentChangedEv;

		#region Object creation & destruction

		public SapGuiConnection(Runtime runtime, ILandscapeService lService, ConnectionState state = ConnectionState.Undefined)
			: base(runtime, lService, state) {
			ScopePrefix = "GUI";
		}

		#endregion

		#region Methods


		public override String CurrentUser
		{
			get { return User; }
		}

		public override Task Connect(CanvasWindowId windowId) {
			return Connect(SncSsoLogonMode.NoSncSso, windowId);
		}


		public override async Task Connect(SncSsoLogonMode sncssoMode, CanvasWindowId windowId)
		{
			using (new Footprint(new object[] { "sncssoMode=", sncssoMode }))
			{
				_loginData.IsLoggedInViaPopup = false;
				// A connection that is already online is left unchanged and only logged.
				if (Status.State != ConnectionState.Online)
				{
					if (CommandLineOptions.IsUnitTest)
					{
						Log.Debug("Skip SAP Gui Logon dialog because this is an unittest");
						base.SetStatus(ConnectionState.Online);
						return;
					}

					var sapShortcut = CommandLineOptions.SapShortcut;
					if (!String.IsNullOrEmpty(sapShortcut))
					{
						var sapShortcutInfo = new SapShortcut(sapShortcut);
						if (sapShortcutInfo.User.IsSet() && sapShortcutInfo.Password.IsSet())
						{
							Log.Debug("Skip SAP Gui Logon dialog because SAP shortcut contains user and password");
							base.SetStatus(ConnectionState.Online);
							return;
						}
					}

					SncSsoMode = sncssoMode;
					Log.Verbose("SAP GUI connection is started with SncSsoMode = ", SncSsoMode);

					// LogonFinished is raised only on this path, not after the unit-test or
					// shortcut early returns above.
					base.SetStatus(ConnectionState.Online);
					LogonFinished?.Invoke(this, windowId, Task.FromResult(true));
				}
				else
				{
					Log.Debug("Already Online!?");
				}
			}
		}

		public override void ClearAll()
		{
			_client = "";
			_user = "";
			_language = "";
		}

		#endregion

		public override LsapiInfo Lsapi { get { return new LsapiInfo(LsapiConnectionType.SapGui); } }

		public ISapGuiLoginData SapGuiLoginData { get { return _loginData; } }

		/// <summary>
		/// Sets the wait handle so that a thread blocked on it can continue once the login screen
		/// has closed.
		/// </summary>
		private void OnLoginScreenClosed(System.Threading.AutoResetEvent loginScreenClosed) {
			using (new Footprint("SapGuiLoginScreen.Closed")) {
				loginScreenClosed.Set();
			}
		}
	}
}
