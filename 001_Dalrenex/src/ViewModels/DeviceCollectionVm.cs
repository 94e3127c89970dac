/*
 * Wraps each of the transporter's student devices in its own DeviceVm and offers collection-wide
 * queries and a volume toggle. The list is built once, at construction. A transporter mode change
 * only re-raises this object's bindings and does not rebuild the list; each DeviceVm handles the
 * same event itself and re-fetches its own device.
 */
using System.Collections.Generic;
using Dalrenex.Transport;

namespace Dalrenex.ViewModels
{
    public class DeviceCollectionVm : ViewModelBase
    {
        private readonly Transporter _transporter;
        private List<DeviceVm> _deviceVmCollection;
        private bool _isInDeviceMode;
        
        public DeviceCollectionVm(Transporter transporter)
        {
            _transporter = transporter;
            _transporter.ModeChanged += transporter_ModeChanged;
            InitDeviceCollection();
        }

        public List<DeviceVm> DeviceVmCollection
        {
            get
            {
                return _deviceVmCollection;
            }
        }

        private void transporter_ModeChanged(object sender, TransportEventArgs e)
        {
            Refresh();
        }
        
        public void UpdateBindings()
        {
            // An empty property name tells binding clients that all properties of this object
            // changed.
            OnPropertyChanged(string.Empty);
        }

        public void Refresh()
        {
            UpdateBindings();
        }

        public void ToggleVolume()
        {
            // Each device swaps its view. _isInDeviceMode keeps only the last device's result, and
            // an empty list leaves it unchanged.
            foreach (DeviceVm device in _deviceVmCollection)
            {
                _isInDeviceMode = device.ToggleVolume();
            }
        }

        private void InitDeviceCollection()
        {
            _deviceVmCollection = new List<DeviceVm>();
            foreach (Device device in _transporter.GetStudentDevices())
            {
                DeviceVm deviceVm = new DeviceVm(device, _transporter);
                _deviceVmCollection.Add(deviceVm);
            }
        }
        
        public bool IsAnyStudentCalling
        {
            get
            {
                // Stops at the first device whose calling flag is set and returns false for an
                // empty list.
                foreach (DeviceVm device in DeviceVmCollection)
                {
                    if (device.IsStudentCalling)
                    {
                        return true;
                    }
                }
                return false;
            }
        }
    }
}
