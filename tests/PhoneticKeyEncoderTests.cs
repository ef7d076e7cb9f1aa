/*
 * Checks PhoneticKeyEncoder against fixed expected keys: a leading letter then digits, padded with
 * zeros to the requested length, as "Lee" to "L000" and "Robert" at length 6 to "R16300".
 */
using Xunit;

public class PhoneticKeyEncoderTests
{
    [Fact]
    public void EncodesAName()
    {
        Assert.Equal("R163", PhoneticKeyEncoder.Encode("Robert"));
    }

    [Theory]
    [InlineData("Lee", 4, "L000")]
    [InlineData("", 4, "")]
    [InlineData("R", 4, "")]
    [InlineData("BB", 4, "B100")]
    [InlineData("Ashcraft", 4, "A226")]
    [InlineData("Rob-b", 4, "R100")]
    [InlineData("Robert", 6, "R16300")]
    public void FollowsItsRules(string text, int length, string expected)
    {
        Assert.Equal(expected, PhoneticKeyEncoder.EncodeWithLength(text, length));
    }
}
