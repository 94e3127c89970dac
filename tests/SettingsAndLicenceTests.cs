/*
 * Saves settings to a temporary file, reloads them and checks every field and that the file is not
 * plain XML. It then feeds license keys to Guard.CheckSerial and OptionsVm, checks that each is
 * refused and that the stored serial is unchanged, and decodes a serial byte array into the
 * licensed unit's properties. SerialNumber.Instance is shared, so the last test restores the demo
 * licence.
 */
using System.IO;
using System.Linq;
using Dalrenex.Backend;
using Dalrenex.Logic;
using Dalrenex.Mockery;
using Dalrenex.Models;
using Dalrenex.Protection;
using Dalrenex.Transport;
using Dalrenex.ViewModels;
using Xunit;

public class SettingsAndLicenceTests
{
    [Fact]
    public void SettingsComeBackAfterARestartFromAFileThatIsNotPlainXml()
    {
        Unit.Start();
        var path = Path.GetTempFileName();
        // The deleted temp name becomes a missing folder, so saving settings.xml under it fails
        // and SaveSettings returns false.
        File.Delete(path);
        MainSettings.InitSettings(Path.Combine(path, "settings.xml"));
        Assert.False(MainSettings.Instance.SaveSettings());
        MainSettings.InitSettings(path);
        MainSettings.Instance.MasterVolume = 3;
        MainSettings.Instance.TimerSetup = 25;
        MainSettings.Instance.PhoneVolumeOffset[4] = -2;
        MainSettings.Instance.SavedClassLayout.SmallMode = true;
        MainSettings.Instance.SavedClassLayout.StudentLayouts.Add(new StudentLayout { PointOnBoard = new System.Drawing.Point(40, 70) });
        MainSettings.Instance.SaveSettings();

        // Reloading from the file replaces MainSettings.Instance, so the asserts read values that
        // came back from disk.
        MainSettings.InitSettings(path);

        Assert.DoesNotContain("<MainSettings", File.ReadAllText(path));
        Assert.Equal(3, MainSettings.Instance.MasterVolume);
        Assert.Equal(25, MainSettings.Instance.TimerSetup);
        Assert.Equal(-2, MainSettings.Instance.PhoneVolumeOffset[4]);
        Assert.True(MainSettings.Instance.SavedClassLayout.SmallMode);
        Assert.Equal(new System.Drawing.Point(40, 70), MainSettings.Instance.SavedClassLayout.StudentLayouts.Single().PointOnBoard);
    }

    [Fact]
    public void MadeUpOrMistypedKeysAreRefusedAndNothingIsStored()
    {
        Unit.Start();
        Assert.False(Guard.CheckSerial("AAAAABCCDDDDC4F5412DCAAA", false));
        Assert.False(Guard.CheckSerial("0123456789ABCDEF01234567", false));
        Assert.False(Guard.CheckSerial("not a key", true));
        Assert.False(Guard.CheckSerial(null, false));

        var options = new OptionsVm(new Transporter(new DummyDriver(new DummyRecorder()), 24, Di.Resolve<IMetadataProvider>()));
        // OptionsVm takes the same key that CheckSerial refused above; a refused confirm leaves
        // MainSettings.SerialNumber unchanged.
        options.BndSerialNumber = "AAAAABCCDDDDC4F5412DCAAA";
        var stored = MainSettings.Instance.SerialNumber;

        Assert.False(options.SerialConfirm());
        Assert.Equal(stored, MainSettings.Instance.SerialNumber);
    }

    [Fact]
    public void TheDecodedSerialGivesTheLicensedUnit()
    {
        // The asserts expect 0x1234 from bytes 2 and 3 read little-endian, and 16 students from
        // byte 4 with 0x80 set. The same bytes with that bit clear and bytes 5 and 6 zeroed are
        // rejected with a ProtectionException.
        SerialNumber.Instance.DecodeSerial(new byte[] { 0, 2, 0x34, 0x12, 0x80 | 16, 1, 0x0C, 0x00 });

        Assert.Equal(0x1234, SerialNumber.Instance.DeviceSerialNumber);
        Assert.Equal(16, SerialNumber.Instance.StudentDevicesCount);
        Assert.True(SerialNumber.Instance.Autio4Enabled);
        Assert.False(SerialNumber.Instance.Autio3Enabled);
        Assert.Equal(MicrophoneType.Dynamic, SerialNumber.Instance.Microphone);
        Assert.Throws<ProtectionException>(() => SerialNumber.Instance.DecodeSerial(new byte[] { 0, 2, 0x34, 0x12, 16, 0, 0, 0 }));
        // Restores the demo licence on the shared singleton for the tests that follow.
        SerialNumber.Instance.LoadForDemoMode();
    }
}
