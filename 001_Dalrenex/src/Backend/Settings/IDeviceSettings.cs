using System;
using System.Collections.Generic;

namespace Dalrenex.Backend.Settings
{
    /// <summary>
    /// ChangeState mirrors IDriver.ChangeState. SetCustomSetting takes an untyped value, so each
    /// board driver decides how to read it.
    /// </summary>
    internal interface IDeviceSettings
    {
        void RefreshSettings();

        bool ChangeState(List<Dalrenex.Transport.Device> devices, int volumeAll, bool mute);

        ///<summary>
        /// Sets specified setting for the device. Whois, keyName can be: "volume", "powerdown", and so on.
        /// We send values of settings in some order, defined by specific board driver.
        ///</summary>
        /// <param name="keyName">Setting to change.</param>
        /// <param name="value">New value for the setting.</param>
        void SetCustomSetting(string keyName, Object value);
    }
}
