/*
 * Brings up the real unit in a fixed order. It detects the adapters and the status, opens the
 * control adapter, picks the board-settings class by hardware type and refreshes the settings.
 * Then it starts capturing the audio bus into a file and interpreting it for the recorder. A
 * one-second timer then tracks the control link and stops all recordings when free space runs
 * short. A failure at any step is logged and undone by Dispose, which copes with a partly built
 * driver because every field is null-checked.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using Dalrenex.Backend.Protocol;
using Dalrenex.Backend.Settings;
using Dalrenex.Transport;
using log4net;

namespace Dalrenex.Backend
{
    /// <summary>
    /// The driver of the real unit. The constructor connects and never throws: on failure
    /// IsConnected stays false, as it does for a unit that does not report its hardware type.
    /// Connected, the control adapter carries the board settings and the audio adapter's bus
    /// traffic goes through BusReader and BusInterpreter to the recorder.
    /// </summary>
    public class Driver : IDriver
    {
        private static readonly ILog _log = LogManager.GetLogger(typeof(Driver));
        private readonly object _changeStateLock = new object();
        private DeviceDetector _detector;
        private Engine _engine;
        private IDeviceSettings _settings;
        private BusReader _busReader;
        private BusInterpreter _interpreter;
        private Timer _monitor;

        public Driver()
        {
            try
            {
                _detector = new DeviceDetector();
                _detector.Connect();
                Status = _detector.Status;
                Hardware = Status.Hardware;
                // Emulated here means the detector got no hardware type from the unit; throwing
                // sends it to the same catch as a failed connection.
                if (Hardware == HardwareType.Emulated)
                {
                    throw new BackendException("The unit did not report its hardware type");
                }
                // Any hardware other than Version12 gets this fixed list of three features.
                HardwareFeatures = Hardware == HardwareType.Version12
                    ? HardwareFeaturesV12.GetFeatures()
                    : new List<HardwareFeatures> { Backend.HardwareFeatures.StudentButton, Backend.HardwareFeatures.TeacherAudioMirroring, Backend.HardwareFeatures.SelfPcMode };

                // ReceiverEnabled has to be set before Open, because Open starts the receiver
                // thread only when it is already on.
                var port = new FtdiPort("control") { ReceiverEnabled = true };
                _engine = new Engine(port);
                port.Open(_detector.ControlDevice, Properties.Settings.Default.controlBaudrate, true);
                if (Hardware == HardwareType.Version12)
                {
                    _settings = new DeviceSettingsV1(_engine);
                }
                else
                {
                    _settings = new DeviceSettingsV2(_engine);
                }
                _settings.RefreshSettings();

                _busReader = new BusReader();
                _busReader.Start(_detector.AudioDevice, Properties.Settings.Default.audioBaudrate);
                // The recorder reads from the BusReader and the interpreter feeds the recorder, so
                // the reader must be started before both are built.
                Recorder = new RecorderV1(_busReader);
                _interpreter = new BusInterpreter(Recorder);
                _interpreter.StartInterpreter();

                IsConnected = true;
                // The timer starts only once everything is connected; its first tick comes one
                // second later.
                _monitor = new Timer(Monitor, null, 1000, 1000);
                OnConnected();
            }
            catch (Exception e)
            {
                _log.Error("Cannot connect to the device", e);
                // Dispose clears IsConnected and releases whatever was created before the failure;
                // the constructor does not rethrow.
                Dispose();
            }
        }

        public IRecorder Recorder { get; private set; }

        public DeviceStatus Status { get; private set; }

        public HardwareType Hardware { get; private set; }

        public List<HardwareFeatures> HardwareFeatures { get; private set; } = new List<HardwareFeatures>();

        public bool IsConnected { get; private set; }

        public bool HasFeature(HardwareFeatures feature)
        {
            return HardwareFeatures.Contains(feature);
        }

        public bool ChangeState(List<Device> devices, int volumeAll, bool mute)
        {
            lock (_changeStateLock)
            {
                // The lock serializes state changes from different callers; with no settings
                // object, as after a failed connect, the result is false.
                return _settings != null && _settings.ChangeState(devices, volumeAll, mute);
            }
        }

        public long GetBusReaderPosition()
        {
            // Both positions read 0 after Dispose or a failed connect, so buffer usage then reads
            // 0.
            return _busReader == null ? 0 : _busReader.GetLogPosition();
        }

        public long GetBusInterpreterPosition()
        {
            return _interpreter == null ? 0 : _interpreter.GetLogPosition();
        }

        /// <summary>
        /// The buffer is the bus data read but not yet interpreted. It holds one second of bus
        /// traffic at the audio baud rate (10 bits a byte), so half of that is 100%.
        /// </summary>
        public int GetPercentageBufferUsage()
        {
            long halfBuffer = Properties.Settings.Default.audioBaudrate / 10 / 2;
            // At 1,000,000 baud halfBuffer is 50,000 bytes, so a backlog of 25,000 bytes reports
            // 50; a larger backlog can report more than 100.
            return (int)((GetBusReaderPosition() - GetBusInterpreterPosition()) * 100 / halfBuffer);
        }

        /// <summary>
        /// Once a second: the control port's state, and the free space while recording.
        /// </summary>
        private void Monitor(object state)
        {
            // The field is copied once because Dispose can null it on another thread while a tick
            // runs.
            var engine = _engine;
            if (engine == null) return;
            // An event fires only on a change, so Connected and Disconnected alternate instead of
            // repeating on every tick.
            if (IsConnected != engine.IsConnected)
            {
                IsConnected = engine.IsConnected;
                if (IsConnected) OnConnected();
                else if (Disconnected != null) Disconnected(this, new BackendEventArgs());
            }
            // Free space is checked only while something is recording; on shortage every recording
            // stops before FatalError is raised.
            if (Recorder.ActiveRecords.Count > 0 && !Helper.CheckSafeFreeSpace())
            {
                Recorder.StopRecordingAll();
                if (FatalError != null) FatalError(this, new FatalErrorEventArgs(FatalErrorType.NoFreeSpace));
            }
        }

        private void OnConnected()
        {
            if (Connected != null) Connected(this, new BackendEventArgs());
        }

        public event BackendEventHandler Connected;
        public event BackendEventHandler Disconnected;
        public event FatalErrorEventHandler FatalError;

        /// <summary>
        /// Each part is null-checked and then nulled, so a repeated call does nothing more.
        /// Teardown runs downstream first: timer, interpreter, bus reader, control engine,
        /// detector.
        /// </summary>
        public void Dispose()
        {
            IsConnected = false;
            if (_monitor != null) _monitor.Dispose();
            if (_interpreter != null) _interpreter.StopInterpreter();
            if (_busReader != null) _busReader.CloseLogFile();
            if (_engine != null) _engine.Dispose();
            if (_detector != null) _detector.Dispose();
            _monitor = null;
            _interpreter = null;
            _busReader = null;
            _engine = null;
            _detector = null;
        }
    }
}
