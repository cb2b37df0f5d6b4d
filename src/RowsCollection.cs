using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Text;
using System.Web.UI;
using System.Web.UI.WebControls;
using Infragistics.WebUI.Shared;
using Infragistics.WebUI.CalcEngine;
using Infragistics.WebUI.WebControls;
using Infragistics.WebUI.UltraWebGrid.UltraCalc;
using Infragistics.WebUI.Util.Serialization;
using Infragistics.WebUI.UltraWebGrid;
using Infragistics.WebUI.Design;

namespace Infragistics.WebUI.UltraWebGrid
{
	public class RowsCollection : System.Web.UI.IStateManager
	{
		public RowsCollection() { }
		public RowsCollection(bool trackViewState) { }
		public UltraGridBand Band { get; set; }
		public object Owner { get; set; }
		public int Count { get; set; }
		internal long CurrentRowNumber { get; set; }
		public UltraGridRow this[int index] { get { throw new NotImplementedException(); } }
		public void Add(UltraGridRow row, bool flag1, bool flag2) { throw new NotImplementedException(); }
		public void Insert(int index, UltraGridRow row, bool flag) { throw new NotImplementedException(); }
		public void Remove(UltraGridRow row) { throw new NotImplementedException(); }
		public void RemoveAt(int index) { throw new NotImplementedException(); }
		public void Clear() { throw new NotImplementedException(); }
		public void Clear(bool flag) { throw new NotImplementedException(); }
		internal void setOwner(UltraGridRow owner) { throw new NotImplementedException(); }
		public UltraGridRow FromDataKey(string[] keys) { throw new NotImplementedException(); }
		internal string GetFooterText(int columnIndex) { throw new NotImplementedException(); }
		public IEnumerator GetEnumerator() { throw new NotImplementedException(); }
		bool IStateManager.IsTrackingViewState { get { throw new NotImplementedException(); } }
		void IStateManager.LoadViewState(object state) { throw new NotImplementedException(); }
		object IStateManager.SaveViewState() { throw new NotImplementedException(); }
		void IStateManager.TrackViewState() { throw new NotImplementedException(); }
	}
}
