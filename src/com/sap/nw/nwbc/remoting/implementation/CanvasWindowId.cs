namespace com.sap.nw.nwbc.remoting.implementation
{
	/// <summary>
	/// Names the window a connection is opened in.
	/// </summary>
	public class CanvasWindowId
	{
		public CanvasWindowId(string name) {
			Name = name;
		}

		public string Name { get; }
	}
}
