/*
 * Runs task panel commands against a demo transporter of 24 stations built on DummyDriver and
 * DummyRecorder, then checks routing and status flags. Each test calls Unit.Start before building
 * the transporter and MainVm. Commands run in sequence, so each works on the state the earlier
 * ones left.
 */
using System.Linq;
using Dalrenex.Backend;
using Dalrenex.Logic;
using Dalrenex.Mockery;
using Dalrenex.Transport;
using Dalrenex.ViewModels;
using Xunit;

public class DemoModeTests
{
    /// <summary>
    /// Shared setup for tests that need only the view model. The first two tests build their own so
    /// they can keep the transporter.
    /// </summary>
    private static MainVm DemoClass()
    {
        Unit.Start();
        return new MainVm(new Transporter(new DummyDriver(new DummyRecorder()), 24, Di.Resolve<IMetadataProvider>()));
    }

    [Fact]
    public void EveryTaskPanelCommandRunsOnTheDemoUnit()
    {
        Unit.Start();
        var transporter = new Transporter(new DummyDriver(new DummyRecorder()), 24, Di.Resolve<IMetadataProvider>());
        var main = new MainVm(transporter);
        var panel = main.TaskPanelViewModel;
        var raised = new System.Collections.Generic.Dictionary<string, object>();
        // For each property change, records which sub-panel was visible at that moment. The checks
        // read this by property name.
        panel.PropertyChanged += (s, e) => raised[e.PropertyName] = panel.VisibleSubTaskPanel;
        var always = (System.Func<bool>)(() => true);
        // The list runs in order, and some commands appear more than once.
        var steps = new (Dalrenex.Commands.DelegateCommand, System.Func<bool>)[]
        {
            (panel.CmdReadOne, always), (panel.CmdReadAll, always), (panel.CmdReadTest, always), (panel.CmdReadTest, always),
            (panel.CmdConvo, always), (panel.CmdRemoveLectorFromConvo, always), (panel.CmdLector, always),
            (panel.CmdMirrorLectorAudio, () => panel.TeacherAudioMirroringEnabled), (panel.CmdAudioPcLector, () => panel.LectorListeningPanelEnabled),
            (panel.CmdLector, always), (panel.CmdG2Opts, always), (panel.CmdGroupAdjacent, always), (panel.CmdG3Opts, always),
            (panel.CmdGroupAlternant, always), (panel.CmdG4Opts, always), (panel.CmdGroupRandom, always), (panel.CmdGroupNext, always),
            (panel.CmdGroupsTest, () => panel.GroupsTestEnabled), (panel.CmdAudioAGroup1, () => panel.Audio1PanelEnabled),
            (panel.CmdAudioBGroup2, () => panel.Audio2PanelEnabled), (panel.CmdAudioSwitch, () => panel.AudioSwitchEnabled),
            (panel.CmdTeacherHelp, () => panel.TeacherHelpEnabled), (panel.CmdAudioPlusTeacherGroup1, () => panel.IsJoinTeacherWithAudio1Enabled),
            (panel.CmdGmOpts, always), (panel.CmdReset, always), (panel.CmdAudioPcLector, () => panel.LectorListeningPanelEnabled),
            (panel.CmdAudioPcLector, () => panel.LectorListeningPanelEnabled), (panel.CmdModeSelfPc, () => panel.SelfPcEnabled),
            (panel.CmdToggleMicInSelfPcMode, always), (panel.CmdModeSelfPc, () => panel.SelfPcEnabled), (panel.CmdMasterRecord, () => panel.MasterRecordEnabled)
        };

        var stations = Enumerable.Range(0, 24).Select(transporter.GetDeviceById).ToList();
        // A check runs only right after its own command. CmdGroupAlternant follows CmdG3Opts, and
        // with 24 stations every eighth station joins a group, so stations 0, 8 and 16 each
        // receive exactly those three.
        var checks = new System.Collections.Generic.Dictionary<Dalrenex.Commands.DelegateCommand, System.Action>
        {
            [panel.CmdReadAll] = () =>
            {
                // After reading all, each station sends on its own id and receives nothing else.
                Assert.All(stations, d => Assert.Equal(new[] { d.Id }, d.Receiving.Append(d.Sending).Distinct()));
                Assert.Equal(VisibleSubTaskPanel.ReadingAllOptions, raised["ReadingAllOptionsVisibility"]);
            },
            [panel.CmdGroupAdjacent] = () => Assert.Equal(VisibleSubTaskPanel.GroupOptions, raised["GroupOptionsVisibility"]),
            [panel.CmdGroupAlternant] = () => Assert.All(new[] { 0, 8, 16 }, i => Assert.Equal(new[] { 0, 8, 16 }, transporter.GetDeviceById(i).Receiving.OrderBy(c => c)))
        };

        // Where is lazy, so each guard is evaluated just before its step, after the earlier steps
        // have run. A command whose panel is disabled by then is skipped.
        foreach (var step in steps.Where(s => s.Item2()))
        {
            step.Item1.Execute();
            if (checks.TryGetValue(step.Item1, out var check)) check();
        }
        // Reset followed by the lector command must link every one of the 24 stations to the
        // teacher, by radio link or by wire.
        panel.CmdReset.Execute();
        panel.CmdLector.Execute();

        Assert.All(main.DeviceCollectionViewModel.DeviceVmCollection.Take(24),
            d => Assert.True(d.StatusFlags.HasFlag(DeviceStatusFlags.TeacherLink) || d.StatusFlags.HasFlag(DeviceStatusFlags.TeacherWire)));
    }

    [Fact]
    public void FiveStationsInFoursMakeAGroupOfThreeAndAPair()
    {
        Unit.Start();
        var transporter = new Transporter(new DummyDriver(new DummyRecorder()), 24, Di.Resolve<IMetadataProvider>());
        var panel = new MainVm(transporter).TaskPanelViewModel;
        // Only stations 0 to 4 stay enabled, and groups of four are expected to split them 3 and
        // 2, not 4 and 1.
        for (int i = 5; i < 24; i++) transporter.DisableDevice(transporter.GetDeviceById(i));

        panel.CmdG4Opts.Execute();
        panel.CmdGroupAdjacent.Execute();
        Assert.Equal(new[] { 0, 1, 2 }, transporter.GetDeviceById(2).Receiving.OrderBy(c => c));
        Assert.Equal(new[] { 3, 4 }, transporter.GetDeviceById(4).Receiving.OrderBy(c => c));
        panel.CmdG4Opts.Execute();
        panel.CmdGroupAlternant.Execute();
        // Alternating groups take every second station: 0, 2 and 4, then 1 and 3.
        Assert.Equal(new[] { 0, 2, 4 }, transporter.GetDeviceById(4).Receiving.OrderBy(c => c));
        Assert.Equal(new[] { 1, 3 }, transporter.GetDeviceById(3).Receiving.OrderBy(c => c));
    }

    [Fact]
    public void AMasterRecordingShowsTheStationsAsRecorded()
    {
        var main = DemoClass();
        var stations = main.DeviceCollectionViewModel.DeviceVmCollection;
        main.TaskPanelViewModel.CmdConvo.Execute();
        // Stations 2 and 3 are toggled into the conversation. The master recording must mark only
        // them, so station 5, left out, stays unrecorded.
        stations[2].ConvoToggleDevice();
        stations[3].ConvoToggleDevice();
        main.TaskPanelViewModel.CmdMasterRecord.Execute();

        Assert.True(stations[2].StatusFlags.HasFlag(DeviceStatusFlags.Recording));
        Assert.True(stations[3].StatusFlags.HasFlag(DeviceStatusFlags.Recording));
        Assert.False(stations[5].StatusFlags.HasFlag(DeviceStatusFlags.Recording));
    }
}
