/*
 * Checks how the grid registers with a calc manager control found on its page. Manager records
 * every participant and reference the grid adds or removes, so a test can read the registration
 * state directly. InitGridWith places the manager inside a panel on the grid's page, gives the
 * grid an empty InitializeDataSource handler and runs OnInit; registration is then checked after
 * OnLoad. The layout's suspend and resume calls are made by reflection, and assigning CalcManager
 * moves the registration from one manager to another.
 */
using System;
using System.Collections.Generic;
using System.Web.UI;
using Infragistics.WebUI.CalcEngine;
using Infragistics.WebUI.UltraWebGrid;
using Infragistics.WebUI.UltraWebGrid.UltraCalc;
using Xunit;

namespace WebGrid.Tests
{
	public class CalcTests
	{
		/// <summary>A calc manager control that records what the grid tells it.</summary>
		private class Manager : Control, IUltraCalcManager
		{
			/// <summary>
			/// Lists keep insertion order, so tests compare references by position: the grid's own
			/// reference comes first, then the column and footer references.
			/// </summary>
			internal readonly List<IUltraCalcParticipant> Participants = new List<IUltraCalcParticipant>();
			internal readonly List<object> References = new List<object>();
			public void AddParticipant(IUltraCalcParticipant participant) { this.Participants.Add(participant); }
			public void RemoveParticipant(IUltraCalcParticipant participant) { this.Participants.Remove(participant); }
			public void AddReference(object reference) { this.References.Add(reference); }
			public void RemoveReference(object reference) { this.References.Remove(reference); }
		}

		private static UltraWebGrid InitGridWith(Manager manager)
		{
			UltraWebGrid grid = TestGrid.Create();
			Page page = TestGrid.PageWith(grid);
			var panel = new System.Web.UI.WebControls.Panel();
			// The manager sits inside a nested panel, yet the grid is expected to find it on the
			// page.
			page.Controls[0].Controls.Add(panel);
			panel.Controls.Add(manager);
			// The page supplies its data itself, so loading binds nothing.
			grid.InitializeDataSource += (sender, e) => { };
			TestGrid.Invoke(grid, "OnInit", EventArgs.Empty);
			return grid;
		}

		[Fact]
		public void GridRegistersOnLoadAndStaysOutWhileTheLayoutSuspendsNotifications()
		{
			var manager = new Manager();
			UltraWebGrid grid = InitGridWith(manager);
			TestGrid.Invoke(grid, "OnLoad", EventArgs.Empty);
			Assert.Same(manager, grid.CalcManager);
			Assert.Equal(new IUltraCalcParticipant[] { grid }, manager.Participants);
			Assert.IsType<GridReference>(Assert.Single(manager.References));

			// Suspending twice needs two resumes before the grid registers again.
			TestGrid.Invoke(grid.DisplayLayout, "SuspendCalcManagerNotifications");
			TestGrid.Invoke(grid.DisplayLayout, "SuspendCalcManagerNotifications");
			// While suspended, the grid has removed both its participant entry and all its
			// references.
			Assert.Empty(manager.Participants);
			Assert.Empty(manager.References);
			TestGrid.Invoke(grid.DisplayLayout, "ResumeCalcManagerNotifications");
			Assert.Empty(manager.Participants);
			TestGrid.Invoke(grid.DisplayLayout, "ResumeCalcManagerNotifications");
			Assert.Equal(new IUltraCalcParticipant[] { grid }, manager.Participants);
			Assert.Single(manager.References);

			// A new reference takes the old one's place with the manager.
			object reference = manager.References[0];
			TestGrid.Invoke(grid.DisplayLayout, "RecreateCalcReference");
			Assert.Equal(new IUltraCalcParticipant[] { grid }, manager.Participants);
			Assert.NotSame(reference, Assert.Single(manager.References));

			// A hidden grid is registered again when its notifications resume.
			grid.Visible = false;
			TestGrid.Invoke(grid.DisplayLayout, "SuspendCalcManagerNotifications");
			TestGrid.Invoke(grid.DisplayLayout, "ResumeCalcManagerNotifications");
			grid.Visible = true;
			Assert.Equal(new IUltraCalcParticipant[] { grid }, manager.Participants);
		}

		[Fact]
		public void ANewManagerTakesOverTheColumnsAndFootersReferences()
		{
			var old = new Manager();
			UltraWebGrid grid = InitGridWith(old);
			var price = new UltraGridColumn { Key = "Price" };
			var total = new UltraGridColumn { Key = "Total" };
			grid.Columns.Add(price);
			grid.Columns.Add(total);
			ColumnFooter footer = total.Footer;
			TestGrid.Invoke(grid, "OnLoad", EventArgs.Empty);
			// Index 0 is the grid's own reference; after it come the columns in order, then
			// Total's footer.
			Assert.Equal(new object[] { price, total, footer }, old.References.GetRange(1, 3));

			var current = new Manager();
			// Assigning CalcManager empties the old manager and adds the grid and the same four
			// references to the new one.
			grid.CalcManager = current;
			Assert.Empty(old.Participants);
			Assert.Empty(old.References);
			Assert.Equal(new IUltraCalcParticipant[] { grid }, current.Participants);
			Assert.Equal(new object[] { price, total, footer }, current.References.GetRange(1, 3));
			Assert.Equal(4, current.References.Count);
		}
	}
}
