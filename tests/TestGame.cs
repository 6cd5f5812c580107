using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Runtime.CompilerServices;
using UnityEngine;

// Runs the game as the player does, in this process: a fresh engine, a server stand-in of its own, the same commands.
static class TestGame
{
	// A new server stand-in on a free port of this machine, with a fresh store.
	public static string StartServer()
	{
		TcpListener pProbe = new TcpListener(IPAddress.Loopback, 0);
		pProbe.Start();
		int nPort = ((IPEndPoint)pProbe.LocalEndpoint).Port;
		pProbe.Stop();
		Program.Start(nPort);
		return "http://127.0.0.1:" + nPort + "/game/";
	}

	// A fresh engine that reads the prefabs of this checkout, wherever the tests were built.
	public static void Reset([CallerFilePath] string sThisFile = "")
	{
		EngineLoop.Reset();
		EngineLoop.ResourcesRoot = Path.GetDirectoryName(Path.GetDirectoryName(sThisFile));
	}

	// Boots the player with the cut scene already seen, and runs to the login scene's buttons.
	public static void BootToLogin(string sServer)
	{
		Reset();
		PlayerPrefs.SetInt("CutScene", 1);
		Player.Boot(sServer);
		Player.Frames(90);
	}

	// Guest login through the server, then guest play on this device, to stage select.
	public static void GuestToStageSelect(string sServer)
	{
		BootToLogin(sServer);
		Player.Click("YGuestModeLoginBtn");
		Player.Frames(200);
		Player.Click("DGuestLoginBtn");
		Player.Frames(60);
	}
}
