/*
 * Serializable holder of logon values (connection, client, user, language, password, popup flag)
 * behind ISapGuiLoginData. Its text form shows everything except the password.
 */
using System;
using System.Security;
using com.sap.nw.nwbc.model.runtime;
using com.sap.nw.nwbc.sapguiruntime.login;

namespace com.sap.nw.nwbc.sapguiruntime.data
{
	[Serializable]
	public class SapGuiLoginData : ISapGuiLoginData {

		#region Log-On Data

		public Connection Connection { get; set; }

		public string LoginLanguage { get; set; }

		public string Client { get; set; }

		public string LoginUser { get; set; }

		public string ConnectionName { get; set; }

		public SecureString Password { get; set; }

		public bool IsLoggedInViaPopup { get; set; }

		#endregion

		public override string ToString() {
			// The password always appears as a fixed mask, so logging this object never includes
			// the SecureString's content.
			return "SapGuiLoginData = Client: " + Client + "; User: " + LoginUser + "; Password: ***; Language: " + LoginLanguage;
		}
	}
}
