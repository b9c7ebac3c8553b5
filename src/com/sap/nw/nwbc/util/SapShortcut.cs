using System.IO;

namespace com.sap.nw.nwbc.util
{
	/// <summary>
	/// A shortcut file: INI text with [System] Name, Client and [User] Name, Language, Password.
	/// The password is kept as written; it is only tested for being set.
	/// </summary>
	public class SapShortcut
	{
		public SapShortcut(string path) {
			Path = path;
			string section = null;
			foreach (var raw in File.ReadAllLines(path)) {
				var line = raw.Trim();
				var eq = line.IndexOf('=');
				if (line.StartsWith("[") && line.EndsWith("]")) {
					section = line.Trim('[', ']');
				} else if (eq > 0) {
					var value = line.Substring(eq + 1).Trim();
					switch (section + "." + line.Substring(0, eq).Trim()) {
						case "System.Name": SystemId = value; break;
						case "System.Client": Client = value; break;
						case "User.Name": User = value; break;
						case "User.Language": Language = value; break;
						case "User.Password": Password = value; break;
					}
				}
			}
		}

		public string Path { get; }

		public string SystemId { get; private set; }

		public string Client { get; private set; }

		public string User { get; private set; }

		public string Language { get; private set; }

		public string Password { get; private set; }
	}
}
