using Comman;
using Xunit;

/// <summary>The strValid rules the logins and the stored user input rest on.</summary>
public class CommanTests
{
    [Fact]
    public void ToMD5_IsUpperHexMd5OfUtf8_AsTheLoginsCompare()
    {
        // Admin login: user + password against the seeded super administrator.
        Assert.Equal("C4F1F2B04CBF1D444F1E5BF6A3604358", strValid.ToMD5("admin" + "admin888"));
        // Member login: a non-ASCII user name is hashed as its UTF-8 bytes.
        Assert.Equal("05B54E892B5EFEBD7B6CB5C0911DA299", strValid.ToMD5("张三" + "pass1"));
    }

    [Fact]
    public void SqlFilter_LeavesNoQuoteToCloseALiteral()
    {
        Assert.Equal("x’ or ’1’=’1", strValid.strfiller2("x' or '1'='1"));
        Assert.DoesNotContain("'", strValid.strfiller("x' or '1'='1"));
    }

    [Fact]
    public void HtmlFilter_DropsTagsAndEncodesStrayBrackets()
    {
        Assert.Equal("alert(1)hi", strValid.strfiller("<script>alert(1)</script><b>hi</b>"));
        Assert.Equal("a &lt; b &gt; c", strValid.strfiller("a < b > c"));
        Assert.Equal("<b>kept</b>", strValid.strfiller2("<b>kept</b>"));
    }
}
