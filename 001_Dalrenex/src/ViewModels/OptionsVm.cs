/*
 * A view model for an options screen that shows the volume levels of a Transporter's four audio
 * devices and its student and teacher microphones as bindable integers, and writes edits back to
 * the hardware. WindowShown reads the current device volumes into the Bnd properties. Each up/down
 * command changes one property and then calls UpdateVolume, which writes every volume back, saves
 * it and kicks the transporter. The serial number, timer and wireless-teacher options are stored
 * in MainSettings.Instance. UpdateBindings raises one notification with an empty name so the view
 * rereads all properties.
 */
using Dalrenex.Backend;
using Dalrenex.Commands;
using Dalrenex.Models;
using Dalrenex.Mockery;
using Dalrenex.Protection;
using Dalrenex.Transport;
using Dalrenex.Utils;

namespace Dalrenex.ViewModels
{
    public class OptionsVm : ViewModelBase
    {
        readonly Transporter _transporter;
        /// <summary>
        /// These fields hold offsets above Device.InputVolumeMinimumPossibleSetting, not raw device
        /// values, and their setters keep them within 0..BndMaxMicInputVolume.
        /// </summary>
        private int _bndStudentMicInputVolume;
        private int _bndTeacherMicInputVolume;

        public OptionsVm(Transporter transporter)
        {
            _transporter = transporter;
            // No volumes have been read yet, so the four audio properties and both mic offsets
            // stay 0 until WindowShown runs.
            UpdateBindings();
        }

        public void WindowShown()
        {
            // The read has to come before UpdateBindings, otherwise the view would reread the old
            // values.
            ReadCurrentVolumeLevels();
            UpdateBindings();
        }

        private void ReadCurrentVolumeLevels()
        {
          
            BndAudioDeviceAVolumeValue = InputVolumeConverter.ConvertToVmValue(_transporter.AudioADevice.InputVolume);
            BndAudioDeviceBVolumeValue = InputVolumeConverter.ConvertToVmValue(_transporter.AudioBDevice.InputVolume);
            BndAudioDeviceCVolumeValue = InputVolumeConverter.ConvertToVmValue(_transporter.AudioPcDevice.InputVolume);
            BndAudioDeviceDVolumeValue = InputVolumeConverter.ConvertToVmValue(_transporter.AudioDDevice.InputVolume);
            // Subtracting the minimum turns the device value into an offset: a device at minimum+3
            // gives 3. A value outside the range is clamped by the property setter.
            BndStudentMicInputVolume = GetStudentInputVolume() - Device.InputVolumeMinimumPossibleSetting;
            BndTeacherMicInputVolume = GetTeacherInputVolume() - Device.InputVolumeMinimumPossibleSetting;
        }

        private int GetStudentInputVolume()
        {
            // Only the first student device is read, so at least one must exist. This matches
            // UpdateVolume, which gives every student the same value.
            return _transporter.GetStudentDevices()[0].InputVolume;
        }

        private int GetTeacherInputVolume()
        {
            return _transporter.TeacherDevice.InputVolume;
        }

        public void CleanResources()
        {
            // The driver belongs to the transporter, so disposing it here affects every other user
            // of that transporter, including DeviceFirmwareVersion and DeviceSerialNumber below.
            _transporter.BackendDriver.Dispose();
        }

        private DelegateCommand _cmdExit;
        public DelegateCommand CmdExit
        {
            get
            {
                // The command is created on first access, and that same instance is returned on
                // every later access.
                if (_cmdExit == null) _cmdExit = new DelegateCommand(Exit);
                return _cmdExit;
            }
        }

        private void Exit()
        {
            _transporter.Kick();
        }

        private void KickTransporterAfterSerialConfirmation()
        {
            _transporter.ModeDefault();
        }

        /// <summary>
        /// Returns true only when Guard.CheckSerial accepts the serial with its flag false. It then
        /// calls CheckSerial again with true, saves the serial, loads and saves the default volumes
        /// for it. Otherwise the transporter is put into default mode and false is returned.
        /// </summary>
        public bool SerialConfirm()
        {
            UpdateBindings();

            // This reads the backing field, not the lazily loading getter, so it is still null
            // unless BndSerialNumber was read or set before.
            if (Guard.CheckSerial(_bndSerialNumber,false))
            {
                Guard.CheckSerial(_bndSerialNumber,true);
                Guard.SaveSerial(_bndSerialNumber);
                _transporter.LoadDefaultVolumeForSerialNumber();
                _transporter.SaveVolume();
                return true;
            }

            KickTransporterAfterSerialConfirmation();

            UpdateBindings();
            return false;
        }

        private DelegateCommand _cmdMasterVolumeUp;
        public DelegateCommand CmdMasterVolumeUp
        {
            get { if (_cmdMasterVolumeUp == null) _cmdMasterVolumeUp = new DelegateCommand(MasterVolumeUp); return _cmdMasterVolumeUp; }
        }
        private void MasterVolumeUp()
        {
            _transporter.VolumeUp();
            // The transporter's new volume is copied into the settings, but SaveSettings is not
            // called here.
            MainSettings.Instance.MasterVolume = _transporter.Volume;
            UpdateBindings();
        }

        private DelegateCommand _cmdMasterVolumeDown;
        public DelegateCommand CmdMasterVolumeDown
        {
            get { if (_cmdMasterVolumeDown == null) _cmdMasterVolumeDown = new DelegateCommand(MasterVolumeDown); return _cmdMasterVolumeDown; }
        }
        private void MasterVolumeDown()
        {
            _transporter.VolumeDown();
            MainSettings.Instance.MasterVolume = _transporter.Volume;
            UpdateBindings();
        }

        private DelegateCommand _cmdAudioDeviceAVolumeDown;
        public DelegateCommand CmdAudioDeviceAVolumeDown
        {
            get { if (_cmdAudioDeviceAVolumeDown == null) _cmdAudioDeviceAVolumeDown = new DelegateCommand(AudioDeviceAVolumeDown); return _cmdAudioDeviceAVolumeDown; }
        }

        /// <summary>
        /// Writes all four audio volumes and every microphone volume, not just the one that
        /// changed. Only after that are they saved and the transporter kicked, and the view is
        /// refreshed last.
        /// </summary>
        private void UpdateVolume()
        {
            _transporter.AudioADevice.InputVolume =  InputVolumeConverter.ConvertFromVmValue(BndAudioDeviceAVolumeValue);
            _transporter.AudioBDevice.InputVolume =  InputVolumeConverter.ConvertFromVmValue(BndAudioDeviceBVolumeValue);
            _transporter.AudioPcDevice.InputVolume = InputVolumeConverter.ConvertFromVmValue(BndAudioDeviceCVolumeValue);
            _transporter.AudioDDevice.InputVolume =  InputVolumeConverter.ConvertFromVmValue(BndAudioDeviceDVolumeValue);
            foreach (var student in _transporter.GetStudentDevices())
            {
                // This reverses the read: offset 3 becomes minimum+3, and all student devices
                // receive the same level.
                student.InputVolume = Device.InputVolumeMinimumPossibleSetting + BndStudentMicInputVolume;
            }
            _transporter.TeacherDevice.InputVolume = Device.InputVolumeMinimumPossibleSetting + BndTeacherMicInputVolume;
            _transporter.SaveVolume();
            _transporter.Kick();
            UpdateBindings();
        }

        private void AudioDeviceAVolumeDown()
        {
            // This class does not clamp the audio values, so repeated presses can go past 0 or
            // BndMaxInputVolume. Any limit comes from InputVolumeConverter.ConvertFromVmValue.
            BndAudioDeviceAVolumeValue -= 1;
           
            UpdateVolume();
        }

        private DelegateCommand _cmdAudioDeviceAVolumeUp;
        public DelegateCommand CmdAudioDeviceAVolumeUp
        {
            get { if (_cmdAudioDeviceAVolumeUp == null) _cmdAudioDeviceAVolumeUp = new DelegateCommand(AudioDeviceAVolumeUp); return _cmdAudioDeviceAVolumeUp; }
        }
        private void AudioDeviceAVolumeUp()
        {
            BndAudioDeviceAVolumeValue += 1;
           
            UpdateVolume();
        }

        private DelegateCommand _cmdAudioDeviceBVolumeDown;
        public DelegateCommand CmdAudioDeviceBVolumeDown
        {
            get { if (_cmdAudioDeviceBVolumeDown == null) _cmdAudioDeviceBVolumeDown = new DelegateCommand(AudioDeviceBVolumeDown); return _cmdAudioDeviceBVolumeDown; }
        }

        private void AudioDeviceBVolumeDown()
        {
            BndAudioDeviceBVolumeValue -= 1;
            
            UpdateVolume();
        }

        private DelegateCommand _cmdAudioDeviceBVolumeUp;
        public DelegateCommand CmdAudioDeviceBVolumeUp
        {
            get { if (_cmdAudioDeviceBVolumeUp == null) _cmdAudioDeviceBVolumeUp = new DelegateCommand(AudioDeviceBVolumeUp); return _cmdAudioDeviceBVolumeUp; }
        }
        private void AudioDeviceBVolumeUp()
        {
            BndAudioDeviceBVolumeValue += 1;
            
            UpdateVolume();
        }

        private DelegateCommand _cmdAudioDeviceCVolumeDown;
        public DelegateCommand CmdAudioDeviceCVolumeDown
        {
            get { if (_cmdAudioDeviceCVolumeDown == null) _cmdAudioDeviceCVolumeDown = new DelegateCommand(AudioDeviceCVolumeDown); return _cmdAudioDeviceCVolumeDown; }
        }

        private void AudioDeviceCVolumeDown()
        {
            BndAudioDeviceCVolumeValue -= 1;
            
            UpdateVolume();
        }

        private DelegateCommand _cmdAudioDeviceCVolumeUp;
        public DelegateCommand CmdAudioDeviceCVolumeUp
        {
            get { if (_cmdAudioDeviceCVolumeUp == null) _cmdAudioDeviceCVolumeUp = new DelegateCommand(AudioDeviceCVolumeUp); return _cmdAudioDeviceCVolumeUp; }
        }
        private void AudioDeviceCVolumeUp()
        {
            BndAudioDeviceCVolumeValue += 1;
            
            UpdateVolume();
        }

        private DelegateCommand _cmdAudioDeviceDVolumeDown;
        public DelegateCommand CmdAudioDeviceDVolumeDown
        {
            get { if (_cmdAudioDeviceDVolumeDown == null) _cmdAudioDeviceDVolumeDown = new DelegateCommand(AudioDeviceDVolumeDown); return _cmdAudioDeviceDVolumeDown; }
        }

        private void AudioDeviceDVolumeDown()
        {
            BndAudioDeviceDVolumeValue -= 1;
            
            UpdateVolume();
        }

        private DelegateCommand _cmdAudioDeviceDVolumeUp;
        public DelegateCommand CmdAudioDeviceDVolumeUp
        {
            get { if (_cmdAudioDeviceDVolumeUp == null) _cmdAudioDeviceDVolumeUp = new DelegateCommand(AudioDeviceDVolumeUp); return _cmdAudioDeviceDVolumeUp; }
        }
        private void AudioDeviceDVolumeUp()
        {
            BndAudioDeviceDVolumeValue += 1;

            
            UpdateVolume();
        }


        public int BndMaxInputVolume
        {
            get
            {
                // This is only the value exposed to the view as the audio maximum. Nothing in this
                // class clamps the audio values to it.
                return 10;
            }
        }
        public string BndMasterVolume
        {
            get
            {
                // A transporter volume of 4 is shown as "4/10".
                return string.Format("{0}/10", _transporter.Volume.ToString());
            }
        }
        /// <summary>
        /// The private setters mean only ReadCurrentVolumeLevels and the step commands change these
        /// values.
        /// </summary>
        public int BndAudioDeviceAVolumeValue { get; private set; }
        public int BndAudioDeviceBVolumeValue { get; private set; }
        public int BndAudioDeviceCVolumeValue { get; private set; }
        public int BndAudioDeviceDVolumeValue { get; private set; }
        private string _bndSerialNumber;
        public string BndSerialNumber
        {
            get
            {
                if (_bndSerialNumber == null)
                {
                    // Loaded from the settings only while the field is null. The setter stores
                    // input without saving it; it is persisted only through SerialConfirm.
                    _bndSerialNumber = MainSettings.Instance.SerialNumber;
                }
                return _bndSerialNumber;
            }
            set
            {
                _bndSerialNumber = value;
            }
        }
        public string BndTimerValue
        {
            get
            {
                return MainSettings.Instance.TimerSetup.ToString();
            }
            set
            {
                try
                {
                    // Input that int.Parse rejects, such as "abc" or a number too large for int,
                    // is swallowed and the stored timer is left unchanged. Either way the
                    // transporter is kicked.
                    var command = int.Parse(value);
                    MainSettings.Instance.TimerSetup = command;
                    MainSettings.Instance.SaveSettings();
                }
                catch
                {
                   
                }
                _transporter.Kick();
                
            }
        }
        public string AppVersion
        {
            get { return VersionHelper.GetAssemblyVersion(); }
        }
        public string DeviceFirmwareVersion
        {
            get
            {
                // Release 2 and revision 5 give "2.5".
                return _transporter.BackendDriver.Status.SoftwareRelease.ToString() + "." +
                       _transporter.BackendDriver.Status.SoftwareRevision.ToString();
            }
        }
        public string DeviceSerialNumber
        {
            get
            {
                // This is an exact type comparison, so a class derived from DummyDriver would fall
                // to the else branch.
                if (_transporter.BackendDriver.GetType() == typeof(DummyDriver))
                {
                    return "";
                }
                else
                {
                    // The "000" format pads to three digits: serial 7 gives "D007".
                    return "D" + _transporter.BackendDriver.Status.SerialNumber.ToString("000");
                }
            }
        }
        public string DriverVersion
        {
            get
            {
                // Both values are shown in hexadecimal, so 255 appears as "FF".
                return string.Format("{0:X}/{1:X}", FtdiPort.DriverVersion, FtdiPort.LibraryVersion);
            }
        }
        /// <summary>
        /// Every command and setter here ends with this call, because the Bnd properties raise no
        /// notifications of their own.
        /// </summary>
        public void UpdateBindings()
        {
            // akce prazdneho retezce se zacne provadet vzdy
            OnPropertyChanged(string.Empty);
        }
        /// <summary>
        /// Maximalni hodnota zesileni inputu na mikrofon
        /// </summary>
        public int BndMaxMicInputVolume
        {
            get
            {
                return 7;
            }
        }

        public int BndStudentMicInputVolume
        {
            get
            {
                return _bndStudentMicInputVolume;
            }
            private set
            {
                // Out-of-range values are clamped: 9 becomes 7 and -2 becomes 0. Pressing up at 7
                // therefore keeps 7, but UpdateVolume still runs.
                if (value < 0) { _bndStudentMicInputVolume = 0; } else if (value > BndMaxMicInputVolume) {_bndStudentMicInputVolume = BndMaxMicInputVolume;} else { _bndStudentMicInputVolume = value; }
            }
        }
        public int BndTeacherMicInputVolume
        {
            get
            {
                return _bndTeacherMicInputVolume;
                }
            private set
            {
                // Same clamping as the student offset, using the same maximum of 7.
                if (value < 0) { _bndTeacherMicInputVolume = 0; }
                else if (value > BndMaxMicInputVolume) { _bndTeacherMicInputVolume = BndMaxMicInputVolume; }
                else { _bndTeacherMicInputVolume = value; }
            }
        }

        public bool BndWirelessTeacher
        {
            get { return MainSettings.Instance.WirelessTeacher; }
            set
            {
                // Work happens only on a real change. The setting is saved and the view refreshed
                // before the transporter updates the teacher mic type and is kicked.
                if (MainSettings.Instance.WirelessTeacher != value)
                {
                    MainSettings.Instance.WirelessTeacher = value;
                    MainSettings.Instance.SaveSettings();
                    UpdateBindings();
                    _transporter.RefreshTeacherDeviceMicType();
                    _transporter.Kick();
                }
            }
        }

        /// <summary>
        /// Unlike the audio controls, the microphone steps are plain public methods rather than
        /// DelegateCommand properties, so the view must call them directly.
        /// </summary>
        public void CmdStudentMicVolumeUp()
        {
            BndStudentMicInputVolume += 1;
            UpdateVolume();
        }

        public void CmdStudentMicVolumeDown()
        {
            BndStudentMicInputVolume -= 1;
            UpdateVolume();
        }

        public void CmdTeacherMicVolumeUp()
        {
            BndTeacherMicInputVolume += 1;
            UpdateVolume();
        }

        public void CmdTeacherMicVolumeDown()
        {
            BndTeacherMicInputVolume -= 1;
            UpdateVolume();
        }
    }
}
