// Networked play between two real peers: this process (the Game helper) and a second run of the
// example in its own process, fed commands on its standard input, sharing UNITY_DATA_DIR.
using System;
using System.Diagnostics;
using System.Linq;
using System.Text;
using System.Threading;
using UnityEngine;
using Xunit;

/// <summary>
/// Drives networked play between this process's Game and one or two Peer processes, each started
/// from the assembly that holds Program with a start argument. Peer writes commands to the child's
/// standard input and gathers its standard output under a lock, so tests can poll that text while a
/// reader thread is still appending to it. Until advances both sides in 20 ms steps so frames run
/// in each process while a test waits for a printed line or a condition. JoinClassic builds the
/// hosted Classic game that two of the tests start from.
/// </summary>
public class NetworkTests
{
    /// <summary>The other player: the example started at a level, its output collected.</summary>
    sealed class Peer : IDisposable
    {
        readonly Process process;
        readonly StringBuilder output = new StringBuilder();

        public Peer(string start)
        {
            // Only input and output are redirected: Do needs the input, and the handler below
            // needs the output.
            var info = new ProcessStartInfo("dotnet") { RedirectStandardInput = true, RedirectStandardOutput = true };
            info.ArgumentList.Add(typeof(Program).Assembly.Location);
            info.ArgumentList.Add(start);
            process = Process.Start(info);
            // The handler runs on a reader thread, so it locks the same builder that Output locks.
            // It is attached before BeginOutputReadLine, so every line read reaches a handler.
            process.OutputDataReceived += (s, e) => { lock (output) output.AppendLine(e.Data); };
            process.BeginOutputReadLine();
        }

        /// <summary>
        /// Each call returns a fresh copy of everything printed so far.
        /// </summary>
        public string Output { get { lock (output) return output.ToString(); } }

        /// <summary>
        /// Commands are only written, not awaited, so callers follow with Until to see their
        /// effect.
        /// </summary>
        public void Do(params string[] commands) { foreach (var c in commands) process.StandardInput.WriteLine(c); }

        public void Dispose()
        {
            // WaitForExit after Kill makes sure the child has ended before Dispose returns.
            process.Kill();
            process.WaitForExit();
        }
    }

    /// <summary>Both peers run frames until the condition holds, for at most 20 seconds.</summary>
    static void Until(Game g, Peer p, Func<bool> done)
    {
        // The condition is tested before each step, so one that already holds runs no frames.
        // Otherwise the loop stops after 20 seconds.
        for (var clock = Stopwatch.StartNew(); !done() && clock.Elapsed.TotalSeconds < 20; Thread.Sleep(20))
        {
            // The peer's wait is only queued on its input, while this process's wait runs inside
            // g.Do.
            p.Do("wait 0.02");
            g.Do("wait 0.02");
        }
        // The condition is checked again after the loop, so a timeout fails with the peer's output
        // as the message.
        Assert.True(done(), p.Output);
    }

    static void Until(Game g, Peer p, string printed) { Until(g, p, () => p.Output.Contains(printed)); }

    /// <summary>The peer hosts from the main menu, this process joins, then the host loads Classic.</summary>
    static Peer JoinClassic(Game g)
    {
        var host = new Peer("0");
        host.Do("click Multiplayer", "click Host Game");
        // Registration is awaited first so that the join list below can show this host.
        Until(g, host, "log: Server Registered");
        Assert.Contains("log: Server Started", host.Output);
        Assert.Contains("buttons: Refresh Games | Back | Classic", g.Do("click Multiplayer", "click Join Game"));
        Assert.Contains("at level 1", g.Do("click Classic"));
        // Only the address prefix is matched, because the port that follows can differ.
        Until(g, host, "log: Player 0 connected from 127.0.0.1:");
        host.Do("click Classic", "show classicCar1(Clone)");
        // The host's car at (75, 4, 20) confirms the host has loaded Classic.
        Until(g, host, "show: classicCar1(Clone) position (75, 4, 20)");
        return host;
    }

    [Fact]
    public void HostedClassicIsJoinedFromTheMenuAndACrashWinsForTheOther()
    {
        using var g = new Game("0");
        using var host = JoinClassic(g);
        // The client's car alone, at the second point.
        Assert.Equal(new[] { "classicCar2(Clone)" }, Engine.Objects.Select(o => o.name).Where(n => n.StartsWith("classicCar")));
        Assert.Equal(new Vector3(85, 4, 20), Game.Find("classicCar2(Clone)").transform.position);
        // Moving the client's car to z 149 shows You Lose! here within 0.04 seconds, and the host
        // then reports You Win!.
        Assert.Contains("text: GameText: You Lose!", g.Do("move classicCar2(Clone) 85 4 149", "wait 0.04"));
        Until(g, host, "text: GameText: You Win!");
    }

    [Fact]
    public void ScoreOfTenWinsForTheScorerAndLosesForTheOther()
    {
        using var g = new Game("0");
        using var host = JoinClassic(g);
        // Each of the ten steps moves Coin1 onto the car's position, which should add one point
        // per step, for a score of 10.
        for (int i = 0; i < 10; i++)
            g.Do("move Coin1 85 4 20", "wait 0.04");
        // Carriage returns are removed so the match works with either line ending.
        Assert.Contains("text: ScoreText: Score: 10\n", g.Output.Replace("\r", ""));
        Until(g, host, "text: GameText: You Lose!");
        Assert.Equal("You Win!", Game.Find("GameText").guiText.text);
    }

    [Fact]
    public void EachHostedGameHasAButtonOfItsOwn()
    {
        using var g = new Game("0");
        using var classic = new Peer("0");
        using var football = new Peer("football");
        classic.Do("click Multiplayer", "click Host Game");
        Until(g, classic, "log: Server Registered");
        football.Do("click Host Game");
        Until(g, football, "log: Server Registered");
        g.Do("click Multiplayer", "click Join Game");
        // Buttons are keyed separately from their labels, so two distinct keys mean the two hosts
        // did not share a button.
        var hosts = Engine.Buttons.Where(b => b.Value == "Classic" || b.Value == "Football").Select(b => b.Key).ToList();
        Assert.Equal(2, hosts.Count);
        Assert.NotEqual(hosts[0], hosts[1]);
    }

    [Fact]
    public void BackDisconnectsAndTakesTheHostOffTheList()
    {
        using var g = new Game("0");
        // The extra wait gives a frame in which the registration log appears.
        Assert.Contains("log: Server Registered", g.Do("click Multiplayer", "click Host Game", "wait 0.02"));
        Assert.Contains("buttons: Refresh Games | Back\n", g.Do("click Back", "click Join Game").Replace("\r", ""));
        Assert.False(Network.isServer);
    }

    [Fact]
    public void FootballLobbyHostsAndJoinsAndThePitchIsPlayed()
    {
        using var g = new Game("football");
        using var host = new Peer("football");
        host.Do("click Host Game");
        Until(g, host, "log: Server Registered");
        // Refreshing lists the one football host as a button after the fixed ones.
        Assert.Contains("text: StatusText: Found 1 games\nbuttons: Host Game | Refresh Games | Return to Menu | Football\n",
            g.Do("click Refresh Games").Replace("\r", ""));
        Assert.Contains("at level 2", g.Do("click Football"));
        Until(g, host, "log: Player 0 connected from 127.0.0.1:");
        host.Do("click Start Game", "show RedPlayer(Clone)");
        Until(g, host, "show: RedPlayer(Clone) position (0, 1, -20)");
        Assert.Equal(new Vector3(0, 1, 20), Game.Find("BluePlayer(Clone)").transform.position);
        // The client holds a BluePlayer clone but no RedPlayer clone.
        Assert.DoesNotContain(Engine.Objects, o => o.name == "RedPlayer(Clone)");
        Assert.Contains("Ready", Engine.Buttons.Select(b => b.Value));
        host.Do("click Ready");
        // The client's Ready button disappears once the host clicks Ready.
        Until(g, host, () => !Engine.Buttons.Any(b => b.Value == "Ready"));
        // Moving the ball to z 44 scores, and Goal! is shown within 0.04 seconds.
        Assert.Contains("text: GameText: Goal!", g.Do("move Football 0 1 44", "wait 0.04"));
    }

    [Fact]
    public void LobbyReturnsToMenu()
    {
        using var g = new Game("football");
        // Returning from the lobby loads level 0 and shows the main menu's buttons.
        Assert.Contains("level: 0\nat level 0\nbuttons: Host Game | Refresh Games | Return to Menu\n", g.Do("click Return to Menu").Replace("\r", ""));
    }
}
