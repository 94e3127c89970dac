/*
 * Tracks per-device LED and button state for device ids 0 to 36 and raises an event only when a
 * stored value actually changes. Board status packets are split into a left and a right device id
 * and fed through the button path; LED state is set by callers. Access goes through one lazily
 * created shared instance. Both state lists are guarded by one lock, and events are raised after
 * that lock is released.
 */
using System;
using System.Collections.Generic;
using Dalrenex.Backend.Protocol.Packets;
using Dalrenex.Transport;
using log4net;

namespace Dalrenex.Backend
{
    public class UserInterfaceManager
    {
        private static readonly ILog _log = LogManager.GetLogger(typeof(UserInterfaceManager));
        public event LedStateChanged LedChanged;
        public event DeviceButtonStateChanged ButtonChanged;

        /// <summary>
        /// Both lists are filled to 37 entries in the constructor and are never resized, so the
        /// index equals the device id.
        /// </summary>
        readonly List<LedState> _ledStateList;
        readonly List<Boolean> _buttonStateList;
        static UserInterfaceManager _instance;
        /// <summary>
        /// _instanceLock guards creation of the shared instance; _lockObject guards reads and
        /// writes of the two state lists.
        /// </summary>
        static readonly object _instanceLock = new object();
        readonly object _lockObject = new object();
       
        UserInterfaceManager()
        {
            _ledStateList = new List<LedState>();
            _buttonStateList = new List<bool>();
            for (int i = 0; i < 37; i++) 
            {
                _ledStateList.Add(LedState.Off);
                _buttonStateList.Add(false);
            }
        }

        /// <summary>
        /// Maps board n directly to ids 2n (left) and 2n+1 (right); for example, board 3 gives 6
        /// and 7.
        /// </summary>
        public static int GetDeviceNumberForBoard(int boardNumber, bool rightChannel)
        {
            if (rightChannel)
            {
                return boardNumber*2 + 1;
            }
            else
            {
                return boardNumber*2;
            }
        }


        public void BoardStatusChanged(int boardNumber, BoardStatusPacket status)
        {
            _log.DebugFormat("Board status changed: {0}, {1}", boardNumber, status);
            int leftDeviceId = GetDeviceNumberForBoard(boardNumber, false);
            int rightDeviceId = GetDeviceNumberForBoard(boardNumber, true);

            HandleDeviceButtonState(leftDeviceId, status.LeftButtonActive);
            HandleDeviceButtonState(rightDeviceId, status.RightButtonActive);
        }

        private void HandleDeviceButtonState(int deviceId, bool buttonActive)
        {
            // Only the upper bound is checked; for example, board 18's right channel maps to 37,
            // which is logged and dropped.
            if (!(deviceId < 37))
            {
                _log.ErrorFormat("Device id out of range: {0}", deviceId);
                return;
            }

            // The compare and set happen under the lock, so a repeated state never fires; the
            // event is raised outside the lock, so handlers run without holding it.
            lock (_lockObject)
            {
                if (_buttonStateList[deviceId] == buttonActive)
                {
                    return;
                }
                _buttonStateList[deviceId] = buttonActive;
            }
            FireButtonChanged(deviceId, buttonActive);
        }

        private void FireButtonChanged(int deviceId, bool buttonActive)
        {
            if (ButtonChanged != null)
            {
                ButtonChanged(deviceId, buttonActive);
            }
        }

        public bool IsButtonActive(Device device)
        {
            return IsButtonActive(device.Id);
        }

        public bool IsButtonActive(int deviceId)
        {
            if (!(deviceId < 37))
            {
                _log.ErrorFormat("Device id out of range: {0}", deviceId);
                return false;
            }

            lock (_lockObject)
            {
                return _buttonStateList[deviceId];
            }
        }


        // LED

        public LedState GetLedState(int deviceId)
        {
            // Unlike the button methods, an out-of-range id throws here instead of returning a
            // default value.
            if (!(deviceId < _ledStateList.Count))
            {
                throw new Exception("deviceId out of range");
            }

            lock (_lockObject)
            {
                return _ledStateList[deviceId];
            }
        }

        public LedState GetLedState(Device device)
        {
            return GetLedState(device.Id);
        }

        public void SetLedState(Device d, LedState state)
        {
            SetLedState(d.Id, state);
        }

        public void SetLedState(int deviceId, LedState state)
        {
            lock (_lockObject)
            {                
                // No range check here: an id outside 0 to 36 surfaces as the list indexer's
                // ArgumentOutOfRangeException.
                if (_ledStateList[deviceId] == state)
                {                    
                    return;
                }
                _ledStateList[deviceId] = state;                
            }
            FireLedChanged(deviceId, state);
        }

        private void FireLedChanged(int deviceId, LedState state)
        {
            if (LedChanged != null)
            {
                LedChanged(deviceId, state);
            }
        }

        public static UserInterfaceManager Instance
        {
            get
            {
                // Creation happens inside the lock, so concurrent first calls still produce one
                // instance; every call takes the lock.
                lock (_instanceLock)
                {
                    if (_instance == null)
                    {
                        _instance = new UserInterfaceManager();
                    }
                    return _instance;
                }
            }
        }
    }
}
