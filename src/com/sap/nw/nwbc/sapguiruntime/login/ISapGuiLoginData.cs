using System.Security;
using com.sap.nw.nwbc.model.runtime;

namespace com.sap.nw.nwbc.sapguiruntime.login {
	/// <summary>
	/// This interface is used to transfer data between the plugin connection and the dialog
	/// used to get the username, password where required.
	/// </summary>
	public interface ISapGuiLoginData
	{
		Connection Connection { get; set; }


		string LoginLanguage { get; set; }

		string Client { get; set; }

		string LoginUser { get; set; }

		string ConnectionName { get; set; }

		SecureString Password { get; set; }

		bool IsLoggedInViaPopup { get; set; }
	}
}
