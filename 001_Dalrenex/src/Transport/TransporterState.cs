/*
 * Snapshot of transport settings: the device list, two audio join flags, group size, mode and a
 * manual counter, plus a copy constructor that duplicates a snapshot.
 */
using System.Collections.Generic;

namespace Dalrenex.Transport
{
    public class TransporterState
    {
        public List<Device> DeviceCollection = new List<Device>();
        public bool JoinTeacherWithAudio1;
        public bool JoinTeacherWithAudio2;
        public int GroupSize;
        public Mode DeviceMode = Mode.Default;
        public int ManualCounter = 0;

        public TransporterState()
        {
        }

        /// <summary>
        /// Builds a new list holding one new Device per source entry through Device's own
        /// constructor; the other fields are copied by value.
        /// </summary>
        public TransporterState(TransporterState t)
        {
            foreach (Device device in t.DeviceCollection)
            {
                Device d = new Device(device);
                DeviceCollection.Add(d);
            }
            JoinTeacherWithAudio1 = t.JoinTeacherWithAudio1;
            JoinTeacherWithAudio2 = t.JoinTeacherWithAudio2;
            GroupSize = t.GroupSize;
            DeviceMode = t.DeviceMode;
            ManualCounter = t.ManualCounter;
        }
    }
}
