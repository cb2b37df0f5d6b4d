// Stand-in for the maker's serialization library: saves
// the persistable properties of a control as an XML preset and loads them back.
using System;
using System.Collections;
using System.ComponentModel;
using System.IO;
using System.Reflection;
using System.Web.UI;
using System.Xml;

namespace Infragistics.WebUI.Util.Serialization
{
	/// <summary>
	/// Writes an object as an &lt;igtbl:TypeName&gt; element: its persistable properties (not Hidden,
	/// not at their default) as attributes, its sub-objects (Content or InnerProperty) as child
	/// elements named after the property; and reads such elements back onto an object.
	/// A mask (the target's FilterDocument) names as attributes and child elements what it lets
	/// through; no mask, or an empty mask element, lets everything through.
	/// </summary>
	public static class Serializer
	{
		/// <summary>The namespace of the elements written for objects.</summary>
		public const string Namespace = "http://schemas.infragistics.com/WebGrid";

		public static void SavePreset(ISupportPresetSerialization target, string filePath, string name, string desc, PresetType presetType)
		{
			using (StreamWriter writer = new StreamWriter(filePath))
				SavePreset(target, writer, name, desc, presetType);
		}

		public static void SavePreset(ISupportPresetSerialization target, Stream stream, string name, string desc, PresetType presetType)
		{
			StreamWriter writer = new StreamWriter(stream);
			SavePreset(target, writer, name, desc, presetType);
			writer.Flush();
		}

		/// <summary>Writes the target inside a Preset element carrying name and description; (PresetType)(-1) writes the target's element alone.</summary>
		public static void SavePreset(ISupportPresetSerialization target, TextWriter textWriter, string name, string desc, PresetType presetType)
		{
			XmlTextWriter writer = new XmlTextWriter(textWriter);
			writer.Formatting = Formatting.Indented;
			writer.WriteStartDocument();
			if (presetType != (PresetType)(-1))
			{
				writer.WriteStartElement("Preset");
				writer.WriteAttributeString("name", name);
				writer.WriteAttributeString("description", desc);
			}
			Write(writer, target.GetType().Name, target, Mask(target), null);
			writer.WriteFullEndElement();
			writer.WriteEndDocument();
			writer.Flush();
		}

		public static void LoadPreset(ISupportPresetSerialization target, string filePath, bool reset)
		{
			using (StreamReader reader = new StreamReader(filePath))
				LoadPreset(target, reader, reset);
		}

		public static void LoadPreset(ISupportPresetSerialization target, Stream stream, bool reset)
		{
			LoadPreset(target, new StreamReader(stream), reset);
		}

		/// <summary>Reads the target's element of a preset onto it, first resetting what its mask lets through when asked.</summary>
		public static void LoadPreset(ISupportPresetSerialization target, TextReader reader, bool reset)
		{
			XmlDocument doc = new XmlDocument();
			doc.Load(reader);
			XmlElement mask = Mask(target);
			if (reset)
				Reset(target, mask);
			Read((XmlElement)doc.GetElementsByTagName(target.GetType().Name, Namespace)[0], target, mask, null);
		}

		/// <summary>Writes the start of the target's element with the properties keep accepts (their sub-objects whole); the caller ends the element.</summary>
		public static void WriteStartObject(XmlWriter writer, string name, object target, Predicate<PropertyDescriptor> keep)
		{
			Write(writer, name, target, null, keep);
		}

		/// <summary>Reads onto the target the properties of its element that keep accepts (their sub-objects whole).</summary>
		public static void ReadObject(XmlElement element, object target, Predicate<PropertyDescriptor> keep)
		{
			Read(element, target, null, keep);
		}

		private static void Write(XmlWriter writer, string name, object target, XmlElement mask, Predicate<PropertyDescriptor> keep)
		{
			writer.WriteStartElement("igtbl", name, Namespace);
			ArrayList subs = new ArrayList();
			foreach (PropertyDescriptor p in TypeDescriptor.GetProperties(target))
			{
				bool sub = IsSub(p);
				if (!Persists(p, mask, keep) || !sub && !IsText(p) || !ShouldSerialize(p, target))
					continue;
				if (sub)
					subs.Add(p);
				else
					writer.WriteAttributeString(p.Name, p.Converter.ConvertToInvariantString(p.GetValue(target)));
			}
			foreach (PropertyDescriptor p in subs)
			{
				object value = p.GetValue(target);
				if (value is IEnumerable)
					continue;
				Write(writer, p.Name, value, mask == null ? null : mask[p.Name], null);
				writer.WriteEndElement();
			}
		}

		private static void Read(XmlElement element, object target, XmlElement mask, Predicate<PropertyDescriptor> keep)
		{
			PropertyDescriptorCollection props = TypeDescriptor.GetProperties(target);
			foreach (XmlAttribute a in element.Attributes)
			{
				PropertyDescriptor p = props[a.LocalName];
				if (p != null && Persists(p, mask, keep) && !IsSub(p) && IsText(p))
					p.SetValue(target, p.Converter.ConvertFromInvariantString(a.Value));
			}
			foreach (XmlNode node in element.ChildNodes)
			{
				PropertyDescriptor p = node.NamespaceURI == Namespace ? props[node.LocalName] : null;
				object value = p != null && Persists(p, mask, keep) && IsSub(p) ? p.GetValue(target) : null;
				if (value != null && !(value is IEnumerable))
					Read((XmlElement)node, value, mask == null ? null : mask[p.Name], null);
			}
		}

		/// <summary>Puts back at their defaults (ResetX, DefaultValue, or each part of a sub-object) the properties the mask lets through.</summary>
		private static void Reset(object target, XmlElement mask)
		{
			foreach (PropertyDescriptor p in TypeDescriptor.GetProperties(target))
			{
				if (!Persists(p, mask, null))
					continue;
				MethodInfo reset = Method(target, "Reset" + p.Name);
				DefaultValueAttribute d = p.Attributes[typeof(DefaultValueAttribute)] as DefaultValueAttribute;
				if (reset != null)
					reset.Invoke(target, null);
				else if (IsSub(p))
				{
					object value = Has(p, target) ? p.GetValue(target) : null;
					if (value != null && !(value is IEnumerable))
						Reset(value, mask == null ? null : mask[p.Name]);
				}
				else if (d != null && !p.IsReadOnly)
					p.SetValue(target, d.Value);
			}
		}

		private static XmlElement Mask(ISupportPresetSerialization target)
		{
			XmlDocument doc = target.FilterDocument;
			return doc == null ? null : doc.DocumentElement;
		}

		private static bool Persists(PropertyDescriptor p, XmlElement mask, Predicate<PropertyDescriptor> keep)
		{
			return p.SerializationVisibility != DesignerSerializationVisibility.Hidden
				&& (mask == null || mask.HasAttribute(p.Name) || mask[p.Name] != null || !mask.HasAttributes && mask.SelectSingleNode("*") == null)
				&& (keep == null || keep(p));
		}

		private static bool IsSub(PropertyDescriptor p)
		{
			PersistenceModeAttribute mode = p.Attributes[typeof(PersistenceModeAttribute)] as PersistenceModeAttribute;
			return p.SerializationVisibility == DesignerSerializationVisibility.Content || mode != null && mode.Mode == PersistenceMode.InnerProperty;
		}

		private static bool IsText(PropertyDescriptor p)
		{
			return !p.IsReadOnly && p.Converter.CanConvertFrom(typeof(string)) && p.Converter.CanConvertTo(typeof(string));
		}

		/// <summary>False when the target's HasX says the part was never made, so that reading it does not make it.</summary>
		private static bool Has(PropertyDescriptor p, object target)
		{
			PropertyDescriptor has = TypeDescriptor.GetProperties(target)["Has" + p.Name];
			return has == null || (bool)has.GetValue(target);
		}

		/// <summary>ShouldSerializeX when the type has it, else a value other than its DefaultValue.</summary>
		private static bool ShouldSerialize(PropertyDescriptor p, object target)
		{
			if (!Has(p, target))
				return false;
			MethodInfo should = Method(target, "ShouldSerialize" + p.Name);
			if (should != null)
				return (bool)should.Invoke(target, null);
			object value = p.GetValue(target);
			DefaultValueAttribute d = p.Attributes[typeof(DefaultValueAttribute)] as DefaultValueAttribute;
			return value != null && (d == null || !value.Equals(d.Value));
		}

		private static MethodInfo Method(object target, string name)
		{
			return target.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
		}
	}
}
