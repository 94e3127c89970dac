/*
 * Main window view model: it builds the device collection, task panel and options view models over
 * one shared Transporter and relays transporter and device changes to the UI. It watches each
 * device view model so a change of IsStudentCalling is republished as IsAnyStudentCalling. Volume
 * and mute setters push values to the transporter; global volume steps are saved at once, while
 * per-device volume edits are saved only when volume configuration mode is switched off.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;
using Dalrenex.Backend;
using Dalrenex.Commands;
using Dalrenex.Protection;
using Dalrenex.Transport;

namespace Dalrenex.ViewModels
{
	public class MainVm : ViewModelBase
	{
		private readonly Transporter _transporter;
		public DeviceCollectionVm deviceCollectionViewModel;
		public TaskPanelVm taskPanelViewModel;
		public OptionsVm OptionsViewModel;
		public DelegateCommand ClearStudentCalls;

		private bool _volumeConfigMode;

		public MainVm(Transporter transporter)
		{
			this._transporter = transporter;
			this._transporter.ModeChanged += new TransportEventHandler(this.transporter_ModeChanged);
			this.deviceCollectionViewModel = new DeviceCollectionVm(transporter);
			this.taskPanelViewModel = new TaskPanelVm(transporter);
			this.OptionsViewModel = new OptionsVm(transporter);
			ExitCommand = new DelegateCommand(Exit);
			ClearStudentCalls = new DelegateCommand(OnClearStudentsCallClicked);
			// Only devices already in the collection at construction time get this handler.
			foreach (var deviceVm in deviceCollectionViewModel.DeviceVmCollection)
			{
				deviceVm.PropertyChanged += new PropertyChangedEventHandler(deviceCollectionViewModel_PropertyChanged);
			}
		}

		void deviceCollectionViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			if (e.PropertyName == "IsStudentCalling")
			{
				OnPropertyChanged("IsAnyStudentCalling");
			}
		}

		void OnClearStudentsCallClicked()
		{
			foreach (var deviceVm in deviceCollectionViewModel.DeviceVmCollection)
			{
				deviceVm.IsStudentCalling = false;
			}
			// Calling flags are cleared on every device first, then the transporter restores its
			// state from before the teacher link and releases its mode-changed event.
			_transporter.RestoreStateBeforeLinkedToTeacher();
			_transporter.ReleaseModeChangedEvent();
		}

		private void transporter_ModeChanged(object sender, TransportEventArgs e)
		{
			// An empty property name tells WPF bindings that every property may have changed, so
			// all bound values refresh after a mode switch.
			OnPropertyChanged(String.Empty);
		}

		public DeviceCollectionVm DeviceCollectionViewModel
		{
			get
			{
				return deviceCollectionViewModel;
			}
		}

		public TaskPanelVm TaskPanelViewModel
		{
			get
			{
				return taskPanelViewModel;
			}
		}

		public bool VolumeConfigMode
		{
			get
			{
				return _volumeConfigMode;
			}
			set
			{
				// The flag is copied to each device view model; switching the mode off (false)
				// saves volumes, switching it on saves nothing.
				_volumeConfigMode = value;
				foreach (var deviceVm in DeviceCollectionViewModel.DeviceVmCollection)
				{
					deviceVm.VolumeMode = value;
				}
				if (!value)
				{
					_transporter.SaveVolume();
				}
			}
		}

		public int BndMaxVolume
		{
			// Constant upper bound of 10 for the volume binding.
			get { return 10; }
		}

		#region Exit

		public ICommand ExitCommand
		{
			get;
			private set;
		}

		public void VolumeAllUp()
		{
			// The step is saved at once, then all bindings refresh, since BndVolumeAll reads the
			// transporter value.
			_transporter.VolumeUp();
			_transporter.SaveVolume();
			OnPropertyChanged(string.Empty);
		}

		public void VolumeAllDown()
		{
			_transporter.VolumeDown();
			_transporter.SaveVolume();
			OnPropertyChanged(string.Empty);
		}

		public bool Mute
		{
			get
			{
				return _transporter.Mute;
			}
			set
			{
				// The getter reads back the transporter value rather than a local field; Kick runs
				// after every change of the flag.
				_transporter.Mute = value;
				_transporter.Kick();
			}
		}
		/// <summary>
		/// Read from the SerialNumber singleton, not from the transporter.
		/// </summary>
		public int ActiveDevices { get { return SerialNumber.Instance.StudentDevicesCount; } }
		public int BndVolumeAll { get { return _transporter.Volume; } }

		public int TimerValue { get { return Models.MainSettings.Instance.TimerSetup; } }

		public bool CheckFreeSpace()
		{
			return Transport.Helper.CheckFreeSpace();
		}

		private void Exit()
		{
			Application.Current.Shutdown();
		}

		#endregion

		/// <summary>
		/// True only when the backend driver reports the StudentButton feature.
		/// </summary>
		public bool TeacherNotificationAvailable { get { return _transporter.BackendDriver.HasFeature(HardwareFeatures.StudentButton); } }
	}
}
