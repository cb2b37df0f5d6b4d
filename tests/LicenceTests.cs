/*
 * Checks that both public grid constructors, with and without an id, throw a LicenseException in
 * the test environment.
 */
using System.ComponentModel;
using Infragistics.WebUI.UltraWebGrid;
using Xunit;

namespace WebGrid.Tests
{
	public class LicenceTests
	{
		[Fact]
		public void BothConstructorsAreRefusedByTheLicenceProvider()
		{
			Assert.Throws<LicenseException>(() => new UltraWebGrid());
			Assert.Throws<LicenseException>(() => new UltraWebGrid("grid"));
		}
	}
}
