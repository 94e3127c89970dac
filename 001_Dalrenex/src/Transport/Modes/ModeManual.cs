/*
 * Lets the user build student groups by clicking devices, then turns the groups into sending and
 * receiving routes. The constructor resets the transporter and announces Mode.GroupsManual. Each
 * accepted click adds a device to the current group, which advances after four members. Once every
 * enabled student device is assigned, Finish wires each group so its members hear each other and
 * announces Mode.Groups.
 */
using System.Collections.Generic;
using System.Linq;

namespace Dalrenex.Transport.Modes
{
    

    public class ModeManual : BaseMode
    {
        public bool Finished { get; private set; }

        private readonly Transporter _transporter;
        private int _groupNumber;
        public Dictionary<Device, int> GroupAssignment;

        public ModeManual(Transporter transporter)
        {
            Finished = false;
            _groupNumber = 0;
            GroupAssignment = new Dictionary<Device, int>();
            _transporter = transporter;
            // Let the DigitalMixer know that we're in manual, which means nothing is audible
            _transporter.ModeDefault(false);
            _transporter.Clear();
            _transporter.ReleaseModeChangedEvent(Mode.GroupsManual);
        }
        public void ClickPerformed(Device d)
        {
            // Duplicate clicks and disabled devices are ignored, so a device belongs to at most
            // one group.
            if (GroupAssignment.ContainsKey(d))
                return;
            if (!d.Enabled) return;

            GroupAssignment.Add(d, _groupNumber);
            _transporter.ReleaseModeChangedEvent();
            // Now on group level: increment if group is filled
            if (GroupAssignment.Values.Where(x => x == _groupNumber).Count() >= 4)
                NextGroup();
            // The check compares the count of enabled student devices with the count of assigned
            // devices, so Finish runs on the click that assigns the last one.
            if (AllDevicesAssigned())
            {
                Finish();
            }
        }
        /// <summary>
        /// A group needs at least two members before the user may move on; otherwise NextGroup does
        /// nothing.
        /// </summary>
        public bool IsNextButtonActive()
        {
            return GroupAssignment.Where(x => x.Value == _groupNumber).Count() > 1;
        }

        public void NextGroup()
        {
            if (IsNextButtonActive())
            {
                ++_groupNumber;
            }
        }
        private bool AllDevicesAssigned()
        {
            return _transporter.GetStudentDevices().Where(x => x.Enabled).Count() == GroupAssignment.Keys.Count;
        }

        public void Finish()
        {
            Finished = true;
            // Now we need to analyze
            var groups = GroupAssignment.Values.Distinct().ToList();
            foreach (var groupId in groups)
            {
                var members = GroupAssignment.Where(x => x.Value == groupId).Select(x => x.Key).ToList();
                // Each member sends on its own Id and receives every member of its group, itself
                // included.
                foreach (var member in members)
                {
                    // Set sending
                    member.Sending = member.Id;
                    member.GroupId = groupId;
                    // Set receiving
                    foreach (var y in members)
                    {
                        member.AddReceiving(y.Id);
                    }
                }
            }
            _transporter.ReleaseModeChangedEvent(Mode.Groups);
        }

        /// <summary>
        /// Returns -1 for disabled devices, 0 for unassigned ones and the 1-based group number
        /// otherwise.
        /// </summary>
        public int GetGroupKindForDevice(Device device)
        {
            if (!device.Enabled) return -1;
            if (GroupAssignment.ContainsKey(device))
            {
                return GroupAssignment[device] + 1;
            }
            else
                return 0;
        }
    }

}
