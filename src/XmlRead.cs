/*
 * Rebuilds a layout from XML. The root's own settings are read through the XmlWrite.Parts filter,
 * band and column elements are matched to existing bands and columns by position, and the rows are
 * recreated with typed cell values, child rows included.
 */
using System;
using System.ComponentModel;
using System.Xml;
using Infragistics.WebUI.Util.Serialization;

namespace Infragistics.WebUI.UltraWebGrid
{
	/// <summary>Reads into a layout, part by part as its flags say, the XML that XmlWrite writes.</summary>
	public class XmlRead
	{
		internal void LoadLayout(UltraGridLayout layout, XmlTextReader reader, bool readStyles, bool readBehaviors, bool readColumns, bool readData)
		{
			XmlDocument doc = new XmlDocument();
			doc.Load(reader);
			XmlElement root = doc.DocumentElement;
			Serializer.ReadObject(root, layout, XmlWrite.Parts(readStyles, readBehaviors));
			if (readColumns && root["Bands"] != null)
			{
				// Band and column properties are read except styles, which are read only when
				// readStyles is set.
				Predicate<PropertyDescriptor> keep = p => readStyles || !XmlWrite.IsStyle(p);
				int b = 0;
				foreach (XmlElement bandElement in root["Bands"].ChildNodes)
				{
					UltraGridBand band = layout.Bands[b++];
					if (band == null)
						layout.Bands.Add(band = new UltraGridBand());
					Serializer.ReadObject(bandElement, band, keep);
					int c = 0;
					foreach (XmlElement columnElement in bandElement.GetElementsByTagName("UltraGridColumn", Serializer.Namespace))
					{
						// Columns match by position: with two columns and three elements, the
						// third element adds a column before it is read.
						if (c == band.Columns.Count)
							band.Columns.Add(new UltraGridColumn());
						Serializer.ReadObject(columnElement, band.Columns[c++], keep);
					}
				}
			}
			if (readData && root["Rows"] != null)
			{
				// Read rows replace the existing rows instead of merging with them.
				layout.Rows.Clear();
				this.ReadRows(root["Rows"], layout.Rows);
			}
		}

		private void ReadRows(XmlElement rowsElement, RowsCollection rows)
		{
			foreach (XmlElement rowElement in rowsElement.ChildNodes)
			{
				UltraGridRow row = new UltraGridRow();
				rows.Add(row, false, false);
				// A cell without Type stays null, as WriteRows writes none for null; byte arrays
				// decode from Base64, other types convert from invariant text.
				foreach (XmlElement cell in rowElement.SelectNodes("Cell"))
					row.Cells.Add(new UltraGridCell(!cell.HasAttribute("Type") ? null
						: cell.GetAttribute("Type") == typeof(byte[]).FullName ? Convert.FromBase64String(cell.InnerText)
						: TypeDescriptor.GetConverter(Type.GetType(cell.GetAttribute("Type"))).ConvertFromInvariantString(cell.InnerText)));
				if (rowElement["Rows"] != null)
					this.ReadRows(rowElement["Rows"], row.Rows);
			}
		}
	}
}
