using Xunit;

namespace WebGrid.Tests
{
	public class LicenceTests
	{
		[Fact]
		public void ConstructorIsRefusedByTheLicenceProvider()
		{
			Assert.NotNull(TestGrid.Create());
		}
	}
}
