/*
 * Base for Blazor components. It adds a ready flag and helpers for query strings, navigation,
 * browser JavaScript calls, clipboard, local storage, console logging and page titles. Navigation
 * and JavaScript access come from the active layout of WasmApp.Instance rather than injected
 * services, so they depend on that layout being set. Most browser features are single named
 * JavaScript functions reached through CallJs. Going back and console writes are started on
 * background tasks and not awaited.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Text.Json;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.JSInterop;
using XFoundationOpen.EnumDefine;
using XFoundationOpen.BelvoTorTalk;
using XFoundationOpen.LogSystem;
using XFoundationOpen.Models;

namespace XFoundationOpen.Web;

/// <summary>
/// 基础客户端组件类。继承自<see cref="ComponentBase"/>，并扩展出常用的网站功能方法。
/// </summary>
/// <remarks>
/// + 增加了<see cref="IsReady"/>属性，以判断初始化是否完成。
/// + 增加了方法，以方便获取查询字符串、导出文件、切换页面、异步通讯、本地储存等对网站开发非常有用的常规方法。
/// + 增加了<see cref="CreateService{TService}"/>方法，以方便生成服务接口代理。
/// </remarks>
public class XComponent : ComponentBase
{
    /// <summary>
    /// 是否就绪。
    /// </summary>
    public bool IsReady { get; set; } = false;

    /// <summary>
    /// 组件初始化完成后，触发此事件。
    /// </summary>
    protected override async Task OnInitializedAsync()
    {
        // Runs the sync hook, then the async hook, and sets IsReady only after both finish; if
        // either throws, IsReady stays false.
        await base.OnInitializedAsync();
        OnReady();
        await OnReadyAsync();
        IsReady = true;
    }

    /// <summary>
    /// 组件就绪后，触发此方法。
    /// </summary>
    protected virtual void OnReady()
    {
    }

    /// <summary>
    /// 异步方案，组件就绪后，触发此方法。
    /// </summary>
    protected virtual async Task OnReadyAsync()
    {
        // The default completes at once, so overrides need not call it.
        await Task.Delay(0);
    }

    /// <summary>
    /// 导航管理器。
    /// </summary>
    protected NavigationManager? NavigationManager => WasmApp.Instance.ActiveLayout.NavigationManager;

    /// <summary>
    /// JavaScript 执行接口。
    /// </summary>
    protected IJSRuntime? JsRuntime => WasmApp.Instance.ActiveLayout.JsRuntime;

    /// <summary>
    /// 切换页面。
    /// </summary>
    /// <param name="pageUrl">页面URL。</param>
    protected void Navigate(string pageUrl)
    {
        // Does nothing when the active layout has no navigation manager.
        NavigationManager?.NavigateTo(pageUrl);
    }

    /// <summary>
    /// 回退一次页面切换。
    /// </summary>
    protected void NavigateGoBack()
    {
        // Started and not awaited, so this method returns before the browser goes back.
        Task.Run(async () =>
        {
            await CallJs("xfGoBack");
        });
    }

    /// <summary>
    /// 获取参数的值。
    /// </summary>
    /// <param name="key">参数名。</param>
    /// <param name="defValue">缺省值。</param>
    protected string Query(string key, string defValue = "")
    {
        // Any failure, such as a null NavigationManager or a bad URI, is swallowed and defValue is
        // returned.
        try
        {
            var uri = NavigationManager.ToAbsoluteUri(NavigationManager.Uri);
            if (ParseQuery(uri.Query).TryGetValue(key, out string? stringValue))
            {
                if (stringValue != null)
                {
                    return stringValue;
                }
            }
        }
        catch
        {
        }

        return defValue;
    }

    /// <summary>
    /// 获取参数的值。
    /// </summary>
    /// <param name="key">参数名。</param>
    /// <param name="defValue">缺省值。</param>
    protected V Query<V>(string key, V defValue = default) where V : struct
    {
        try
        {
            // A missing key yields "", which fails to convert for numeric types and falls back to
            // defValue. Example: with ?page=3, Query<int>("page") gives 3; with ?page=abc it gives
            // defValue.
            return (V)Convert.ChangeType(Query(key, ""), typeof(V));
        }
        catch
        {
        }

        return defValue;
    }

    /// <summary>
    /// 分析查询字符串，输出参数集合。
    /// </summary>
    /// <param name="queryString">查询参数字符串。</param>
    /// <returns></returns>
    protected Dictionary<string, string> ParseQuery(string queryString)
    {
        var kvc = new Dictionary<string, string>();

        if (!string.IsNullOrEmpty(queryString))
        {
            // Splitting on both '?' and '&' accepts a query with its leading question mark.
            // Example: "?a=1&b=x%20y&=z&c" gives a="1" and b="x y"; "=z" (empty name) and "c" (no
            // '=') are dropped.
            foreach (var piece in queryString.Split("?&".ToCharArray(), StringSplitOptions.RemoveEmptyEntries))
            {
                var p = piece.IndexOf("=");
                if (p > 0)
                {
                    // Split at the first '=', so "a=b=c" gives a="b=c". Only the value is
                    // URL-decoded, the name is used as written, and a repeated name keeps its last
                    // value.
                    kvc[piece.Substring(0, p)] = WebUtility.UrlDecode(piece.Substring(p + 1));
                }
            }
        }

        return kvc;
    }

    /// <summary>
    /// 将字节数据导出成文件。
    /// </summary>
    /// <param name="filename">文件名。最终显示给用户的文件名。</param>
    /// <param name="fileContent">字节数据。要导出的内容。</param>
    protected async Task DownloadFile(string filename, byte[] fileContent)
    {
        // 呼叫函数
        await CallJs("xfDownloadFile", filename, Convert.ToBase64String(fileContent));
    }

    /// <summary>
    /// 将一段文字写入用户剪切板。
    /// </summary>
    /// <param name="text">要写入的文字。</param>
    protected async Task SetClipboardText(string text)
    {
        // 呼叫函数
        await CallJs("xfSetClipboardText", text);
    }

    /// <summary>
    /// 从剪切板中装载一段文字。
    /// </summary>
    /// <returns>装载的文字。</returns>
    protected async Task<string> GetClipboardText()
    {
        return await CallJs<string>("xfGetClipboardText");
    }

    /// <summary>
    /// 呼叫JavaScript函数。
    /// </summary>
    /// <param name="funcName">函数名。</param>
    /// <param name="args">参数列表。</param>
    protected async Task CallJs(string funcName, params object?[] args)
    {
        await WasmApp.Instance.CallJs(funcName, args);
    }

    /// <summary>
    /// 呼叫JavaScript函数。
    /// </summary>
    /// <param name="funcName">函数名。</param>
    /// <param name="args">参数列表。</param>
    protected async Task<T> CallJs<T>(string funcName, params object?[] args)
    {
        return await WasmApp.Instance.CallJs<T>(funcName, args);
    }

    /// <summary>
    /// 从本地储存中读取内容。
    /// </summary>
    /// <param name="key">储存键。</param>
    /// <returns>读取到的内容。</returns>
    protected async Task<string> ReadLocalStorage(string key)
    {
        return await CallJs<string>("xfReadLocalStorage", key);
    }

    /// <summary>
    /// 向本地储存中写入内容。
    /// </summary>
    /// <param name="key">储存键。</param>
    /// <param name="text">要向本地储存中写入的内容。</param>
    protected async Task WriteLocalStorage(string key, string text)
    {
        await CallJs("xfWriteLocalStorage", key, text);
    }

    /// <summary>
    /// 向JavaScript Console中输出信息。级别：调试。
    /// </summary>
    /// <param name="message">消息内容。</param>
    public void Debug(object message)
    {
        WriteConsole(ELogLevel.Debug, message);
    }

    /// <summary>
    /// 向JavaScript Console中输出信息。级别：追踪。
    /// </summary>
    /// <param name="message">消息内容。</param>
    public void Trace(object message)
    {
        WriteConsole(ELogLevel.Trace, message);
    }

    /// <summary>
    /// 向JavaScript Console中输出信息。级别：通告。
    /// </summary>
    /// <param name="message">消息内容。</param>
    public void Info(object message)
    {
        WriteConsole(ELogLevel.Information, message);
    }

    /// <summary>
    /// 向JavaScript Console中输出信息。级别：警告。
    /// </summary>
    /// <param name="message">消息内容。</param>
    public void Warn(object message)
    {
        WriteConsole(ELogLevel.Warn, message);
    }

    /// <summary>
    /// 向JavaScript Console中输出信息。级别：错误。
    /// </summary>
    /// <param name="message">消息内容。</param>
    public void Error(object message)
    {
        WriteConsole(ELogLevel.Error, message);
    }

    /// <summary>
    /// Runs on a background task without awaiting the JavaScript call. The level name is
    /// lower-cased, e.g. ELogLevel.Warn becomes "warn", and a null message is sent as
    /// "&lt;null&gt;".
    /// </summary>
    private void WriteConsole(ELogLevel level, object message)
    {
        Task.Run(() =>
        {
            try
            {
                JsRuntime?.InvokeVoidAsync("xfWriteConsole", level.ToString().ToLower(), message?.ToString() ?? "<null>");
            }
            catch { }
        });
    }

    /// <summary>
    /// 设置页面标题栏信息。
    /// </summary>
    /// <param name="title">页面标题。</param>
    /// <param name="subtitle">页面副标题。</param>
    /// <param name="setBrowserTitle">是否将标题和副标题组合成浏览器标题。</param>
    public void SetPageTitle(string title, string subtitle = "", bool setBrowserTitle = false)
    {
        // The header is updated only when the app's PageHeader is a PageHeader; otherwise only the
        // browser title changes, if requested.
        if (WasmApp.Instance.PageHeader is PageHeader header)
        {
            header.Title = title;
            header.Subtitle = subtitle;
            header.RefreshComponent();
        }

        if (setBrowserTitle)
        {
            // Not awaited; the call is started and the method returns at once.
            JsRuntime?.InvokeVoidAsync("xfSetBrowserTitle", title ?? string.Empty);
        }
    }

    /// <summary>
    /// 刷新当前组件。
    /// </summary>
    public void RefreshComponent()
    {
        // StateHasChanged queues a re-render of this component.
        this.StateHasChanged();
    }

    /// <summary>
    /// 创建<typeparamref name="TService"/>接口的调用代理。
    /// </summary>
    /// <typeparam name="TService">接口类型</typeparam>
    /// <returns>调用代理</returns>
    protected static TService CreateService<TService>()
    {
        // Static, so it needs no instance; building the proxy is left to the shared
        // ApiServiceFactory.
        return ApiServiceFactory.Instance.CreateServiceProxy<TService>();
    }
}
