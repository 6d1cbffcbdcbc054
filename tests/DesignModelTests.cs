using System.IO;
using ValnoNo;
using Xunit;

namespace ValnoNo.Tests
{
	public class DesignModelTests
	{
		[Fact]
		public void ConfigurationFileIsInstalledAndReadIntoAminoAcids()
		{
			string path = utilities.InstallConfigurationFile();
			Assert.True(File.Exists(path));
			utilities util = new utilities();
			Assert.Equal(path, util.ConfigurationFile);
			Assert.Equal("ACDEFGHIKLMNPQRSTVWY", util.getStringAminoAcids());
			Assert.Equal(15, util.dynamic_length_min);
			Assert.Equal(20, util.dynamic_length_max);
		}
	}
}
