using System;
using System.Runtime.CompilerServices;

namespace com.sap.nw.nwbc.util.trace
{
	/// <summary>
	/// Logs entering a scope on creation and leaving it on Dispose.
	/// </summary>
	public sealed class Footprint : IDisposable
	{
		private readonly string _scope;

		public Footprint([CallerMemberName] string name = null) : this(null, name) {
		}

		public Footprint(object[] parameters, [CallerMemberName] string name = null) {
			_scope = name + "(" + string.Concat(parameters ?? new object[0]) + ")";
			Log.Verbose("Enter ", _scope);
		}

		public void Dispose() {
			Log.Verbose("Leave ", _scope);
		}
	}
}
