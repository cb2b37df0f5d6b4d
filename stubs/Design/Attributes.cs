// Stand-in for the maker's design-time library: the attributes
// that the grid's properties carry for a designer. They only hold their values.
using System;

namespace Infragistics.WebUI.Design
{
	/// <summary>Tells a designer to switch to design view after the property is edited.</summary>
	[AttributeUsage(AttributeTargets.Property)]
	public sealed class SwitchToDesignViewAttribute : Attribute
	{
		public SwitchToDesignViewAttribute(bool value) { this.Value = value; }
		public bool Value { get; }
	}

	/// <summary>The argument list of a client side event handler.</summary>
	[AttributeUsage(AttributeTargets.Property)]
	public sealed class ClientSideEventArgumentsAttribute : Attribute
	{
		public ClientSideEventArgumentsAttribute(string arguments) { this.Arguments = arguments; }
		public string Arguments { get; }
	}

	/// <summary>The XML namespace a markup editor offers for the control's tags.</summary>
	[AttributeUsage(AttributeTargets.Class)]
	public sealed class IntellisenseTargetNamespaceAttribute : Attribute
	{
		public IntellisenseTargetNamespaceAttribute(string ns) { this.Namespace = ns; }
		public string Namespace { get; }
	}
}
