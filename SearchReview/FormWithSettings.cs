/*
 * A Form base class that restores the window bounds and each nested Grid's layout and frozen rows
 * and columns from GenericAppSettings.Instance.UserSettings when the form loads. It writes them
 * back on deactivate or on close, as chosen in the constructor. Loading is skipped in design mode
 * and sets _settingsLoaded, which gates every save. This keeps a form that never loaded from
 * overwriting stored settings with defaults.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Lanraren.Grid;
using Lanraren.Extensions;
using SearchReview.AppSettingsCore;

namespace SearchReview
{
	public class FormWithSettings : Form
	{
		/// <summary>
		/// Defaults are save on deactivate and not on close, in both constructors.
		/// </summary>
		private readonly bool _saveOnDeactivate;
		private readonly bool _saveOnClose;
		private bool _settingsLoaded;

		public FormWithSettings() : this(true, false)
		{

		}

		public FormWithSettings(bool saveOnDeactivate = true, bool saveOnClose = false)
		{
			_saveOnDeactivate = saveOnDeactivate;
			_saveOnClose = saveOnClose;
		}

		protected override void OnLoad(EventArgs e)
		{
			// Runs before base.OnLoad, so bounds and grid layouts are already restored when Load
			// event handlers run.
			LoadFormWithSettings();
			base.OnLoad(e);
		}

		public void LoadFormWithSettings()
		{
			if (!Lanraren.Utils.Designing.IsInDesignMode)
			{
				this.EnsureOnDesktop(GenericAppSettings.Instance.UserSettings.FormRectangles.Get(GetType()));

				foreach (Lanraren.Grid.Grid grid in GetAllGridControls(this))
				{
					var gridInfo = GenericAppSettings.Instance.UserSettings.Grids.Get(GridName(grid));
					// A grid with no stored entry keeps its designer layout.
					if (gridInfo != null)
					{
						grid.RestoreLayoutFromText(gridInfo.Layout);
						grid.FrozenArea.ColCount = gridInfo.Frozen.Width;
						grid.FrozenArea.RowCount = gridInfo.Frozen.Height;
					}
				}
				_settingsLoaded = true;
			}
		}

		protected override void OnDeactivate(EventArgs e)
		{
			if (_saveOnDeactivate) SaveFormWithSettings();
			base.OnDeactivate(e);
		}

		protected override void OnClosed(EventArgs e)
		{
			if (_saveOnClose) SaveFormWithSettings();
			base.OnClosed(e);
		}

		public virtual void SaveFormWithSettings()
		{
			// Don't save the settings if the load didn't happen (could lead to blanking out 
			// the settings, e.g., if the tool crashed on startup, unintentimnally closing it
			// would save empty settings, which would be the case if this check didn't exist).
			if (!_settingsLoaded) return; 

			GenericAppSettings.Instance.UserSettings.FormRectangles.Set(GetType(), this.SaveBounds());

			foreach (Lanraren.Grid.Grid grid in GetAllGridControls(this))
			{
				GridInfo gridInfo = new GridInfo()
				{
					Name = GridName(grid),
					Layout = grid.LayoutObject.Text, 
					Frozen = new Size(grid.FrozenArea.ColCount, grid.FrozenArea.RowCount)
				};
				GenericAppSettings.Instance.UserSettings.Grids.Set(gridInfo);
			}

			// Entries are set in memory first, then persisted once.
			GenericAppSettings.Instance.Save();
		}

		private string GridName(Lanraren.Grid.Grid grid)
		{
			// The key uses the runtime subclass type, e.g. "SearchReview.MainForm" and grid
			// "results" give "SearchReview.MainForm.results", so each derived form stores its
			// grids separately.
			return string.Format("{0}.{1}", GetType(), grid.Name);
		}

		IEnumerable<Lanraren.Grid.Grid> GetAllGridControls(Control container)
		{
			List<Lanraren.Grid.Grid> gridControls = new List<Lanraren.Grid.Grid>();

			// Depth-first: a control's descendants are listed before the control itself.
			foreach (Control c in container.Controls)
			{
				gridControls.AddRange(GetAllGridControls(c));
				if (c is Lanraren.Grid.Grid grid)
				{
					gridControls.Add(grid);
				}
			}

			return gridControls;
		}


		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// FormWithSettings
			// 
			this.ClientSize = new System.Drawing.Size(284, 261);
			this.Name = "FormWithSettings";
			this.ResumeLayout(false);
		}
	}
}
