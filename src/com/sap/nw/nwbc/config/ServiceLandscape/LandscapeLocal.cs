/*
 * Reads and writes the landscape file. Each child element of the root becomes a service, and its
 * public properties are filled from attributes with the same names. Loading replaces the whole
 * service list. AddService changes only memory until Save writes the list back. Shortcut elements
 * become shortcut services, and every other element name becomes a plain service.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using System.Xml.Linq;

namespace com.sap.nw.nwbc.config.ServiceLandscape
{
	/// <summary>
	/// The user's landscape file: a Landscape element holding one Service or Shortcut element a
	/// service, with its properties as attributes.
	/// </summary>
	public class LandscapeLocal : Landscape
	{
		public static new readonly LandscapeLocal Instance = new LandscapeLocal();

		private static readonly PropertyInfo[] Properties = typeof(LandscapeServiceSapGui).GetProperties();

		public string FilePath { get; set; } = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "SapGuiRuntime", "landscape.xml");

		/// <summary>
		/// A missing file is an empty landscape.
		/// </summary>
		public async Task<XDocument> LoadLandscapeAsXDocument() {
			var doc = File.Exists(FilePath) ? XDocument.Parse(await File.ReadAllTextAsync(FilePath)) : new XDocument(new XElement("Landscape"));
			Services = doc.Root.Elements().Select(e => {
				var service = e.Name == "Shortcut" ? new LandscapeServiceShortcut() : new LandscapeServiceSapGui();
				foreach (var p in Properties.Where(p => e.Attribute(p.Name) != null)) {
					// Convert.ChangeType turns the attribute text into the property's type, so a
					// bool property needs text such as True or False, and text it cannot convert
					// throws.
					p.SetValue(service, Convert.ChangeType(e.Attribute(p.Name).Value, p.PropertyType));
				}
				return service;
			}).ToList();
			return doc;
		}

		public void AddService(LandscapeServiceSapGui service) {
			Services.Add(service);
		}

		public void Save() {
			Directory.CreateDirectory(Path.GetDirectoryName(FilePath));
			// Only non-null values are written, so unset strings are left out, while the bool
			// properties are always written.
			new XDocument(new XElement("Landscape", Services.Select(s => new XElement(s is LandscapeServiceShortcut ? "Shortcut" : "Service",
				Properties.Where(p => p.GetValue(s) != null).Select(p => new XAttribute(p.Name, p.GetValue(s))))))).Save(FilePath);
		}
	}
}
