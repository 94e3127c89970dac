/*
 * Shows four values from the options view model in a two-column table, each as a localized caption
 * with a colon beside its value. The dialog has a fixed size and closes on Escape.
 */
using System.Drawing;
using System.Windows.Forms;
using Dalrenex.ViewModels;

namespace BelvoNor.DeviceHandleForms
{
    /// <summary>
    /// The program's version, the unit's firmware and serial number and the FTDI driver's
    /// versions.
    /// </summary>
    public class InfoForm : BaseForm
    {
        public InfoForm(OptionsVm vm)
        {
            Text = GetString("txtInformation");
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            // KeyPreview passes Escape to the form's KeyDown even while a child control has focus.
            KeyPreview = true;
            KeyDown += (s, e) => { if (e.KeyCode == Keys.Escape) Close(); };
            var table = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, Padding = new Padding(10) };
            AddRow(table, "txtVersion", vm.AppVersion);
            AddRow(table, "txtDeviceFirmwareVersion", vm.DeviceFirmwareVersion);
            AddRow(table, "txtDeviceSerialNumber", vm.DeviceSerialNumber);
            AddRow(table, "txtDriverVersion", vm.DriverVersion);
            Controls.Add(table);
            ClientSize = new Size(420, 150);
        }

        private void AddRow(TableLayoutPanel table, string key, string value)
        {
            table.Controls.Add(new Label { Text = GetString(key) + ":", AutoSize = true });
            // Each value label is named after its resource key, so it can be found by that key
            // among the table's controls.
            table.Controls.Add(new Label { Text = value, AutoSize = true, Name = key });
        }
    }
}
