/*
 * Declares the hardware driver contract: a recorder for channel audio, ChangeState to push the
 * device list with one global volume and mute flag, the hardware type and its feature list,
 * connection state, log and buffer positions, and events for connect, disconnect and fatal errors.
 */
using System;
using System.Collections.Generic;
using Dalrenex.Transport;

namespace Dalrenex.Backend
{
    public interface IDriver : IDisposable
    {
        IRecorder Recorder { get; }
        bool ChangeState(List<Device> devices, int volumeAll, bool mute);
        DeviceStatus Status { get; }
        HardwareType Hardware { get; }

        bool HasFeature(HardwareFeatures feature);
        List<HardwareFeatures> HardwareFeatures { get; }

        bool IsConnected { get; }
        long GetBusReaderPosition();
        long GetBusInterpreterPosition();

        /// <summary>
        /// Calculates percentage level of the buffer usage. 100% if buffer is
        /// half-ful of data.
        /// </summary>
        int GetPercentageBufferUsage();

        event BackendEventHandler Connected;
        event BackendEventHandler Disconnected;
        event FatalErrorEventHandler FatalError;
    }
}
