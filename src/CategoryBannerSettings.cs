/*
 * Banner settings stored per store. A property with no stored value keeps its default of false or
 * 0.
 */
using Nop.Core.Configuration;

namespace WelviNor.Plugin.Widgets.CategoryBanners;

public record CategoryBannerSettings : ISettings
{
    public bool HideInPublicStore { get; set; }
    public int BannerPictureSize { get; set; }
    public bool Loop { get; set; }
    public bool Nav { get; set; }
    public bool AutoPlay { get; set; }
    public int AutoPlayTimeout { get; set; }
    public bool AutoPlayHoverPause { get; set; }
}
