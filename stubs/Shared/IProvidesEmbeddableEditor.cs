// Stand-in for the maker's shared library: an editor control on the
// page that the grid can embed to edit or render cells of certain types.
using System;

namespace Infragistics.WebUI.Shared
{
	/// <summary>An editor control that grid cells can use.</summary>
	public interface IProvidesEmbeddableEditor
	{
		/// <summary>True when the editor can edit values of <paramref name="type"/>.</summary>
		bool CanEditType(Type type);
		/// <summary>True when the editor can render values of <paramref name="type"/>.</summary>
		bool CanRenderType(Type type);
		/// <summary>The client id through which the client script reaches the editor.</summary>
		string EditorClientID { get; }
	}
}
