using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Threading;
using Dalrenex.Backend;
using Dalrenex.Backend.Protocol;
using Dalrenex.Models;
using Dalrenex.Transport;
using Ninject;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The program's start for tests (Di and the settings), and a unit on the FTDI stand-in's folder.
/// Under Mono the program's app-data folder is /usr/share/brinoria whatever HOME is, so the paths
/// (database, logs, recordings) point into a temporary folder, and PathManager's constructor, which
/// creates the program's folder, is not run.
/// </summary>
public static class Unit
{
    private static bool _started;

    public static void Start()
    {
        if (_started) return;
        var kernel = new StandardKernel();
        Di.InitDi(kernel);
        var folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
        Directory.CreateDirectory(folder);
        var paths = (PathManager)FormatterServices.GetUninitializedObject(typeof(PathManager));
        foreach (var field in new[] { "_brinoriaAppDataPath", "_recorderPath" })
        {
            typeof(PathManager).GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(paths, folder);
        }
        kernel.Rebind<PathManager>().ToConstant(paths);
        MainSettings.InitSettings(Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xml"));
        _started = true;
    }

    public static byte[] Frame(byte header, params byte[] payload)
    {
        var output = new byte[2 * (payload.Length + 3) + 2];
        var length = new ApProtocol(null, null).CreatePacketWithHeader(header, payload, (ushort)payload.Length, output);
        return output.Take(length).ToArray();
    }

    public static byte[] Replies(byte[] presentDevices)
    {
        return Frame(0x43, 5, 0, 2, 0).Concat(Frame(0x40, presentDevices)).Concat(Frame(0x42, 7, 0, 0, 0)).ToArray();
    }

    /// <summary>
    /// A folder holding the control adapter OMN001A with the given bytes and the audio adapter
    /// OMN001B, named to the stand-in.
    /// </summary>
    public static string Attach(byte[] control)
    {
        Start();
        var folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
        Directory.CreateDirectory(folder);
        File.WriteAllBytes(Path.Combine(folder, "OMN001A.in"), control);
        File.WriteAllBytes(Path.Combine(folder, "OMN001B.in"), new byte[0]);
        Environment.SetEnvironmentVariable("FTD2XX_STUB_DIR", folder);
        return folder;
    }

    public static List<byte[]> Sent(string folder, int from = 0)
    {
        var packets = new List<byte[]>();
        var path = Path.Combine(folder, "OMN001A.out");
        if (!File.Exists(path)) return packets;
        var data = File.ReadAllBytes(path).Skip(from).ToArray();
        new ApProtocol((p, n) => packets.Add(p.Take(n).ToArray()), (e, p, n, d) => { }).NewByteArray(data, (uint)data.Length);
        return packets;
    }

    /// <summary>
    /// The length of what was sent to the control adapter once nothing more comes for a while:
    /// the transporter's first routing runs on a thread of its own, which must be done before the
    /// next change (the board state it reads is not guarded).
    /// </summary>
    public static int Settled(string folder)
    {
        var path = Path.Combine(folder, "OMN001A.out");
        long length = -1;
        while (!File.Exists(path) || new FileInfo(path).Length != length)
        {
            length = File.Exists(path) ? new FileInfo(path).Length : -1;
            Thread.Sleep(1500);
        }
        return (int)length;
    }

    public static void WaitFor(Func<bool> condition)
    {
        for (int i = 0; i < 100 && !condition(); i++) Thread.Sleep(50);
        Assert.True(condition());
    }
}
