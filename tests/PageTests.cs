/// <summary>
/// Fetches the home, About us and Contact pages anonymously and checks that each has its own
/// heading plus the layout's Post an ad link and login form.
/// </summary>
[Collection("site")]
public class PageTests
{
    [Theory]
    [InlineData("", "<h1>Ads</h1>")]
    [InlineData("Home/Aboutus", "<h1>About us</h1>")]
    [InlineData("Home/Contact", "<h1>Contact</h1>")]
    public void PageAnswersInTheLayout(string path, string heading)
    {
        var page = Site.Client().GetStringAsync(path).Result;
        Assert.Contains(heading, page);
        Assert.Contains("<a href=\"/Post/Post\">Post an ad</a>", page);
        Assert.Contains("<form action=\"/Home/Login\"", page);
    }
}
