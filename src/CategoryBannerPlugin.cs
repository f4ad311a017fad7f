/*
 * Plug-in entry point: it names the admin configuration page and, on install, adds the locale text
 * shown as that page's title.
 */
using Nop.Services.Localization;
using Nop.Services.Plugins;

namespace WelviNor.Plugin.Widgets.CategoryBanners;

public class CategoryBannerPlugin(ILocalizationService localizationService) : BasePlugin
{
    public override string GetConfigurationPageUrl() => "/Admin/CategoryBanner/Configure";

    public override Task InstallAsync() => localizationService.AddOrUpdateLocaleResourceAsync(new Dictionary<string, string>
    {
        ["Admin.WelviNor.CategoryBanners.Configuration"] = "Category banners"
    });
}
