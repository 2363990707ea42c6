using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using Microsoft.AspNetCore.Builder;
using Microsoft.Extensions.Hosting;
using UnityEngine;
using Xunit;

public class LinkTests
{
    static int FreePort ()
    {
        // Port 0 lets the system choose an unused port. The port is read back once the listener
        // starts, then released.
        var listener = new TcpListener (IPAddress.Loopback, 0);
        listener.Start ();
        int port = ((IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop ();
        return port;
    }

    static void StepUntil (Func<bool> done)
    {
        // Steps a frame every 10 ms until the condition holds or 30 seconds pass. It doesn't fail
        // on time-out; the assertions after it catch that.
        for (var until = DateTime.Now.AddSeconds (30); !done () && DateTime.Now < until; System.Threading.Thread.Sleep (10))
            Engine.Step ();
    }

    [Fact]
    public void A_move_shows_on_the_other_device_which_then_takes_the_turn_and_answers ()
    {
        int port = FreePort ();
        Game.Start ("Menu");
        Game.Do ("click PressOnBluetooth", "host " + port);
        Assert.True (Game.Shown ("BlackTransparent"));
        var lines = new List<string> ();
        var start = new ProcessStartInfo ("dotnet") { RedirectStandardInput = true, RedirectStandardOutput = true };
        // The other device is host.dll run under dotnet with a fresh temp file path. It takes the
        // same action words, one per line, on standard input.
        start.ArgumentList.Add (Path.Combine (AppContext.BaseDirectory, "host.dll"));
        start.ArgumentList.Add (Path.GetTempFileName ());
        using var other = Process.Start (start);
        // Output lines arrive on another thread, so the list is locked.
        other.OutputDataReceived += (_, e) => { lock (lines) lines.Add (e.Data); };
        other.BeginOutputReadLine ();
        try {
            other.StandardInput.WriteLine ("click PressOnBluetooth");
            other.StandardInput.WriteLine ("join " + port);
            // This side hosts. Once the other side joins, the turn comes here and the waiting
            // overlay hides.
            StepUntil (() => Connect3Static.isMyTurn);
            Assert.False (Game.Shown ("BlackTransparent"));
            Game.Do ("drag 0 1 1 1");
            Assert.False (Connect3Static.isMyTurn);
            // Several actions go in one write, one per line. The other side prints its board,
            // moves a 2 into the middle row and quits.
            other.StandardInput.WriteLine ("wait 1\nshow\ndrag 2 0 1 0\nquit");
            StepUntil (() => Connect3Static.isMyTurn);
            Assert.True (other.WaitForExit (20000));
            string seen = string.Join ("\n", lines);
            Assert.Contains ("NO. OF MOVES : 29\n  1 0 1\n  0 1 0\n  2 2 2", seen);
            Assert.Contains ("\nOpen: \n", seen);
            // The other side's answer now shows here, the counter reads 28, and the turn is back
            // on this side.
            Assert.Equal ("101/210/022", Game.Rows ());
            Assert.Equal ("NO. OF MOVES : 28", Game.Text ("NoOfMoves"));
            Assert.False (Game.Shown ("BlackTransparent"));
            Game.Do ("drag 0 2 0 1");
            Assert.Equal ("110/210/022", Game.Rows ());
        } finally {
            if (!other.HasExited)
                other.Kill ();
        }
    }

    static void Share (int port)
    {
        var was = HttpClient.DefaultProxy;
        // The stubbed WWW posts through HttpClient, which uses this default proxy. The finally
        // block restores the global setting for later tests.
        HttpClient.DefaultProxy = new WebProxy ("http://127.0.0.1:" + port);
        try {
            Game.Start ("Menu");
            Game.Do ("click PressOnShare");
        } finally {
            HttpClient.DefaultProxy = was;
        }
    }

    [Fact]
    public async System.Threading.Tasks.Task Share_screenshot_uploads_a_png_of_the_screen_and_posts_the_address_the_server_answers ()
    {
        int port = FreePort ();
        var server = UploadServer.Create ("http://127.0.0.1:" + port, Path.Combine (Path.GetTempPath (), "uploads-" + port));
        await server.StartAsync ();
        try {
            Share (port);
            // The story's sixth field is the address the server answered, and the fetch goes
            // through the same proxy.
            string address = Assert.Single (GFaceBook.Stories) [5];
            Assert.StartsWith ("http://assets.example/Connect3Pro/Uploads/", address);
            var fetch = new HttpClient (new HttpClientHandler { Proxy = new WebProxy ("http://127.0.0.1:" + port) });
            byte[] png = await fetch.GetByteArrayAsync (address);
            // The first four bytes are the PNG signature. The IHDR header keeps width and height
            // big-endian at bytes 16–23, and the low two bytes of each must match the screen.
            Assert.Equal (new byte[] { 137, 80, 78, 71 }, png.Take (4));
            Assert.Equal (Screen.width, png [18] << 8 | png [19]);
            Assert.Equal (Screen.height, png [22] << 8 | png [23]);
        } finally {
            await server.StopAsync ();
        }
    }

    [Fact]
    public void A_failed_upload_posts_nothing ()
    {
        // Nothing listens on the fresh port, so the upload fails: the login still succeeds, but no
        // story is posted.
        Share (FreePort ());
        Assert.True (GFaceBook.Instance.isLoggedIn);
        Assert.Empty (GFaceBook.Stories);
    }
}
