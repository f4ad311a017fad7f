// A plain stand-in of the shop host's types that the plug-in uses, kept in memory.
using System.Linq.Expressions;
using Microsoft.AspNetCore.Html;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Razor;
using Microsoft.AspNetCore.Mvc.TagHelpers;
using Microsoft.AspNetCore.Mvc.ViewFeatures;
using Microsoft.AspNetCore.Razor.TagHelpers;
using Nop.Core;
using Nop.Core.Configuration;
using Nop.Services.Localization;

namespace Nop.Core
{
    public interface IWorkContext;

    public class WorkContext : IWorkContext;

    public interface IStoreContext
    {
        Task<int> GetActiveStoreScopeConfigurationAsync();
    }

    public class StoreContext(IHttpContextAccessor httpContextAccessor) : IStoreContext
    {
        /// <summary>
        /// Reads the scope from a storeScope form field or query value, giving 0 when it is absent
        /// or not a number. nopCommerce instead keeps the admin's chosen scope as a saved attribute
        /// of the current customer.
        /// </summary>
        public async Task<int> GetActiveStoreScopeConfigurationAsync()
        {
            var request = httpContextAccessor.HttpContext.Request;
            var storeScope = request.HasFormContentType ? (await request.ReadFormAsync())["storeScope"] : request.Query["storeScope"];
            return int.TryParse(storeScope, out var storeId) ? storeId : 0;
        }
    }
}

namespace Nop.Core.Configuration
{
    public interface ISettings;
}

namespace Nop.Services.Common
{
    public interface IGenericAttributeService;

    public class GenericAttributeService : IGenericAttributeService;
}

namespace Nop.Services.Configuration
{
    public interface ISettingService
    {
        /// <summary>
        /// Values are keyed by property name and store only, so two settings types with a property
        /// of the same name share one entry. nopCommerce keys settings by type name and property
        /// name.
        /// </summary>
        static readonly Dictionary<(string, int), object> Values = new();

        Task<T> LoadSettingAsync<T>(int storeId) where T : ISettings, new()
        {
            var settings = new T();
            foreach (var property in typeof(T).GetProperties())
                if (Values.TryGetValue((property.Name, storeId), out var value) || Values.TryGetValue((property.Name, 0), out value))
                    property.SetValue(settings, value);
            return Task.FromResult(settings);
        }

        Task<bool> SettingExistsAsync<T, TPropType>(T settings, Expression<Func<T, TPropType>> keySelector, int storeId) =>
            Task.FromResult(Values.ContainsKey((Name(keySelector), storeId)));

        Task SaveSettingOverridablePerStoreAsync<T, TPropType>(T settings, Expression<Func<T, TPropType>> keySelector,
            bool overrideForStore, int storeId)
        {
            var key = (Name(keySelector), storeId);
            if (overrideForStore || storeId == 0)
                Values[key] = keySelector.Compile()(settings);
            else
                Values.Remove(key);
            return Task.CompletedTask;
        }

        private static string Name(LambdaExpression keySelector) => ((MemberExpression)keySelector.Body).Member.Name;
    }

    public class SettingService : ISettingService;
}

namespace Nop.Services.Localization
{
    public interface ILocalizationService
    {
        static readonly Dictionary<string, string> Resources = new() { ["Admin.Common.Save"] = "Save" };

        Task AddOrUpdateLocaleResourceAsync(IDictionary<string, string> resources)
        {
            foreach (var (key, value) in resources)
                Resources[key] = value;
            return Task.CompletedTask;
        }
    }

    public class LocalizationService : ILocalizationService;
}

namespace Nop.Services.Plugins
{
    public abstract class BasePlugin
    {
        public virtual string GetConfigurationPageUrl() => null;

        public virtual Task InstallAsync() => Task.CompletedTask;
    }
}

namespace Nop.Web.Framework.Controllers
{
    public abstract class BasePluginController : Controller;
}

namespace Nop.Web.Framework.Models
{
    public record BaseNopModel;
}

namespace Nop.Web.Framework.Mvc.Razor
{
    public record LocalizedString(string Text)
    {
        public override string ToString() => Text;
    }

    public abstract class NopRazorPage<TModel> : RazorPage<TModel>
    {
        public LocalizedString T(string resourceKey) =>
            new(ILocalizationService.Resources.GetValueOrDefault(resourceKey, resourceKey));
    }
}

namespace Nop.Web.Framework.UI
{
    public interface INopHtmlHelper
    {
        void SetActiveMenuItemSystemName(string systemName) { }
    }

    public class NopHtmlHelper : INopHtmlHelper;

    [HtmlTargetElement("nop-label")]
    public class NopLabelTagHelper(IHtmlGenerator generator) : LabelTagHelper(generator)
    {
        public override Task ProcessAsync(TagHelperContext context, TagHelperOutput output)
        {
            output.TagName = "label";
            output.TagMode = TagMode.StartTagAndEndTag;
            return base.ProcessAsync(context, output);
        }
    }

    [HtmlTargetElement("nop-editor")]
    public class NopEditorTagHelper(IHtmlGenerator generator) : InputTagHelper(generator)
    {
        public override void Process(TagHelperContext context, TagHelperOutput output)
        {
            base.Process(context, output);
            output.TagName = "input";
        }
    }

    [HtmlTargetElement("nop-override-store-checkbox")]
    public class NopOverrideStoreCheckboxTagHelper(IHtmlGenerator generator) : NopEditorTagHelper(generator)
    {
        [HtmlAttributeName("asp-store-scope")]
        public int StoreScope { get; set; }

        public override void Process(TagHelperContext context, TagHelperOutput output)
        {
            if (StoreScope > 0)
                base.Process(context, output);
            else
                output.SuppressOutput();
        }
    }

    public class StoreScopeConfigurationViewComponent(IStoreContext storeContext) : ViewComponent
    {
        /// <summary>
        /// Emits only a hidden field carrying the scope, where nopCommerce renders a store selector
        /// for choosing it.
        /// </summary>
        public async Task<HtmlString> InvokeAsync() =>
            new($"<input type=\"hidden\" name=\"storeScope\" value=\"{await storeContext.GetActiveStoreScopeConfigurationAsync()}\" />");
    }
}
