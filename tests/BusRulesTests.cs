/*
 * Unit tests of backend rules: channel and device-id translation for the version-1 unit, phone
 * volume conversion, the RS-485 reader's error reporting, recorder stopping and settings loading.
 * Each test drives backend code directly. The recorder test calls Unit.Start first, and the
 * settings test writes its own temporary file.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Dalrenex.Backend;
using Dalrenex.Backend.DeviceDependent;
using Dalrenex.Backend.Settings;
using Dalrenex.Models;
using Xunit;

public class BusRulesTests
{
    [Fact]
    public void ChannelsAndDevicesMapToTheVersion1Unit()
    {
        // Inputs map position by position, with -1 where a value has no version-1 counterpart. For
        // example, channels 24 and 37 give -1 and channel 32 gives 24.
        Assert.Equal(new[] { -1, 0, 23, -1, 24, 25, 28, -1 }, new[] { -1, 0, 23, 24, 32, 33, 36, 37 }.Select(c => c.TranslateChannelToVersion1()));
        Assert.Equal(new[] { -1, 23, -1, 24, -1, 25, 28 }, new[] { -1, 23, 31, 32, 33, 34, 37 }.Select(d => d.TranslateDeviceIdToVersion1()));
        // In a set, values without a counterpart are dropped rather than kept as -1: {-1, 3, 32}
        // gives {3, 24}.
        Assert.Equal(new[] { 3, 24 }, ChannelTranslator.TranslateChannelsToVersion1(new HashSet<int> { -1, 3, 32 }).OrderBy(c => c));
    }

    [Fact]
    public void ThePhoneVolumeIsSilentWhenMutedAndNeverAboveTheBoardsMaximum()
    {
        Assert.Equal(0, SettingsManager.ConvertPhoneVolume(4, 10, true));
        Assert.Equal(0, SettingsManager.ConvertPhoneVolume(-4, 2, false));
        // Muted or negative input gives 0, a level above the board's range is capped at
        // BoardV1.MaxPhoneVolume, and a higher level never gives a lower result.
        Assert.Equal(BoardV1.MaxPhoneVolume, SettingsManager.ConvertPhoneVolume(4, 10, false));
        Assert.True(SettingsManager.ConvertPhoneVolume(0, 5, false) < SettingsManager.ConvertPhoneVolume(1, 5, false));
    }

    [Fact]
    public void TheBusReaderReportsCrcErrorsAndMissingRawData()
    {
        var sync = Unit.Frame(0x30, 25);
        var broken = Unit.Frame(0x20, 1, 0);
        // Flipping the lowest bit of byte 1 makes this frame fail its CRC check.
        broken[1] ^= 0x01;
        var bytes = broken.Concat(sync).Concat(new byte[] { 1, 2 }).Concat(Unit.Frame(0x20, 2, 0)).ToArray();
        var packets = new List<byte>();
        var errors = new List<ProtocolError>();
        // The 0x30 handler returns 60 while only the two bytes 1 and 2 follow that frame. The test
        // expects RawDataMissing after the CRC error.
        var rs485 = new Rs485((p, n) => { packets.Add(p[0]); return p[0] == 0x30 ? 60u : 0u; }, (p, n) => packets.Add(0xFF),
            (e, p, n, d) => errors.Add(e));
        var reader = new BinaryReader(new MemoryStream(bytes));

        // Reading goes on until the stream runs out. The EndOfStreamException from BinaryReader is
        // the expected end, not a failure.
        Assert.Throws<EndOfStreamException>(() => { for (int i = 0; i < 10; i++) rs485.ReadPacketFromStream(reader); });

        Assert.Equal(new[] { ProtocolError.CrcError, ProtocolError.RawDataMissing }, errors.ToArray());
        // Only the 0x30 frame and the second 0x20 frame reach the packet handler. The broken frame
        // does not, and the second callback never runs.
        Assert.Equal(new byte[] { 0x30, 0x20 }, packets.ToArray());
    }

    [Fact]
    public void ARecordingStoppedBeforeItsFirstFrameEndsEvenWhenTheSameSetWasRecordedBefore()
    {
        Unit.Start();
        var folder = Path.GetTempPath();
        var recorder = new RecorderV1(null);
        var teacher = new HashSet<int> { 24 };
        recorder.StartRecording(teacher, System.Guid.NewGuid().ToString(), folder, 0, new RecordMetadata());
        recorder.FrameCompleted(0);
        recorder.StopRecording(teacher, 10);
        recorder.FrameCompleted(10);

        // The second recording starts and stops on the same frame, 20, for the same channel set.
        // The test still expects it, like the first, to end as Finished.
        recorder.StartRecording(teacher, System.Guid.NewGuid().ToString(), folder, 20, new RecordMetadata());
        recorder.StopRecording(teacher, 20);
        recorder.FrameCompleted(20);
        recorder.FrameCompleted(30);

        Assert.All(recorder.Records, r => Assert.Equal(RecordItemStatus.Finished, r.Status));
    }

    [Fact]
    public void AnUnreadableSettingsFileGivesTheDefaults()
    {
        var path = Path.GetTempFileName();
        File.WriteAllText(path, "<MainSettings><TimerSetup>5</TimerSetup></MainSettings>");

        MainSettings.InitSettings(path);

        // The file's TimerSetup of 5 is not taken over: every checked value is expected at its
        // default.
        Assert.Equal(MainSettings.DefaultTimerSetup, MainSettings.Instance.TimerSetup);
        Assert.Equal(MainSettings.DefaultMasterVolume, MainSettings.Instance.MasterVolume);
    }
}
