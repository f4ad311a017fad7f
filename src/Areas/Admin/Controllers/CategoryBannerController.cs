/*
 * Serves the admin page for the category banner settings. The GET action loads the settings for
 * the active store scope and flags each property that has a value stored under that scope itself.
 * The POST action saves each property for the scope unless validation failed, and both actions end
 * by rendering through the GET action.
 */
using System.Linq.Expressions;
using Microsoft.AspNetCore.Mvc;
using Nop.Core;
using Nop.Services.Configuration;
using Nop.Web.Framework.Controllers;
using WelviNor.Plugin.Widgets.CategoryBanners.Areas.Admin.Models;

namespace WelviNor.Plugin.Widgets.CategoryBanners.Areas.Admin.Controllers;

[Area("Admin")]
[AutoValidateAntiforgeryToken]
public class CategoryBannerController(ISettingService settingService, IStoreContext storeContext) : BasePluginController
{
    public async Task<IActionResult> Configure()
    {
        var storeScope = await storeContext.GetActiveStoreScopeConfigurationAsync();
        var settings = await settingService.LoadSettingAsync<CategoryBannerSettings>(storeScope);

        // The key is an expression so the service can take the property name from it. The result
        // is true only for a value stored under this exact scope.
        Task<bool> Exists<TPropType>(Expression<Func<CategoryBannerSettings, TPropType>> keySelector) =>
            settingService.SettingExistsAsync(settings, keySelector, storeScope);

        var model = new ConfigurationModel(settings)
        {
            ActiveStoreScopeConfiguration = storeScope,
            HideInPublicStore_OverrideForStore = await Exists(x => x.HideInPublicStore),
            BannerPictureSize_OverrideForStore = await Exists(x => x.BannerPictureSize),
            Loop_OverrideForStore = await Exists(x => x.Loop),
            Nav_OverrideForStore = await Exists(x => x.Nav),
            AutoPlay_OverrideForStore = await Exists(x => x.AutoPlay),
            AutoPlayTimeout_OverrideForStore = await Exists(x => x.AutoPlayTimeout),
            AutoPlayHoverPause_OverrideForStore = await Exists(x => x.AutoPlayHoverPause)
        };

        return View("~/CategoryBanner/Configure.cshtml", model);
    }

    [HttpPost]
    public async Task<IActionResult> Configure(ConfigurationModel model)
    {
        // ModelState keeps its errors, so the page rendered again can show them.
        if (!ModelState.IsValid)
            return await Configure();

        var storeScope = await storeContext.GetActiveStoreScopeConfigurationAsync();

        // With the flag set, or at scope 0, the value is stored for the scope. Otherwise the
        // scope's own value is removed, and the store falls back to the value for all stores.
        Task Save<TPropType>(Expression<Func<CategoryBannerSettings, TPropType>> keySelector, bool overrideForStore) =>
            settingService.SaveSettingOverridablePerStoreAsync(model, keySelector, overrideForStore, storeScope);

        await Save(x => x.HideInPublicStore, model.HideInPublicStore_OverrideForStore);
        await Save(x => x.BannerPictureSize, model.BannerPictureSize_OverrideForStore);
        await Save(x => x.Loop, model.Loop_OverrideForStore);
        await Save(x => x.Nav, model.Nav_OverrideForStore);
        await Save(x => x.AutoPlay, model.AutoPlay_OverrideForStore);
        await Save(x => x.AutoPlayTimeout, model.AutoPlayTimeout_OverrideForStore);
        await Save(x => x.AutoPlayHoverPause, model.AutoPlayHoverPause_OverrideForStore);

        return await Configure();
    }
}
