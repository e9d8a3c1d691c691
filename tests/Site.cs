using System.Diagnostics;

// Starts the site through ./run.sh once for all test classes and stops it with all its processes.
[CollectionDefinition("site")]
public class Site : IDisposable, ICollectionFixture<Site>
{
    const string Url = "http://127.0.0.1:8080/";
    readonly Process run = Process.Start("bash", Path.Combine(AppContext.BaseDirectory, "../../../../run.sh"));

    public Site()
    {
        for (var tries = 0; tries < 300; tries++, Thread.Sleep(1000))
            try { if (Client().GetAsync("").Result.IsSuccessStatusCode) return; } catch (AggregateException) { }
        throw new Exception("the site did not start");
    }

    public void Dispose() => run.Kill(true);

    public static HttpClient Client() => new HttpClient { BaseAddress = new Uri(Url) };

    public static string NewName() => "n" + Guid.NewGuid().ToString("N");

    public static string Post(HttpClient web, string path, string form) =>
        web.PostAsync(path, new StringContent(form, null, "application/x-www-form-urlencoded")).Result.Content.ReadAsStringAsync().Result;

    // A new member, signed up and logged in
    public static HttpClient Member()
    {
        var web = Client();
        var form = "Name=" + NewName() + "&Password=pw";
        Post(web, "Signup/Save", form);
        Post(web, "Home/Login", form);
        return web;
    }
}
