// A plain stand-in start of the shop host: installs the plug-in, serves its page.
using Nop.Core;
using Nop.Services.Common;
using Nop.Services.Configuration;
using Nop.Services.Localization;
using Nop.Web.Framework.UI;
using WelviNor.Plugin.Widgets.CategoryBanners;

var builder = WebApplication.CreateBuilder(new WebApplicationOptions { Args = args, WebRootPath = "node_modules" });
builder.Services.AddHttpContextAccessor()
    .AddSingleton<IWorkContext, WorkContext>()
    .AddSingleton<IStoreContext, StoreContext>()
    .AddSingleton<IGenericAttributeService, GenericAttributeService>()
    .AddSingleton<ISettingService, SettingService>()
    .AddSingleton<ILocalizationService, LocalizationService>()
    .AddSingleton<INopHtmlHelper, NopHtmlHelper>()
    .AddSingleton<CategoryBannerPlugin>()
    .AddControllersWithViews();

var app = builder.Build();
var plugin = app.Services.GetRequiredService<CategoryBannerPlugin>();
// Installs the plug-in on every start, while nopCommerce installs a plug-in only when an
// administrator chooses to.
await plugin.InstallAsync();

app.MapGet("/", () => Results.Redirect(plugin.GetConfigurationPageUrl()));
app.UseStaticFiles();
app.MapControllerRoute("areas", "{area:exists}/{controller}/{action}");
app.Run();
