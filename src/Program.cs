/*
 * Parses the command line before anything reads the options, loads the local landscape file, then
 * reloads the runtime's connections and prints each one. When a shortcut path is given, it gets a
 * connection for that shortcut file, connects it in a window named main, and prints its name,
 * connection type and state.
 */
using System;
using System.Threading.Tasks;
using com.sap.nw.nwbc.config.ServiceLandscape;
using com.sap.nw.nwbc.remoting.implementation;
using com.sap.nw.nwbc.sapguiruntime.core;
using com.sap.nw.nwbc.util;

namespace com.sap.nw.nwbc.sapguiruntime
{
	public static class Program
	{
		public static async Task Main(string[] args) {
			CommandLineOptions.Parse(args);
			await LandscapeLocal.Instance.LoadLandscapeAsXDocument();
			var runtime = SapGuiRuntime.Instance;
			runtime.ReloadConnections();
			foreach (var con in runtime.Connections) {
				// string.Join writes null parts as empty text, so a service without user or
				// language ends in blank-separated gaps.
				Console.WriteLine(string.Join(" ", con.Name, con.SystemId, con.Client, con.User, con.Language));
			}

			if (CommandLineOptions.SapShortcut.IsSet()) {
				var con = await runtime.FindOrCreateTemporaryConnection(new SapShortcut(CommandLineOptions.SapShortcut));
				// Set before Connect so that the handler is already in place when the connection
				// raises it.
				con.LogonFinished = (c, window, result) => Console.WriteLine("Logon finished: " + c.Name + " in window " + window.Name);
				await con.Connect(new CanvasWindowId("main"));
				Console.WriteLine(string.Join(" ", con.Name, con.Lsapi.ConnectionType, con.Status.State));
			}
		}
	}
}
