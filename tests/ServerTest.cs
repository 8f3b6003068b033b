using System.Net;
using System.Net.Sockets;
using Assets.Scripts.Core.Data;
using Assets.Scripts.Core.Manager;
using Assets.Scripts.General;
using UnityEngine;
using Xunit;

/// <summary>
/// A test with the game server stand-in on a loopback port of its own, the scene's managers awake
/// (data loaded, the SDK object made), and the settings pointed at that server.
/// </summary>
public abstract class ServerTest : GameTest
{
    protected readonly GameServer.Server Server;

    protected ServerTest()
    {
        var probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        int port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        Server = new GameServer.Server("http://127.0.0.1:" + port, GameServer.Server.DefaultDataDir);
        Server.Start();
        DataManager.Instance.PlayerData = new PlayerServerData();
        Assert.NotNull(PayControl.Instance);
        UseJsonData.LoginHeader.Clear();
        UseJsonData.Instance._ServerContext.ServerAddress = Server.Address;
    }

    /// <summary>Logs in as the seeded player and waits for the reply.</summary>
    protected void Login()
    {
        UseJsonData.Instance.LoginServer();
        Engine.Step();
    }

    public override void Dispose()
    {
        base.Dispose();
        Server.Stop();
    }
}
