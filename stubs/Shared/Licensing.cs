// Stand-in for the maker's licensing library: the licence
// provider that the grid names in its LicenseProvider attribute. It always refuses: no key
// exists, GetLicense gives no licence, so LicenseManager.Validate throws LicenseException.
using System;
using System.ComponentModel;

namespace Infragistics.WebUI.Shared
{
	/// <summary>Marks a component whose licence the provider checks.</summary>
	public interface IUltraLicensedComponent
	{
	}

	/// <summary>Names the product a licensed component belongs to.</summary>
	[AttributeUsage(AttributeTargets.Class)]
	public sealed class UltraLicenseAttribute : Attribute
	{
		public UltraLicenseAttribute(string name) { this.Name = name; }
		public string Name { get; }
	}

	/// <summary>A granted licence. The stand-in provider never grants one.</summary>
	public class UltraLicense : License
	{
		private readonly string key;
		internal UltraLicense(string key) { this.key = key; }
		public override string LicenseKey { get { return this.key; } }
		public override void Dispose() { }
	}

	/// <summary>The licence provider stand-in: it refuses every request.</summary>
	public class UltraLicenseProvider : LicenseProvider
	{
		public override License GetLicense(LicenseContext context, Type type, object instance, bool allowExceptions)
		{
			return null;
		}
	}
}
