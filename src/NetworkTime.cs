/*
 * Keeps a clock in the static Now, seeded from an NTP server. Each start or resume asks the server
 * once and then advances Now by one second on every tick of a 1-second System.Timers.Timer.
 * Pausing stops the ticks. Each tick compares the day with the previous tick and posts
 * refreshDailyData when it changes. If the server can't be reached, Now starts from the device
 * clock instead.
 */
using System;
using System.Collections;
using System.Net;
using System.Net.Sockets;
using System.Diagnostics;
using UnityEngine;
using System.Timers;

public class NetworkTime : MonoBehaviour
{
    /// <summary>
    /// Set in Awake to the latest instance.
    /// </summary>
    public static NetworkTime current;

    /// <summary>
    /// Shared current time; written only by startTimeTask and the timer ticks.
    /// </summary>
    public static DateTime Now;   // Now

    /// <summary>
    /// Host name is resolved through DNS and its first address is used.
    /// </summary>
    public string server = "time1.aliyun.com";   // NTP server

    public string timeStr;
    /// <summary>
    /// Both dates are seeded in Start right after the first fetch; lastUpdateDate is then refreshed
    /// on every tick.
    /// </summary>
    public DateTime lastPauseDate;
    public DateTime lastUpdateDate;

    IEnumerator timeTask;

    System.Timers.Timer _timer;

    protected void Awake()
    {
        current = this;
    }

    // Use this for initialization
    void Start()
    {
        startTimeTask();

        // Runs after startTimeTask so it records the freshly fetched time.
        lastPauseDate = Now;
        lastUpdateDate = Now;
    }

    // Update is called once per frame
    void Update()
    {

    }

    protected void OnDestroy()
    {
        if (null != _timer)
        {
            _timer.Stop();
            _timer = null;
        }
    }

    protected void OnApplicationPause(bool pause)
    {
        UnityEngine.Debug.Log("NetworkTime=> pause = " + pause);
        if (pause)                                      // Exit to background
        {
            // stop network time task
            stopTimeTask();

            // record pause time
            lastPauseDate = Now;
        }
        else                                            // Exit from background
        {
            // launch network time task
            startTimeTask();

            if ((Now - lastPauseDate).TotalMinutes > 5)   // if interval between pause and resume is lower than 5 minutes , then ignore.
            {
            }
        }
    }

    #region Now

    void startTimeTask()
    {
        // Blocks while resolving the host, and for up to the 3-second receive timeout while
        // waiting for the reply.
        Now = GetNetworkTime();

        // The timer is created once and reused across pause and resume, so only one Elapsed
        // handler is ever attached.
        if (null == _timer)
        {
            _timer = new System.Timers.Timer(1000);
            _timer.AutoReset = true;
            _timer.Elapsed += update_1s;
        }
        _timer.Start();
    }

    void stopTimeTask()
    {
        if (null != _timer)
            _timer.Stop();
    }

    /// <summary>
    /// Runs on each timer tick; Now moves by exactly one second per tick and is reset only by the
    /// next fetch.
    /// </summary>
    void update_1s(object obj, System.Timers.ElapsedEventArgs e)
    {
        Now = Now.AddSeconds(1);

        timeStr = Now.ToString();

        // new day
        if (Now.Day != lastUpdateDate.Day)
        {
            UnityEngine.Debug.Log("A New Day Has Come");
            NotificationCenter.DefaultCenter().postNotification(NotificationName.refreshDailyData);
        }
        lastUpdateDate = Now;
    }
    #endregion

    #region NetworkTime

    private DateTime GetNetworkTime()
    {
        const byte leapIndicator = 0 << 6;
        const byte versionNumber = 3 << 3;
        const byte mode = 3;
        const int TIMEOUT = 3000;
        var ntpData = new byte[48];
        // 0 + 24 + 3 = 27: leap indicator 0, version 3 and client mode packed into the first byte
        // of the 48-byte request.
        ntpData[0] = leapIndicator + versionNumber + mode; //LeapIndicator = 0 (no warning), VersionNum = 3 (IPv4 only), Mode = 3 (Client Mode) 

        try
        {
            var addresses = Dns.GetHostEntry(server).AddressList;
            // 123 is the standard NTP port.
            var endPoint = new IPEndPoint(addresses[0], 123);
            using Socket socket = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
            socket.Connect(endPoint);
            socket.ReceiveTimeout = TIMEOUT;
            socket.Send(ntpData);
            socket.Receive(ntpData);
            socket.Close();
        }
        catch (System.Exception e)
        {
            UnityEngine.Debug.LogError("NetworkTime=> Fail to fetch time, reason:" + e.Message);
            // Any failure, including DNS, connect or timeout, falls back to the device clock.
            return DateTime.Now;
        }

        #region 偏移計算

        //offset to read milliseconds from bytes
        const byte serverReplyTime = 40;

        //Get the seconds part
        ulong intPart = BitConverter.ToUInt32(ntpData, serverReplyTime);

        //Get the seconds fraction
        ulong fractPart = BitConverter.ToUInt32(ntpData, serverReplyTime + 4);

        //Convert From big-endian to little-endian
        intPart = SwapEndianness(intPart);
        // NTP is big-endian and BitConverter reads in host order, so the swap assumes a
        // little-endian host.
        fractPart = SwapEndianness(fractPart);

        //**UTC** time
        ulong milliseconds = (intPart * 1000 + (fractPart * 1000) / 0x100000000L);
        var date = new DateTime(1900, 1, 1, 0, 0, 0, DateTimeKind.Utc);
        date = date.AddMilliseconds((long)milliseconds);

        #endregion

        // The NTP epoch is UTC; the result is converted to the device's time zone.
        return date.ToLocalTime();
    }

    /// <summary>
    /// Reverses the four low bytes, e.g. 0x11223344 becomes 0x44332211.
    /// </summary>
    static uint SwapEndianness(ulong x)
    {
        return (uint)(((x & 0x000000ff) << 24) +
                       ((x & 0x0000ff00) << 8) +
                       ((x & 0x00ff0000) >> 8) +
                       ((x & 0xff000000) >> 24));
    }
    #endregion
}
