/*
 * Drives the configuration page in memory through form posts and checks the values and override
 * boxes it renders for all stores and for store 1.
 */
using Microsoft.AspNetCore.Mvc.Testing;
using Xunit;

public class ConfigureTests
{
    [Fact]
    public async Task SavesForAllStoresAndPerStore()
    {
        var client = new WebApplicationFactory<Program>().CreateClient();
        var token = "";
        async Task<string> Post(string form) => await (await client.PostAsync("/Admin/CategoryBanner/Configure",
            new StringContent(form + token, null, "application/x-www-form-urlencoded"))).Content.ReadAsStringAsync();
        // Without the antiforgery token the post is rejected with an empty body. Later posts send
        // the token read from the page.
        Assert.Empty(await Post(""));
        token = "&__RequestVerificationToken=" + (await client.GetStringAsync("/")).Split("Token\" type=\"hidden\" value=\"")[1].Split('"')[0];

        await Post("BannerPictureSize=300&AutoPlayTimeout=5000");
        // Store 1 keeps its own size, 600. The timeout of 1 has no override flag, so store 1 keeps
        // falling back to 5000.
        await Post("storeScope=1&BannerPictureSize=600&BannerPictureSize_OverrideForStore=true&AutoPlayTimeout=1");
        // An empty number fails binding, so this post saves nothing.
        Assert.Contains("The value &#x27;&#x27; is invalid.", await Post("BannerPictureSize=&AutoPlayTimeout=7"));

        var all = await client.GetStringAsync("/");
        Assert.Contains("<title>Category banners</title>", all);
        Assert.Contains("\"BannerPictureSize\" value=\"300\"", all);

        var store = await client.GetStringAsync("/Admin/CategoryBanner/Configure?storeScope=1");
        Assert.Matches("checked=\"checked\"[^>]*\"BannerPictureSize_OverrideForStore\"", store);
        Assert.DoesNotMatch("checked=\"checked\"[^>]*\"AutoPlayTimeout_OverrideForStore\"", store);
        Assert.Contains("\"BannerPictureSize\" value=\"600\"", store);
        Assert.Contains("\"AutoPlayTimeout\" value=\"5000\"", store);
    }
}
