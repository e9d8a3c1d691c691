/*
 * Takes one ad through its life over HTTP. An anonymous visitor is asked to log in, then a member
 * uploads the ad with a photo. The ad shows in the member's own JSON list and in the public list,
 * and its photo comes back unchanged. A second member can neither list it nor remove it, and a
 * search on part of its name finds it. The owner's removal then takes it off both lists.
 */
using System.Text.Json.Nodes;

[Collection("site")]
public class AdTests
{
    [Fact]
    public void MemberPostsFindsAndRemovesAnAd()
    {
        Assert.Contains("Log in to post an ad", Site.Client().GetStringAsync("Post/Post").Result);
        var member = Site.Member();
        var product = "Lamp" + Site.NewName();
        var photo = Guid.NewGuid().ToByteArray();
        var form = new MultipartFormDataContent
        {
            { new StringContent(product), "ProductName" }, { new StringContent("M2"), "Model" },
            { new StringContent("35"), "Price" }, { new ByteArrayContent(photo), "photo", "photo.jpg" }
        };
        Assert.Contains("<form action=\"/Post/Savead\"", member.PostAsync("Post/Savead", form).Result.Content.ReadAsStringAsync().Result);

        var ad = JsonNode.Parse(member.GetStringAsync("Post/GetAllPostOfLoggedUser").Result).AsArray()
            .Single(a => (string)a["ProductName"] == product);
        Assert.Equal(35, (int)ad["Price"]);
        Assert.Contains(product, Site.Client().GetStringAsync("Post/GetAllPosts").Result);
        Assert.Equal(photo, member.GetByteArrayAsync((string)ad["ImagePath"]).Result);
        var other = Site.Member();
        Assert.DoesNotContain(product, other.GetStringAsync("Post/GetAllPostOfLoggedUser").Result);
        // The reply is ignored; the next assertion checks that the other member's removal left the
        // ad in place.
        other.GetStringAsync("Post/RemoveItem/" + ad["Id"]).Wait();
        Assert.Contains(product, member.GetStringAsync("Post/GetAllPostOfLoggedUser").Result);
        // Substring(2, 12) on "Lamp" plus "n" and 32 hex digits gives "mpn" and 9 hex digits, so
        // search must match the middle of a name.
        Assert.Contains(product, Site.Post(member, "Home/Search", "name=" + product.Substring(2, 12)));
        Assert.DoesNotContain(product, Site.Post(member, "Home/Search", "name=" + Site.NewName()));

        member.GetStringAsync("Post/RemoveItem/" + ad["Id"]).Wait();
        Assert.DoesNotContain(product, member.GetStringAsync("Post/GetAllPostOfLoggedUser").Result);
        Assert.DoesNotContain(product, Site.Client().GetStringAsync("Post/GetAllPosts").Result);
    }
}
