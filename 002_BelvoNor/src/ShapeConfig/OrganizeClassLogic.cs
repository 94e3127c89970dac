using System;
using System.Linq;
using Dalrenex.Models;
using BelvoNor.Controls;


namespace BelvoNor.ShapeConfig
{
	/// <summary>
	/// This class will do some logic jobs about classroom layouts.
	/// E.g. seting bools, screen refreshing.
	/// </summary>
	public class OrganizeClassLogic
	{
		private DragControl _dragControl;
		private UserBoard _userBoard;

		/// <summary>
		/// Gets if pupil layout in design mode
		/// </summary>
		public bool InDesignMode { get; private set; }

		/// <summary>
		/// Gets if panel sizes small or large
		/// </summary>
		public bool SmallSize { get; private set; }

		/// <summary>
		/// Construct an organizer class logic.
		/// Initializes functionalities, loads state information
		/// </summary>
		/// <param name="userBoard">Which UserBoard does it manage?</param>
		public OrganizeClassLogic(UserBoard userBoard)
		{
			_userBoard = userBoard;
			_dragControl = new DragControl(userBoard);
			LoadState();
			SmallSize = MainSettings.Instance.SavedClassLayout.SmallMode;
		}

		/// <summary>
		/// Reset position and selections
		/// </summary>
		public void ResetClassLayout()
		{
			// Reset is ignored outside design mode, so fixed panels never move.
			if (!InDesignMode)
			{
				return;
			}
			_userBoard.Reset();
		}


		/// <summary>
		/// Design mode:
		///     off: non draggable, fixed user panels, no marking
		///     on: draggable, non fixed, markings available
		/// </summary>
		public void DesignModeToggle()
		{
			if (InDesignMode)
			{
				OnTurnOffDesignMode();
			}
			else
			{
				OnTurnOnDesignMode();
			}
			// The flag flips only after the handler, so both handlers run while it still holds the
			// old mode.
			InDesignMode = !InDesignMode;
		}

		/// <summary>
		/// Set small, or large size.
		/// </summary>
		public void SizeToggle()
		{
			SmallSize = !SmallSize;
			// Layout is suspended so the board lays out once after every panel has changed size,
			// not once per panel.
			_userBoard.SuspendLayout();
			foreach (var panel in _userBoard.UserPanels)
			{
				panel.SmallSizeMode = SmallSize;
			}
			_userBoard.ResumeLayout();
		}

		void OnTurnOffDesignMode()
		{
			_dragControl.DesignMode(false);
			// Positions and the size mode are persisted only here, when design mode ends;
			// SizeToggle alone saves nothing.
			SaveState();
			foreach (var panel in _userBoard.UserPanels)
			{
				panel.ClassLayoutDesignMode = false;
			}
		}

		void OnTurnOnDesignMode()
		{
			_dragControl.DesignMode(true);
			foreach (var panel in _userBoard.UserPanels)
			{
				panel.ClassLayoutDesignMode = true;
			}
		}

		void LoadState()
		{
			var classLayout = MainSettings.Instance.SavedClassLayout;
			// Saved positions are matched to panels by index, so a count mismatch discards the
			// whole saved layout. An empty layout has nothing to place.
			if (classLayout.StudentLayouts.Count != _userBoard.UserPanels.Count || classLayout.StudentLayouts.Count == 0) return;

			var minx = classLayout.StudentLayouts.Min(x => x.PointOnBoard.X);
			var miny = classLayout.StudentLayouts.Min(x => x.PointOnBoard.Y);
			// One negative coordinate rejects every position, e.g. a panel saved at (-5, 40)
			// leaves all panels where they are.
			if (minx < 0 || miny < 0) return;

			for (int i = 0; i < classLayout.StudentLayouts.Count; i++)
			{
				var panel = _userBoard.UserPanels[i];
				var layout = classLayout.StudentLayouts[i];
				panel.Location = layout.PointOnBoard;
			}
		}

		void SaveState()
		{
			var classLayout = new ClassLayout();
			classLayout.SmallMode = SmallSize;
			foreach (UserPanel panel in _userBoard.UserPanels)
			{
				var studentLayout = new StudentLayout();
				studentLayout.PointOnBoard = panel.Location;
				classLayout.StudentLayouts.Add(studentLayout);
			}
			MainSettings.Instance.SavedClassLayout = classLayout;
			MainSettings.Instance.SaveSettings();
		}
	}

	/// <summary>
	/// Factory class for getting OrganizeClassLogic singleton
	/// </summary>
	internal static class OrganizeClassLogicFactory
	{
		private static OrganizeClassLogic _instance;

		/// <summary>
		/// Construct an OrganizeClassLogic and constructs singletons.
		/// </summary>
		/// <param name="userBoard">Which UserBoard does the instance manage?</param>
		public static void Construct(UserBoard userBoard)
		{
			// Calling this again replaces the instance; Instance throws until this has run.
			_instance = new OrganizeClassLogic(userBoard);
		}


		/// <summary>
		/// Gets the OrganizeClassLogic singleton
		/// </summary>
		public static OrganizeClassLogic Instance
		{
			get
			{
				if (_instance == null)
				{
					throw new Exception("OrganizeClassLogic is not constructed yet");
				}
				return _instance;
			}
		}
	}
}
