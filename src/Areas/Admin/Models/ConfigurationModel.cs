/*
 * Form model of the configuration page: the settings record plus the active store scope and, for
 * each setting, whether the store keeps its own value.
 */
namespace WelviNor.Plugin.Widgets.CategoryBanners.Areas.Admin.Models;

public record ConfigurationModel : CategoryBannerSettings
{
    public ConfigurationModel() { }

    /// <summary>
    /// The record's copy constructor takes every setting value from the loaded settings.
    /// </summary>
    public ConfigurationModel(CategoryBannerSettings settings) : base(settings) { }

    public int ActiveStoreScopeConfiguration { get; set; }
    public bool HideInPublicStore_OverrideForStore { get; set; }
    public bool BannerPictureSize_OverrideForStore { get; set; }
    public bool Loop_OverrideForStore { get; set; }
    public bool Nav_OverrideForStore { get; set; }
    public bool AutoPlay_OverrideForStore { get; set; }
    public bool AutoPlayTimeout_OverrideForStore { get; set; }
    public bool AutoPlayHoverPause_OverrideForStore { get; set; }
}
