/*
 * Builds a main view model on a dummy driver and recorder under the demo licence. It puts 24
 * station panels on a board and attaches the class-layout logic to that board. The tests then
 * drive the real controls by invoking their protected event handlers through reflection. Results
 * are read back through the view models, the controls' state and MainSettings. The layout factory
 * and MainSettings.Instance are static, so the layout test resets them when it finishes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using BelvoNor;
using BelvoNor.Components;
using BelvoNor.ContextMenu;
using BelvoNor.Controls;
using BelvoNor.ShapeConfig;
using Dalrenex.Backend;
using Dalrenex.Logic;
using Dalrenex.Mockery;
using Dalrenex.Models;
using Dalrenex.Protection;
using Dalrenex.Transport;
using Dalrenex.ViewModels;
using Xunit;

/// <summary>
/// The board and the task panel on the demo unit, joined as the main window joins them.
/// </summary>
public class MainWindowTests
{
    private readonly MainVm _main;
    /// <summary>
    /// 735 by 589 pixels is the board size that the 24 panels are placed on; the layout test
    /// compares panel positions on it.
    /// </summary>
    private readonly UserBoard _board = new UserBoard { Size = new Size(735, 589) };

    public MainWindowTests()
    {
        Unit.Start();
        SerialNumber.Instance.LoadForDemoMode();
        // The dummy driver lets the transporter route 24 stations without any adapters.
        _main = new MainVm(new Transporter(new DummyDriver(new DummyRecorder()), 24, Di.Resolve<IMetadataProvider>()));
        var status = new ImageList();
        // Eleven blank images give the status icons something to show; the station test counts
        // flag bits 0 to 10 against the icons that have an image.
        for (int i = 0; i < 11; i++) status.Images.Add(new Bitmap(16, 16));
        for (int i = 0; i < 24; i++)
        {
            var panel = new UserPanel(_main.DeviceCollectionViewModel.DeviceVmCollection[i], false) { Name = "Student " + i };
            _board.AddUserPanel(panel);
            panel.StatusImages = status;
        }
        // Attaches the layout logic to this test's board; OrganizeClassLogicFactory.Instance then
        // refers to it.
        OrganizeClassLogicFactory.Construct(_board);
    }

    /// <summary>
    /// Finds a non-public instance method taking exactly the runtime type of e. For example,
    /// OnClick is found with EventArgs and OnMouseDown with MouseEventArgs. If no such method
    /// exists, GetMethod returns null and Invoke throws a NullReferenceException.
    /// </summary>
    private static void Raise(Control control, string method, EventArgs e)
    {
        control.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { e.GetType() }, null).Invoke(control, new object[] { e });
    }

    private static IEnumerable<Control> All(Control control)
    {
        // Depth-first walk: each child comes before its own descendants, and the starting control
        // itself is not included.
        return control.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(All(c)));
    }

    private static int Icons(UserPanel panel)
    {
        // SelectMany(All) over the main part's children yields only the children's descendants.
        // Picture boxes placed directly in the main part are therefore not counted.
        return All(panel).OfType<UserPanelMain>().Single().Controls.Cast<Control>().SelectMany(All).OfType<PictureBox>().Count(p => p.Image != null);
    }

    [Fact]
    public void EveryEnabledTaskPanelButtonRunsItsCommand()
    {
        var vm = _main.TaskPanelViewModel;
        // Empty handlers give the view model's events subscribers, as the main window's handlers
        // would.
        vm.PcAudioActivated += () => { };
        vm.PcAudioDeactivated += () => { };
        vm.OpenGroupListClicked += () => { };
        var taskPanel = new TaskPanel(vm);
        var tabs = All(taskPanel).OfType<HiddenTabControl>().Single();
        // A button counts as shown if it is enabled, is not on a tab page other than the selected
        // one, and is not the layout button.
        Func<ImageButton, bool> shown = b => b.Enabled && !(b.Parent is TabPage && b.Parent != tabs.SelectedTab) && b.Name != "organizeClassLayoutButton";

        // Clicks can switch the selected tab and toggle buttons. Repeating the sweep on a fresh
        // snapshot reaches buttons that a previous click revealed and flips toggles more than
        // once.
        for (int round = 0; round < 3; round++)
        {
            foreach (var button in All(taskPanel).OfType<ImageButton>().ToList().Where(shown))
            {
                Raise(button, "OnClick", EventArgs.Empty);
            }
        }
        Action<string> click = name => Raise(All(taskPanel).OfType<ImageButton>().Single(b => b.Name == name), "OnClick", EventArgs.Empty);
        var stations = _main.DeviceCollectionViewModel.DeviceVmCollection.Take(24).Select(d => d.Device).ToList();
        click("modeResetButton");
        click("modeReadAllButton");
        // After read-all, each station sends and receives only on its own id.
        Assert.All(stations, d => Assert.Equal(new[] { d.Id }, d.Receiving.Append(d.Sending).Distinct()));
        click("modeGroups2Button");
        click("groupsAdjacentButton");
        // In adjacent pairs, station 4 hears its own channel and station 5's channel, station 5
        // hears the same set, and station 6 belongs to another pair.
        Assert.Equal(new[] { stations[4].Sending, stations[5].Sending }, stations[4].Receiving.OrderBy(c => c));
        Assert.Equal(stations[4].Receiving, stations[5].Receiving);
        Assert.DoesNotContain(stations[6].Sending, stations[5].Receiving);
        click("modeResetButton");
        click("modeLectorButton");

        Assert.True(_main.DeviceCollectionViewModel.DeviceVmCollection[0].StatusFlags.HasFlag(DeviceStatusFlags.TeacherLink));
        Assert.True(All(taskPanel).OfType<ImageButton>().Single(b => b.Name == "modeLectorButton").Set);
    }

    [Fact]
    public void AStationShowsItsRoutingVolumeAndMenu()
    {
        var panel = _board.UserPanels[2];
        var clicks = 0;
        // Counts only Click events whose sender is the panel itself.
        panel.Click += (s, e) => clicks += s == panel ? 1 : 0;
        // The conversation mode is on before the menu is built; in that mode the first item is
        // expected to be "Join".
        _main.TaskPanelViewModel.CmdConvo.Execute();

        var menu = new PopupMenu { ButtonList = panel.ViewModel.MenuItems };
        Assert.Equal("Join", menu.Items[0].Text);
        menu.Items[0].PerformClick();
        _main.TaskPanelViewModel.CmdMasterRecord.Execute();
        panel.RefreshState();
        var flags = (int)panel.ViewModel.StatusFlags;
        Assert.True(panel.ViewModel.StatusFlags.HasFlag(DeviceStatusFlags.Recording));
        // The panel shows one icon per set flag among bits 0 to 10, but no more than three. For
        // example, five set bits give three icons.
        Assert.Equal(Math.Min(3, Enumerable.Range(0, 11).Count(i => (flags & (1 << i)) != 0)), Icons(panel));
        Raise(All(panel).OfType<UserPanelMain>().Single().userPictureBox, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0));
        Assert.Equal(1, clicks);

        // WinForms reports Visible as false for controls whose form is not shown, so the board
        // needs a shown form before the visibility asserts.
        var form = new Form();
        form.Controls.Add(_board);
        form.Show();
        var volume = All(panel).OfType<UserPanelVolumeSmall>().Single();
        var main = All(panel).OfType<UserPanelMain>().Single();
        // Volume configuration mode swaps the main part for the volume part; one press of turn-up
        // reads "+1".
        _main.VolumeConfigMode = true;
        Assert.True(volume.Visible);
        Assert.False(main.Visible);
        Raise(All(volume).OfType<ImageButton>().Single(b => b.Name == "turnUpButton"), "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 1, 1, 0));
        Assert.Equal("+1", All(volume).OfType<Label>().Single().Text);
        _main.VolumeConfigMode = false;
        Assert.False(volume.Visible);
        Assert.True(main.Visible);
        form.Dispose();
    }

    [Fact]
    public void StationsDraggedInDesignModeKeepTheirPlacesAndResetToTheGrid()
    {
        var layout = OrganizeClassLogicFactory.Instance;
        var small = !layout.SmallSize;
        var panel = _board.UserPanels[1];
        var home = panel.Location;
        var label = panel.Controls.OfType<Label>().Single();
        // Outside design mode, a middle-button drag must leave the panel where it is.
        Raise(label, "OnMouseDown", new MouseEventArgs(MouseButtons.Middle, 1, 5, 5, 0));
        Raise(label, "OnMouseMove", new MouseEventArgs(MouseButtons.Middle, 0, 45, 305, 0));
        Assert.Equal(home, panel.Location);

        // In design mode, the drag from (5,5) to (45,305) moves the panel by (40,300).
        layout.DesignModeToggle();
        Raise(label, "OnMouseDown", new MouseEventArgs(MouseButtons.Middle, 1, 5, 5, 0));
        Raise(label, "OnMouseMove", new MouseEventArgs(MouseButtons.Middle, 0, 45, 305, 0));
        Raise(label, "OnMouseUp", new MouseEventArgs(MouseButtons.Middle, 1, 45, 305, 0));
        layout.SizeToggle();
        // Leaving design mode stores the size mode and each panel's position in MainSettings.
        layout.DesignModeToggle();
        var moved = new Point(home.X + 40, home.Y + 300);
        Assert.Equal(moved, panel.Location);
        Assert.Equal(small, MainSettings.Instance.SavedClassLayout.SmallMode);
        Assert.Equal(moved, MainSettings.Instance.SavedClassLayout.StudentLayouts[1].PointOnBoard);

        OrganizeClassLogicFactory.Construct(_board);
        layout = OrganizeClassLogicFactory.Instance;
        panel.Location = home;
        // Rebuilding the logic puts the panel back at its saved position, which overrides the
        // manual move to home.
        OrganizeClassLogicFactory.Construct(_board);
        Assert.Equal(moved, panel.Location);
        layout = OrganizeClassLogicFactory.Instance;
        // A reset outside design mode changes nothing; inside design mode it moves the panel back
        // to the grid, on the same row as panel 0.
        layout.ResetClassLayout();
        Assert.Equal(moved, panel.Location);
        layout.DesignModeToggle();
        layout.ResetClassLayout();
        Assert.NotEqual(moved, panel.Location);
        Assert.Equal(_board.UserPanels[0].Top, panel.Top);

        Raise(label, "OnMouseDown", new MouseEventArgs(MouseButtons.Middle, 1, 5, 5, 0));
        // A drag far past the top-left corner stops at Point.Empty, and that position is saved
        // like any other.
        Raise(label, "OnMouseMove", new MouseEventArgs(MouseButtons.Middle, 0, -2000, -2000, 0));
        Raise(label, "OnMouseUp", new MouseEventArgs(MouseButtons.Middle, 1, -2000, -2000, 0));
        Assert.Equal(Point.Empty, panel.Location);
        layout.DesignModeToggle();
        panel.Location = home;
        OrganizeClassLogicFactory.Construct(_board);
        Assert.Equal(Point.Empty, panel.Location);

        // Empties the saved layout and reattaches the static factory to a new board, so the shared
        // state does not carry this test's positions.
        MainSettings.Instance.SavedClassLayout = new ClassLayout();
        OrganizeClassLogicFactory.Construct(new UserBoard());
    }

    [Fact]
    public void TheDebugFormListsWhoSendsAndHearsOnEachChannel()
    {
        var transporter = new Transporter(new DummyDriver(new DummyRecorder()), 24, Di.Resolve<IMetadataProvider>());
        transporter.ToggleLector();

        var text = new DebugForm(transporter).Controls.OfType<TextBox>().Single().Text;

        // Thirty-two empty columns. Station 5's row ends with R in the next column, and row 32 has
        // both S and R there.
        var quiet = string.Concat(Enumerable.Repeat("  |", 32));
        Assert.Contains("\r\n 5|-1|" + quiet + " R|", text);
        Assert.Contains("\r\n32|-1|" + quiet + "SR|", text);
    }

    [Fact]
    public void TheTimerCountsDownTheSetMinutes()
    {
        // A start value of 2 shows as "02:00".
        var clock = new TimerClock { StartValue = 2 };
        var time = clock.Controls.OfType<Label>().Single();
        Assert.Equal("02:00", time.Text);
        var start = clock.Controls.OfType<ImageButton>().First();
        Raise(start, "OnClick", EventArgs.Empty);
        Assert.True(start.Set);

        var timer = (Timer)typeof(TimerClock).GetField("_timer", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(clock);
        // Invokes the timer's protected OnTick directly for exactly one tick, without any message
        // loop.
        typeof(Timer).GetMethod("OnTick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(timer, new object[] { EventArgs.Empty });
        // Setting the start value while the clock runs leaves the countdown at "01:59".
        clock.StartValue = 2;
        Assert.Equal("01:59", time.Text);

        // The last button stops the clock, restores the start value and clears the start button's
        // Set state.
        Raise(clock.Controls.OfType<ImageButton>().Last(), "OnClick", EventArgs.Empty);
        Assert.Equal("02:00", time.Text);
        Assert.False(start.Set);
    }

    [Fact]
    public void TheGroupChooserListsTheGroupsAndFiltersThemByTeacher()
    {
        var db = Di.Resolve<Dalrenex.Data.IStudentDataProvider>();
        // A new Guid as the name keeps these rows apart from rows that other tests add to the same
        // database.
        var name = Guid.NewGuid().ToString();
        var group = new Dalrenex.Models.DB.Group { Name = name };
        db.AddGroup(group);
        db.AddGroup(new Dalrenex.Models.DB.Group { Name = name + " other" });
        var teacher = new Dalrenex.Models.DB.Teacher { FirstName = name, LastName = "T" };
        db.AddTeacher(teacher);
        db.AddGroupForTeacher(teacher, group);

        var chooser = new DatabaseTest.ChooseGroupForm(24);
        var groups = All(chooser).OfType<ListBox>().Single();
        var teachers = All(chooser).OfType<ComboBox>().Single();
        Assert.Contains(groups.Items.Cast<object>(), g => g.ToString() == name + " other");

        // Choosing the teacher narrows the list to the teacher's one group and drops the group
        // without the link.
        teachers.SelectedItem = teachers.Items.Cast<object>().Single(t => t.ToString() == name + " T");

        Assert.Equal(new[] { name }, groups.Items.Cast<object>().Select(g => g.ToString()));
        groups.SelectedIndex = 0;
        Assert.Equal(group, chooser.GetSelectedGroup().GroupObject);
    }

    [Fact]
    public void TheSettingsFormMovesTheVolumeIndicators()
    {
        var form = new SettingForm(_main.OptionsViewModel);
        var pc = All(form).OfType<VolumeIndicator>().Single(v => v.Name == "pcVolumeIndicator");
        var before = pc.Value;

        // One press of the PC volume up button raises the indicator by exactly one step.
        Raise(All(form).OfType<ImageButton>().Single(b => b.Name == "pcUpButton"), "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 1, 1, 0));

        Assert.Equal(before + 1, pc.Value);
    }
}
