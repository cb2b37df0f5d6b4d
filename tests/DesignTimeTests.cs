/*
 * Exercises the grid's design-time support through one Designer object that acts as property-grid
 * context, drop-down editor service, component change service and site all at once. GetService
 * returns the Designer for any of those interfaces, so UI type editors obtained through
 * TypeDescriptor run against it. The tests cover the Format drop-down editor under a German
 * culture and the Columns collection editor driven by its buttons. They also check which grids
 * raise component-changed notifications.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Drawing.Design;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using Infragistics.WebUI.UltraWebGrid;
using Xunit;

namespace WebGrid.Tests
{
	public class DesignTimeTests
	{
		/// <summary>The designer's services: a property-grid context, the drop-down service and a change service.</summary>
		private class Designer : ITypeDescriptorContext, IWindowsFormsEditorService, IComponentChangeService, ISite
		{
			/// <summary>
			/// When set, DropDownControl selects this entry in the editor's list as if the user had
			/// picked it; null leaves the selection alone.
			/// </summary>
			internal string Choice;
			/// <summary>
			/// The list's selection when the drop-down opens, so a test can see which entry the
			/// editor preselected.
			/// </summary>
			internal object Selected;
			/// <summary>
			/// Counts OnComponentChanged calls that carry arguments, one per reported property
			/// change.
			/// </summary>
			internal int Changes;
			internal bool InDesign = true;

			public object Instance { get; set; }
			public IContainer Container { get { return null; } }
			public PropertyDescriptor PropertyDescriptor { get { return null; } }
			public void OnComponentChanged() { }
			public bool OnComponentChanging() { return true; }
			/// <summary>
			/// Returns this object for any requested service type it implements, and null
			/// otherwise.
			/// </summary>
			public object GetService(Type serviceType) { return serviceType.IsInstanceOfType(this) ? this : null; }

			public void DropDownControl(Control control)
			{
				var list = (ListBox)control;
				this.Selected = list.SelectedItem;
				if (this.Choice != null)
					list.SelectedItem = this.Choice;
			}
			public void CloseDropDown() { }
			/// <summary>Presses the collection form's Add button, then OK.</summary>
			public DialogResult ShowDialog(Form dialog)
			{
				// Shows the form, then clicks any top-level button labelled Add and then any
				// labelled OK, and returns the form's DialogResult.
				dialog.Show();
				foreach (string button in new[] { "Add", "OK" })
					foreach (Control control in dialog.Controls)
						if (control.Text == button)
							((Button)control).PerformClick();
				return dialog.DialogResult;
			}

			public void OnComponentChanged(object component, MemberDescriptor member, object oldValue, object newValue) { this.Changes++; }
			public void OnComponentChanging(object component, MemberDescriptor member) { }
			public event ComponentEventHandler ComponentAdded { add { } remove { } }
			public event ComponentEventHandler ComponentAdding { add { } remove { } }
			public event ComponentChangedEventHandler ComponentChanged { add { } remove { } }
			public event ComponentChangingEventHandler ComponentChanging { add { } remove { } }
			public event ComponentEventHandler ComponentRemoved { add { } remove { } }
			public event ComponentEventHandler ComponentRemoving { add { } remove { } }
			public event ComponentRenameEventHandler ComponentRename { add { } remove { } }

			public IComponent Component { get { return null; } }
			/// <summary>
			/// Tests switch InDesign off to take the site out of design mode.
			/// </summary>
			public bool DesignMode { get { return this.InDesign; } }
			public string Name { get; set; }
		}

		[Fact]
		public void ChoosingDateInTheMaskEditorGivesTheColumnTheCulturesDateMask()
		{
			CultureInfo culture = Thread.CurrentThread.CurrentCulture;
			Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
			try
			{
				var column = new UltraGridColumn();
				var editor = (UITypeEditor)TypeDescriptor.GetProperties(column)["Format"].GetEditor(typeof(UITypeEditor));
				var designer = new Designer { Instance = column, Choice = "Date" };
				Assert.Equal(UITypeEditorEditStyle.DropDown, editor.GetEditStyle(designer));

				editor.EditValue(designer, designer, column.Format);
				// Choosing Date under de-DE gives the culture's short date mask, dd.MM.yyyy.
				Assert.Equal("dd.MM.yyyy", column.Format);

				designer.Choice = null;
				// Opening the editor again with no choice shows Date preselected for the current
				// mask and leaves the format unchanged.
				editor.EditValue(designer, designer, column.Format);
				Assert.Equal("Date", designer.Selected);
				Assert.Equal("dd.MM.yyyy", column.Format);
			}
			finally
			{
				Thread.CurrentThread.CurrentCulture = culture;
			}
		}

		[Fact]
		public void TheColumnsEditorAddsAColumnToTheGridsFirstBand()
		{
			UltraWebGrid grid = TestGrid.Create();
			TestGrid.Invoke(grid, "OnInit", EventArgs.Empty);
			grid.Columns.Add(new UltraGridColumn { Key = "Price" });
			var editor = (UITypeEditor)TypeDescriptor.GetProperties(grid)["Columns"].GetEditor(typeof(UITypeEditor));
			var designer = new Designer { Instance = grid };

			// The editor returns the same collection, and the new column is added after Price in
			// the first band.
			Assert.Same(grid.Columns, editor.EditValue(designer, designer, grid.Columns));
			Assert.Equal(2, grid.Columns.Count);
			Assert.Equal("Price", grid.Columns[0].Key);
			Assert.Same(grid.DisplayLayout.Bands[0], grid.Columns[1].Band);
		}

		[Fact]
		public void OnlyAGridSitedInDesignModeRaisesComponentChanged()
		{
			var designer = new Designer();
			UltraWebGrid sited = TestGrid.Create();
			sited.Site = designer;
			sited.BackColor = Color.Red;
			// A BackColor change on a grid sited in design mode reports exactly one change.
			Assert.Equal(1, designer.Changes);

			designer.InDesign = false;
			sited.BackColor = Color.Blue;
			UltraWebGrid loose = TestGrid.Create();
			loose.BackColor = Color.Red;
			// Neither a site outside design mode nor an unsited grid reports a change, yet the
			// unsited grid still takes the new color.
			Assert.Equal(1, designer.Changes);
			Assert.Equal(Color.Red, loose.BackColor);
		}
	}
}
