using System.Collections.Generic;
using System.Linq;

namespace com.sap.nw.nwbc.config.ServiceLandscape
{
	/// <summary>
	/// There is no server landscape: the local landscape is the whole landscape.
	/// </summary>
	public class Landscape
	{
		public static Landscape Instance { get { return LandscapeLocal.Instance; } }

		protected List<LandscapeServiceSapGui> Services = new List<LandscapeServiceSapGui>();

		/// <summary>
		/// The services of exactly type T, or null when there is none.
		/// </summary>
		public List<T> GetServices<T>() where T : LandscapeServiceSapGui {
			var services = Services.Where(s => s.GetType() == typeof(T)).Cast<T>().ToList();
			return services.Count > 0 ? services : null;
		}
	}
}
