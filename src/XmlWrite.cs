using System;
using System.ComponentModel;
using System.Xml;
using Infragistics.WebUI.Util.Serialization;

namespace Infragistics.WebUI.UltraWebGrid
{
	/// <summary>
	/// Writes a layout as XML: its element carries the behaviour settings and the styles, then
	/// Bands (each band's element with its columns' elements) and Rows (cell values), each part
	/// when its flag is set. XmlRead reads it back.
	/// </summary>
	public class XmlWrite
	{
		internal void SaveLayout(UltraGridLayout layout, XmlTextWriter writer, bool writeStyles, bool writeBehaviors, bool writeColumns, bool writeData)
		{
			writer.WriteStartDocument();
			Serializer.WriteStartObject(writer, "UltraGridLayout", layout, Parts(writeStyles, writeBehaviors));
			if (writeColumns)
			{
				Predicate<PropertyDescriptor> keep = p => writeStyles || !IsStyle(p);
				writer.WriteStartElement("Bands");
				foreach (UltraGridBand band in layout.Bands)
				{
					Serializer.WriteStartObject(writer, "UltraGridBand", band, keep);
					foreach (UltraGridColumn column in band.Columns)
					{
						Serializer.WriteStartObject(writer, "UltraGridColumn", column, keep);
						writer.WriteEndElement();
					}
					writer.WriteEndElement();
				}
				writer.WriteEndElement();
			}
			if (writeData)
				this.WriteRows(writer, layout.Rows);
			writer.WriteEndElement();
			writer.WriteEndDocument();
		}

		/// <summary>Rows with their cell values (typed, invariant text; none for null) and child rows.</summary>
		private void WriteRows(XmlTextWriter writer, RowsCollection rows)
		{
			writer.WriteStartElement("Rows");
			foreach (UltraGridRow row in rows)
			{
				writer.WriteStartElement("Row");
				for (int i = 0; i < row.Cells.Count; i++)
				{
					object value = row.Cells[i].Value;
					writer.WriteStartElement("Cell");
					if (value != null && !(value is DBNull))
					{
						writer.WriteAttributeString("Type", value.GetType().FullName);
						writer.WriteString(value is byte[] ? Convert.ToBase64String((byte[])value) : TypeDescriptor.GetConverter(value).ConvertToInvariantString(value));
					}
					writer.WriteEndElement();
				}
				if (row.Rows != null && row.Rows.Count > 0)
					this.WriteRows(writer, row.Rows);
				writer.WriteEndElement();
			}
			writer.WriteEndElement();
		}

		/// <summary>The layout's own settings by flag: its styles, the rest as behaviours; its Name stays the grid's.</summary>
		internal static Predicate<PropertyDescriptor> Parts(bool styles, bool behaviors)
		{
			return p => p.Name != "Name" && (IsStyle(p) ? styles : behaviors);
		}

		internal static bool IsStyle(PropertyDescriptor p)
		{
			return typeof(GridItemStyle).IsAssignableFrom(p.PropertyType);
		}
	}
}
