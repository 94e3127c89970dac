/*
 * Runs the device detector against a folder of stub adapters that Unit.Attach fills. It then
 * checks which adapter pair the detector chose, which request headers it sent and what status it
 * read from the queued replies. The failure cases remove a reply or an adapter and expect a
 * BackendException with a fixed message.
 */
using System;
using System.IO;
using System.Linq;
using Dalrenex.Backend;
using Xunit;

public class DeviceDetectorTests
{
    [Fact]
    public void ConnectTakesTheAdapterPairAndTheUnitsReplies()
    {
        var folder = Unit.Attach(Unit.Replies(new byte[] { 0x03, 0x10, 0, 0 }));
        // An extra adapter outside the OMN001A/OMN001B pair; the asserts below show the detector
        // still picks the pair.
        File.WriteAllBytes(Path.Combine(folder, "OTHER1A.in"), new byte[0]);
        var detector = new DeviceDetector();

        detector.Connect();
        detector.Dispose();

        Assert.Equal("OMN001A", detector.ControlDevice);
        Assert.Equal("OMN001B", detector.AudioDevice);
        Assert.Equal("FTSTUB:OMN001A", detector.PortCom);
        Assert.Equal(2, detector.Status.SoftwareRelease);
        Assert.Equal(5, detector.Status.SoftwareRevision);
        Assert.Equal(new[] { 0, 1, 2, 3, 32 }, detector.Status.ActiveDevices.OrderBy(x => x));
        Assert.Equal(7u, detector.Status.SerialNumber);
        Assert.Equal(HardwareType.Version12, detector.Status.Hardware);
        // The requests read back from OMN001A.out carry the same three headers, in the same order,
        // as the frames Unit.Replies queued.
        Assert.Equal(new[] { 0x43, 0x40, 0x42 }, Unit.Sent(folder).Select(p => (int)p[0]));
    }

    [Fact]
    public void AVersion2MaskAddsItsBoardsAndTeacher()
    {
        // An eight-byte mask in the 0x40 reply gives Version2B, where the four-byte mask above
        // gave Version12.
        Unit.Attach(Unit.Replies(new byte[] { 0, 0x20, 0x01, 0, 0, 0, 0, 0 }));
        var detector = new DeviceDetector();

        detector.Connect();
        detector.Dispose();

        Assert.Equal(new[] { 26, 27, 32 }, detector.Status.ActiveDevices.OrderBy(x => x));
        Assert.Equal(HardwareType.Version2B, detector.Status.Hardware);
    }

    [Fact]
    public void AMissingReplyIsAnError()
    {
        // The 0x40 frame that Unit.Replies puts between these two frames is left out.
        Unit.Attach(Unit.Frame(0x43, 5, 0, 2, 0).Concat(Unit.Frame(0x42, 7, 0, 0, 0)).ToArray());

        var e = Assert.Throws<BackendException>(() => new DeviceDetector().Connect());

        Assert.Equal("Device didn't answer", e.Message);
    }

    [Fact]
    public void NoAdaptersOrNoPairIsAnError()
    {
        Environment.SetEnvironmentVariable("FTD2XX_STUB_DIR", null);
        Assert.Throws<BackendException>(() => new DeviceDetector().Connect());

        var folder = Unit.Attach(new byte[0]);
        // Without the audio adapter, the control adapter has no partner.
        File.Delete(Path.Combine(folder, "OMN001B.in"));
        var e = Assert.Throws<BackendException>(() => new DeviceDetector().Connect());
        Assert.Equal("No brinoria device found", e.Message);
    }
}
