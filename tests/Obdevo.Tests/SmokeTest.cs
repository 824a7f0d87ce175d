using Xunit;

namespace Obdevo.Tests
{
	public class SmokeTest
	{
		[Fact]
		public void LoaderAssemblyIsBuilt()
		{
			Assert.True(System.IO.File.Exists(System.IO.Path.Combine(PluginAssemblies.BuildRoot, "ObdevoLoader.exe")));
		}
	}
}
