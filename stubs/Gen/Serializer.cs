using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Text;
using System.IO;
using System.Xml;
using System.Web.UI;
using System.Web.UI.WebControls;
using Infragistics.WebUI.Shared;
using Infragistics.WebUI.CalcEngine;
using Infragistics.WebUI.WebControls;
using Infragistics.WebUI.Util.Serialization;
using Infragistics.WebUI.Design;

namespace Infragistics.WebUI.Util.Serialization
{
	public static class Serializer
	{
		public static void SavePreset(ISupportPresetSerialization target, string filePath, string name, string desc, PresetType presetType) { throw new NotImplementedException(); }
		public static void SavePreset(ISupportPresetSerialization target, TextWriter textWriter, string name, string desc, PresetType presetType) { throw new NotImplementedException(); }
		public static void SavePreset(ISupportPresetSerialization target, Stream stream, string name, string desc, PresetType presetType) { throw new NotImplementedException(); }
		public static void LoadPreset(ISupportPresetSerialization target, string filePath, bool reset) { throw new NotImplementedException(); }
		public static void LoadPreset(ISupportPresetSerialization target, Stream stream, bool reset) { throw new NotImplementedException(); }
		public static void LoadPreset(ISupportPresetSerialization target, TextReader reader, bool reset) { throw new NotImplementedException(); }
	}
}
