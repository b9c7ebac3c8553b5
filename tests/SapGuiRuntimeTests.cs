/*
 * Tests the runtime end to end through the program entry point, the shared landscape and shortcut
 * files. Each test gets a fresh temporary directory with a landscape holding a SW service, a WAN
 * shortcut and an HTTP service, and the options are reset; Dispose deletes the directory. Tests
 * run one at a time because the runtime, landscape and options are shared.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using com.sap.nw.nwbc.config.ServiceLandscape;
using com.sap.nw.nwbc.model.landscape;
using com.sap.nw.nwbc.model.runtime;
using com.sap.nw.nwbc.remoting.implementation;
using com.sap.nw.nwbc.sapguiruntime;
using com.sap.nw.nwbc.sapguiruntime.core;
using com.sap.nw.nwbc.sapguiruntime.data;
using com.sap.nw.nwbc.util;
using Xunit;

// SapGuiRuntime.Instance, LandscapeLocal.Instance and CommandLineOptions are process-wide.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class SapGuiRuntimeTests : IDisposable
{
	/// <summary>
	/// Only the first two entries are expected as connections, and Quality has no user or language.
	/// </summary>
	private const string LandscapeXml = "<Landscape><Service Type='SW' Name='Development' SystemId='DEV' Client='100' User='ALICE' Language='EN'/>"
		+ "<Shortcut Type='WAN' Name='Quality' SystemId='QAS' Client='200'/><Service Type='HTTP' Name='Portal'/></Landscape>";
	private readonly string _dir = Directory.CreateTempSubdirectory().FullName;
	private readonly SapGuiRuntime _runtime = SapGuiRuntime.Instance;

	public SapGuiRuntimeTests() {
		LandscapeLocal.Instance.FilePath = Write("landscape.xml", LandscapeXml);
		CommandLineOptions.Parse(new string[0]);
	}

	public void Dispose() {
		Directory.Delete(_dir, true);
	}

	private string Write(string name, string text) {
		var path = Path.Combine(_dir, name);
		File.WriteAllText(path, text);
		return path;
	}

	private async Task<Connection> Load() {
		// Runs the full start-up, so the landscape is loaded from this test's file and the
		// connections are reloaded.
		await Program.Main(new string[0]);
		return _runtime.Connections.FirstOrDefault();
	}

	private async Task<Connection> Find(string shortcut) {
		return await _runtime.FindOrCreateTemporaryConnection(new SapShortcut(Write("s.sap", shortcut)));
	}

	private ILandscapeService Temp(Uri uri, string systemId = null, bool addToLocalLandscape = false) {
		return _runtime.CreateTempLandscapeService(uri, "U", "EN", "100", ConnectionType.SapShortcut, systemId, addToLocalLandscape);
	}

	[Fact]
	public async Task StartListsHandledServicesAndLogsOnToShortcutSystem() {
		var stdout = Console.Out;
		var output = new StringWriter();
		Console.SetOut(output);
		// PRD is not in the landscape, so its connection is expected to be a temporary one named
		// after the system.
		await Program.Main(new[] { "-sapshortcut=" + Write("prd.sap", "[System]\nName=PRD\nClient=300\n[User]\nName=BOB\nLanguage=DE") });
		Console.SetOut(stdout);
		// Quality's empty user and language show as two trailing spaces.
		Assert.Equal(new[] { "Development DEV 100 ALICE EN", "Quality QAS 200  ", "Logon finished: PRD in window main", "PRD SapGui Online" },
			output.ToString().TrimEnd().Split(Environment.NewLine));
	}

	[Fact]
	public async Task EmptyLandscapeGivesNoConnection() {
		File.Delete(LandscapeLocal.Instance.FilePath);
		Assert.Null(await Load());
	}

	[Fact]
	public async Task ShortcutFindsMatchingConnectionElseOneTemporary() {
		var dev = await Load();
		// Only the fields the shortcut sets must match, so a shortcut naming just the system finds
		// DEV.
		Assert.Same(dev, await Find("[System]\nName=DEV"));
		Assert.Same(dev, await Find("[System]\nName=DEV\nClient=100\n[User]\nName=ALICE\nLanguage=EN"));
		// A different language gives a new temporary connection, and a second identical lookup
		// reuses it, leaving DEV, Quality and this one.
		var temp = await Find("[System]\nName=DEV\n[User]\nLanguage=DE");
		Assert.NotSame(dev, temp);
		Assert.Same(temp, await Find("[System]\nName=DEV\n[User]\nLanguage=DE"));
		Assert.Equal(3, _runtime.Connections.Count);
	}

	[Fact]
	public async Task ConnectGoesOnlineThenRaisesLogonFinishedOnce() {
		var con = await Load();
		var states = new List<ConnectionState>();
		con.LogonFinished = (c, window, result) => states.Add(c.Status.State);
		await con.Connect(new CanvasWindowId("main"));
		// The second connect must not raise LogonFinished again.
		await con.Connect(new CanvasWindowId("main"));
		Assert.Equal(new[] { ConnectionState.Online }, states);
	}

	[Theory]
	[InlineData(true)]
	[InlineData(false)]
	public async Task ConnectSkipsLogonInUnitTestOrWithShortcutPassword(bool unitTest) {
		var con = await Load();
		// Options are parsed again after loading, so the connection sees either the unit-test flag
		// or a shortcut that has a password.
		CommandLineOptions.Parse(new[] { unitTest ? "-unittest" : "-sapshortcut=" + Write("pw.sap", "[User]\nName=BOB\nPassword=PW_1") });
		con.LogonFinished = (c, window, result) => throw new Exception("no log-on expected");
		await con.Connect(new CanvasWindowId("main"));
		Assert.Equal(ConnectionState.Online, con.Status.State);
	}

	[Fact]
	public async Task ClearAllEmptiesLogOnFieldsButKeepsLoginData() {
		var con = (SapGuiConnection)await Load();
		con.SapGuiLoginData.LoginUser = "ALICE";
		con.ClearAll();
		// ClearAll is expected to blank client, user and language but keep the login data's user.
		Assert.Equal(("", "", "", "ALICE"), (con.Client, con.User, con.Language, con.SapGuiLoginData.LoginUser));
	}

	[Fact]
	public void LoginDataTextMasksPassword() {
		var data = new SapGuiLoginData { LoginUser = "ALICE", Password = new System.Security.SecureString() };
		data.Password.AppendChar('x');
		Assert.Equal("SapGuiLoginData = Client: ; User: ALICE; Password: ***; Language: ", data.ToString());
	}

	[Fact]
	public void TempServiceIsNamedFromUriElseSystemIdElseTmp() {
		var fromUri = (LandscapeServiceSapGui)Temp(new Uri("https://host:8443/sap/x?a=1"));
		// The name is host and port, the URL drops the query, and the service is both temporary
		// and invisible.
		Assert.Equal(("host:8443", "https://host:8443/sap/x", true, true), (fromUri.Name, fromUri.Url, fromUri.IsTemporary, fromUri.IsInvisible));
		// Without a URI the system ID names the service, and without both the name is tmp.
		Assert.Equal("QAS", Temp(null, "QAS").Name);
		Assert.Equal("tmp", Temp(null).Name);
	}

	[Fact]
	public async Task TempServiceIsSavedOnlyOnRequest() {
		await Load();
		Temp(null, "TMP");
		// A temporary service that is not asked to be saved leaves the file unchanged.
		Assert.Equal(LandscapeXml, File.ReadAllText(LandscapeLocal.Instance.FilePath));
		Temp(null, "NEW", true);
		await LandscapeLocal.Instance.LoadLandscapeAsXDocument();
		// GetServices matches the exact type, so the shortcut entry is left out here and found
		// only by the shortcut query.
		Assert.Equal(new[] { "Development", "Portal", "NEW" }, Landscape.Instance.GetServices<LandscapeServiceSapGui>().Select(s => s.Name));
		Assert.Single(Landscape.Instance.GetServices<LandscapeServiceShortcut>());
	}
}
