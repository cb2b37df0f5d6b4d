// Stand-in for the maker's design-time library: the property-grid
// editor for file paths, which lets the designer pick a file.
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;

namespace Infragistics.WebUI.Design
{
	/// <summary>Edits a path property through a file dialog.</summary>
	public class FilePathUIEditor : UITypeEditor
	{
		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
		{
			return UITypeEditorEditStyle.Modal;
		}

		/// <summary>The picked file's path, or the old value when the dialog is cancelled.</summary>
		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
		{
			using (OpenFileDialog dialog = new OpenFileDialog())
			{
				dialog.FileName = value as string;
				return dialog.ShowDialog() == DialogResult.OK ? dialog.FileName : value;
			}
		}
	}
}
