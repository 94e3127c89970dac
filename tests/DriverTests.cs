/*
 * Drives a full Driver over stub adapters. Bytes the driver writes show up as packets in
 * OMN001A.out, and bytes appended to OMN001A.in or OMN001B.in are picked up in the background.
 * Each test therefore records the sent length with Unit.Settled, acts, and polls with Unit.WaitFor
 * before it asserts.
 */
using System;
using System.IO;
using System.Linq;
using Dalrenex.Backend;
using Dalrenex.Logic;
using Dalrenex.Transport;
using Dalrenex.ViewModels;
using Xunit;

public class DriverTests
{
    /// <summary>
    /// Replies from a unit whose four-byte device mask makes the driver report Version12, as the
    /// first test asserts.
    /// </summary>
    private static readonly byte[] V1Unit = Unit.Replies(new byte[] { 0xFF, 0x1F, 0, 0 });

    [Fact]
    public void ALectorRoutingGoesToTheBoards()
    {
        var folder = Unit.Attach(V1Unit);
        using (var driver = new Driver())
        {
            Assert.True(driver.IsConnected);
            Assert.Equal(HardwareType.Version12, driver.Hardware);
            var transporter = new Transporter(driver, 24, Di.Resolve<IMetadataProvider>());
            // The offset into OMN001A.out once start-up routing has stopped growing it; passing it
            // to Unit.Sent limits the checks to packets caused by the toggle.
            var sent = Unit.Settled(folder);

            transporter.ToggleLector();

            // Lector changes the mixers of more than three boards, so the change closes muted.
            Unit.WaitFor(() => Unit.Sent(folder, sent).Any(p => p[0] == 34));
            var boards = Unit.Sent(folder, sent);
            Assert.Equal(new byte[] { 34, 1 }, boards.Last());
            Assert.All(boards.Take(boards.Count - 1), p => Assert.Equal(32, p[0]));
            var teacher = boards.Single(p => p[0] == 32 && p[1] == 13).Skip(1).ToArray();
            Assert.Equal(25, teacher[8]);
            var student = boards.Single(p => p[0] == 32 && p[1] == 1).Skip(1).ToArray();
            Assert.Equal(1u << 24, BitConverter.ToUInt32(student, 10));
            Assert.Equal(1u << 24, BitConverter.ToUInt32(student, 14));
            // The student's volume byte must equal the settings conversion with a zero phone
            // offset, and it must not be zero.
            Assert.Equal(Dalrenex.Backend.Settings.SettingsManager.ConvertPhoneVolume(0, transporter.Volume, false), student[1]);
            Assert.NotEqual(0, student[1]);
        }
    }

    [Fact]
    public void AMasterRecordingWritesTheBusSamplesToATaggedWave()
    {
        var folder = Unit.Attach(V1Unit);
        var bus = Path.Combine(folder, "OMN001B.in");
        using (var driver = new Driver())
        {
            // The selected group feeds the recording's tags; it is cleared at the end so later
            // tests start without one.
            Di.Resolve<IClassLogic>().SelectedGroup = new Dalrenex.Models.DB.Group { Name = "Class 2B" };
            var transporter = new Transporter(driver, 24, Di.Resolve<IMetadataProvider>());
            transporter.ToggleLector();
            transporter.ToggleMasterRecord();
            Assert.True(driver.Recorder.IsChannelRecorded(32));

            // Twenty three-byte groups. The sample assert below expects each group to yield the
            // pair 256, 512, so together they fill 40 samples.
            var voice = Enumerable.Range(0, 20).SelectMany(i => new byte[] { 0x10, 0x00, 0x20 }).ToArray();
            var config = Unit.Frame(0x20, 1, 0);
            var frame = config.Concat(Unit.Frame(0x30, 25)).Concat(voice).ToArray();
            Append(bus, frame.Concat(frame).Concat(config).ToArray());
            // Waits until the bus interpreter has consumed every byte written so far, so the stop
            // lands after both frames.
            Unit.WaitFor(() => driver.GetBusInterpreterPosition() == new FileInfo(bus).Length);
            transporter.ToggleMasterRecord();
            // This is bus input after the stop; the sample count below shows that none of it
            // reaches the file.
            Append(bus, config.Concat(config).ToArray());
            var record = driver.Recorder.Records.Single();
            Unit.WaitFor(() => record.Status == RecordItemStatus.Finished);

            var wave = File.ReadAllBytes(record.FilePath);
            Assert.Equal("RIFF", System.Text.Encoding.ASCII.GetString(wave, 0, 4));
            Assert.Equal(wave.Length - 8, BitConverter.ToInt32(wave, 4));
            // Byte 40 is read as the data chunk's length in bytes, and the 16-bit samples begin at
            // byte 44, as in a 44-byte header.
            var samples = Enumerable.Range(0, BitConverter.ToInt32(wave, 40) / 2).Select(i => BitConverter.ToInt16(wave, 44 + 2 * i)).ToList();
            var tags = System.Text.Encoding.ASCII.GetString(wave, 44 + 2 * samples.Count, wave.Length - 44 - 2 * samples.Count);
            // Each of the three frame ends up to the stop adds a frame of samples; the first frame
            // carried no voice.
            Assert.Equal(3 * RecorderBaseV1.SamplesPerVoiceChannel, samples.Count);
            // There are 3 × SamplesPerVoiceChannel samples in all and 80 after the first 40, so
            // the frame size is 40 and the voiceless first frame fills samples 0 to 39.
            Assert.Equal(Enumerable.Repeat(new short[] { 256, 512 }, 40).SelectMany(s => s), samples.Skip(40));
            // Lector records the teacher, who is no student: the tags name the chosen group only.
            Assert.Matches("(?s)INAM.{4}Class 2B " + DateTime.Now.ToString("yyyy-MM-dd"), tags);
            // The product tag holds the group name and its NUL terminator; the artist tag holds
            // only a NUL.
            Assert.Matches("(?s)IPRD.{4}Class 2B\0", tags);
            Assert.Matches("(?s)IART.{4}\0", tags);
            Di.Resolve<IClassLogic>().SelectedGroup = null;
        }
    }

    [Fact]
    public void AVersion2BoardButtonCallsTheTeacherAndLightsItsLed()
    {
        var folder = Unit.Attach(Unit.Replies(new byte[] { 0xFF, 0x0F, 0x01, 0, 0, 0, 0, 0 }));
        using (var driver = new Driver())
        {
            Assert.Equal(HardwareType.Version2B, driver.Hardware);
            Assert.True(driver.HasFeature(HardwareFeatures.StudentButton));
            var transporter = new Transporter(driver, 24, Di.Resolve<IMetadataProvider>());
            var station = new DeviceVm(transporter.GetDeviceById(5), transporter);
            var sent = Unit.Settled(folder);

            // A 0x41 frame appended to the control input; the test then expects station 5 to be
            // calling.
            Append(Path.Combine(folder, "OMN001A.in"), Unit.Frame(0x41, 2, 0x02));

            Unit.WaitFor(() => station.IsStudentCalling);
            Unit.WaitFor(() => Unit.Sent(folder, sent).Any(p => p[0] == 32 && p[1] == 3 && p[29] == (byte)LedState.On));
            // The latest packet to board 3 must carry Off at index 28.
            Assert.Equal((byte)LedState.Off, Unit.Sent(folder, sent).Last(p => p[0] == 32 && p[1] == 3)[28]);
        }
    }

    private static void Append(string path, byte[] data)
    {
        using (var file = new FileStream(path, FileMode.Append, FileAccess.Write, FileShare.ReadWrite))
        {
            file.Write(data, 0, data.Length);
        }
    }

    [Fact]
    public void WithoutAdaptersOrAHardwareTypeTheDriverIsNotConnected()
    {
        Unit.Start();
        Environment.SetEnvironmentVariable("FTD2XX_STUB_DIR", null);
        using (var driver = new Driver())
        {
            Assert.False(driver.IsConnected);
        }

        // With Emulated preset and no 0x40 mask reply, the driver must still be unconnected.
        Di.Resolve<DeviceStatus>().Hardware = HardwareType.Emulated;
        Unit.Attach(Unit.Frame(0x43, 5, 0, 2, 0).Concat(Unit.Frame(0x43, 5, 0, 2, 0)).Concat(Unit.Frame(0x42, 7, 0, 0, 0)).ToArray());
        using (var driver = new Driver())
        {
            Assert.False(driver.IsConnected);
        }
    }
}
