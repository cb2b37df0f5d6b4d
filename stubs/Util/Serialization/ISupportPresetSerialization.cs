// Stand-in for the maker's serialization library: what a
// control offers the Serializer so that its presets can be saved and loaded.
using System.Xml;

namespace Infragistics.WebUI.Util.Serialization
{
	/// <summary>A control whose persistable properties the Serializer saves as presets.</summary>
	public interface ISupportPresetSerialization
	{
		/// <summary>The mask naming what a preset of the control keeps, or null to keep everything.</summary>
		XmlDocument FilterDocument { get; }
	}

	/// <summary>How much of a control's static properties a preset holds.</summary>
	public enum PresetType
	{
		/// <summary>Every persistable property the control's mask lets through.</summary>
		All,
	}
}
