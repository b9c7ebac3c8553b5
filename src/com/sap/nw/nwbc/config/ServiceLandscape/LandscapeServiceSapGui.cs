/*
 * A landscape entry held as plain settable properties, which the landscape file loads and saves by
 * property name. The shortcut subclass adds nothing; its type only chooses the element name.
 */
using com.sap.nw.nwbc.model.landscape;

namespace com.sap.nw.nwbc.config.ServiceLandscape
{
	public class LandscapeServiceSapGui : ILandscapeService
	{
		public string Type { get; set; }

		public string Name { get; set; }

		public string SystemId { get; set; }

		public string Client { get; set; }

		public string User { get; set; }

		public string Language { get; set; }

		public string Url { get; set; }

		public bool ToBeSaved { get; set; }

		public bool IsInvisible { get; set; }

		public bool IsTemporary { get; set; }
	}

	public class LandscapeServiceShortcut : LandscapeServiceSapGui
	{
	}
}
