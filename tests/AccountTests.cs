/// <summary>
/// Drives signup and login over HTTP against the shared running site. CheckAvailability answers
/// false for a fresh name and true once that name is signed up. A second signup with the same name
/// returns the signup form again. Only the right password logs in, and logout removes the greeting
/// and shows the login form.
/// </summary>
[Collection("site")]
public class AccountTests
{
    [Fact]
    public void SignUpChecksTheNameThenLogsInAndOut()
    {
        var web = Site.Client();
        var name = Site.NewName();
        Assert.Equal("false", web.GetStringAsync("Signup/CheckAvailability?UserName=" + name).Result);
        Site.Post(web, "Signup/Save", "Name=" + name + "&Password=secret");
        Assert.Equal("true", web.GetStringAsync("Signup/CheckAvailability?UserName=" + name).Result);
        Assert.Contains("<h1>Sign up</h1>", Site.Post(web, "Signup/Save", "Name=" + name + "&Password=other"));
        // The second signup's password is refused, which shows that the rejected signup left the
        // first password in place.
        Assert.DoesNotContain("Welcome", Site.Post(web, "Home/Login", "Name=" + name + "&Password=other"));

        Assert.DoesNotContain("Welcome", Site.Post(web, "Home/Login", "Name=" + name + "&Password=wrong"));
        Assert.Contains("Welcome " + name, Site.Post(web, "Home/Login", "Name=" + name + "&Password=secret"));
        Assert.Contains("Welcome " + name, web.GetStringAsync("Home/Contact").Result);

        var page = web.GetStringAsync("Home/Logout").Result;
        Assert.DoesNotContain("Welcome", page);
        Assert.Contains("<form action=\"/Home/Login\"", page);
    }
}
