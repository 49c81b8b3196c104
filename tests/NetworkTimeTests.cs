/*
 * Checks the game clock against a local UDP responder on port 123. Game.start must seed the clock
 * from the server's answer, and so must a resume. The clock must advance by whole seconds no
 * faster than real time, post one refreshDailyData notice when the local date changes, and fall
 * back to the device clock when no server answers.
 */
using System;
using System.Buffers.Binary;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Xunit;

public class NetworkTimeTests
{
    private static readonly DateTime served = new DateTime(2030, 6, 1, 12, 0, 0, DateTimeKind.Utc);

    // Answers each NTP request on 127.0.0.1:123 with the given time, until disposed.
    private static UdpClient answering(DateTime utc)
    {
        var udp = new UdpClient(new IPEndPoint(IPAddress.Loopback, 123));
        byte[] reply = new byte[48];
        // Only the seconds of the transmit timestamp are written, big-endian at byte 40 of the
        // 48-byte NTP packet. The fraction stays zero, so the served time is whole seconds.
        BinaryPrimitives.WriteUInt32BigEndian(reply.AsSpan(40), (uint)(utc - new DateTime(1900, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalSeconds);
        new Thread(() =>
        {
            try
            {
                IPEndPoint client = null;
                // Disposing the client makes Receive throw, and the catch swallows that, ending
                // the background thread.
                while (true) { udp.Receive(ref client); udp.Send(reply, reply.Length, client); }
            }
            catch (Exception) { }
        }) { IsBackground = true }.Start();
        return udp;
    }

    private static string errorsWhile(Action body)
    {
        TextWriter old = Console.Error;
        var log = new StringWriter();
        Console.SetError(log);
        try { body(); }
        finally { Console.SetError(old); }
        return log.ToString();
    }

    // No more ticks than whole seconds since the timer started.
    private static void ticked(DateTime from, Stopwatch sinceStart)
    {
        // Waits up to 3 s for the first tick, then lets any extra tick land before measuring. If
        // 1.3 s have passed since the stopwatch started, the clock may be exactly one second
        // ahead, so a doubled timer fails.
        Assert.True(SpinWait.SpinUntil(() => NetworkTime.Now != from, 3000), "no tick in 3 s");
        Thread.Sleep(50);
        Assert.InRange((NetworkTime.Now - from).TotalSeconds, 1, sinceStart.Elapsed.TotalSeconds);
    }

    /// <summary>
    /// Allows two seconds either way, so a tick between the query and the check still passes.
    /// </summary>
    private static void closeTo(DateTime expected) => Assert.InRange((NetworkTime.Now - expected).TotalSeconds, -2, 2);

    [Fact]
    public void ClockIsSeededFromTheServersAnswer()
    {
        using (answering(served))
        {
            Game.start(SceneName.main);
            closeTo(served.ToLocalTime());
        }
    }

    [Fact]
    public void ClockTicksEachSecondAndPostsOneNoticeWhenTheDayChanges()
    {
        var midnight = new DateTime(2030, 6, 16, 0, 0, 0, DateTimeKind.Local);
        int notices = 0;
        var observer = new object();
        NotificationCenter.DefaultCenter().addObserver(observer, "refreshDailyData", n => Interlocked.Increment(ref notices));
        try
        {
            // The server reports 23:59:57 local time, three seconds before midnight, converted to
            // UTC because the packet carries UTC.
            using (answering(midnight.AddSeconds(-3).ToUniversalTime()))
            {
                var clock = Stopwatch.StartNew();
                Game.start(SceneName.main);
                ticked(midnight.AddSeconds(-3), clock);
                // The first tick lands before midnight, so no notice is expected yet.
                Assert.Equal(0, notices);
                Assert.True(SpinWait.SpinUntil(() => notices > 0, 3000), "no new-day notice");
                Assert.Equal(midnight.Date, NetworkTime.Now.Date);
                Assert.True(SpinWait.SpinUntil(() => NetworkTime.Now > midnight, 3000), "no tick after midnight");
                Thread.Sleep(50);
                // A later tick inside the new day must not repost the notice.
                Assert.Equal(1, notices);
            }
        }
        finally
        {
            NotificationCenter.DefaultCenter().removeObserver(observer);
        }
    }

    [Fact]
    public void ResumeReseedsTheClockFromTheServerAndKeepsOneTick()
    {
        using (answering(served))
        {
            Game.start(SceneName.main);
            Program.run(new[] { "pause" });
            // Moves the clock far off, so only a fresh server answer on resume can bring it back
            // near served.
            NetworkTime.Now = new DateTime(2000, 1, 1);
            var clock = Stopwatch.StartNew();
            Program.run(new[] { "resume" });
            closeTo(served.ToLocalTime());
            ticked(NetworkTime.Now, clock);
        }
    }

    [Fact]
    public void DeviceClockWhenNoServerAnswersAndTheNtpStandInsClockWhenItDoes()
    {
        Assert.Contains("Fail to fetch time", errorsWhile(() => Game.start(SceneName.main)));
        closeTo(DateTime.Now);

        using var ntp = new Ntp.NtpServer(IPAddress.Loopback);
        ntp.Start();
        Assert.DoesNotContain("Fail to fetch time", errorsWhile(() => Game.start(SceneName.main)));
        closeTo(DateTime.Now);
    }
}
