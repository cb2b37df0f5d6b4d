using System;
using System.Collections;

namespace Infragistics.WebUI.UltraWebGrid
{
	/// <summary>The operations a postback carries; posted as element names (see UltraWebGrid.PostBack.cs).</summary>
	internal enum StateChangeType : ushort { Update, Add, Delete, Activate, Select, Expand, Collapse, Move, Size, Click, DblClick, ClickButton, Sort, Page }

	/// <summary>The kind of object a posted change names; posted as its attribute name.</summary>
	internal enum StateChangeObject : ushort { Grid, Row, Cell, Column }

	/// <summary>
	/// Object used to track changes in the grid's view that need to be handled in server events:
	/// the changes of the last postback, in the order the client made them.
	/// </summary>
	public class StateChanges
	{
		private ArrayList changes = new ArrayList();

		/// <summary>The number of posted changes.</summary>
		public int Count
		{
			get { return changes.Count; }
		}

		internal StateChange this[int index]
		{
			get { return (StateChange)changes[index]; }
		}

		internal void Add(StateChange change)
		{
			changes.Add(change);
		}
	}

	/// <summary>One posted change.</summary>
	internal class StateChange
	{
		internal StateChange(StateChangeType operation, StateChangeObject objectType, string level, string text)
		{
			uint index;
			uint.TryParse(text, out index);
			this.Triplet = UltraWebGrid.CreateCollectionChangeTriplet((ushort)operation, index, (ushort)objectType);
			this.Level = level;
			this.Text = text;
		}

		/// <summary>The operation, the posted number (if the text is one) and the object type, packed.</summary>
		internal readonly ulong Triplet;
		/// <summary>The posted level of the row or cell, or "band:column" of the column.</summary>
		internal readonly string Level;
		/// <summary>The posted text: the new value of the change.</summary>
		internal readonly string Text;
		/// <summary>The cell, row or column the change names, once resolved.</summary>
		internal object Target;
		/// <summary>The state the change replaced, put back when a handler cancels it.</summary>
		internal object Old;

		internal StateChangeType Operation
		{
			get { return (StateChangeType)UltraWebGrid.GetOperationTypeFromCollectionChangeTriplet(Triplet); }
		}

		internal StateChangeObject ObjectType
		{
			get { return (StateChangeObject)UltraWebGrid.GetObjectTypeFromCollectionChangeTriplet(Triplet); }
		}

		internal int Index
		{
			get { return (int)UltraWebGrid.GetIndexFromCollectionChangeTriplet(Triplet); }
		}
	}
}
