using Xunit;

public class Md5Tests {
	[Fact]
	public void CounterKeyIsTheLowerCaseHexDigest () {
		// Worked out with md5sum; the first byte, 0x0e, needs its leading zero.
		Assert.Equal("0edbd0eff3a1e6d79e766f3a638c7079", Md5.Md5Sum("counter41"));
		string random = Md5.RandomString(25, true);
		Assert.Equal(25, random.Length);
		Assert.Equal(random.ToLower(), random);
		Assert.Matches("^[0-9a-f]{32}$", Md5.RandomMd5String());
	}
}
