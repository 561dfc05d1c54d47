// XFoundationOpen's browser functions, called by WasmApp and XComponent through IJSRuntime.
// A Blazor app loads this file as _content/XFoundationOpen/xfoundation.js.

function xfReadLocalStorage(key) {
    return window.localStorage.getItem(key);
}

function xfWriteLocalStorage(key, text) {
    window.localStorage.setItem(key, text);
}

function xfGoBack() {
    window.history.back();
}

// content is the file's bytes in base64.
function xfDownloadFile(filename, content) {
    const link = document.createElement("a");
    link.href = "data:application/octet-stream;base64," + content;
    link.download = filename;
    document.body.appendChild(link);
    link.click();
    link.remove();
}

function xfSetClipboardText(text) {
    return navigator.clipboard.writeText(text);
}

function xfGetClipboardText() {
    return navigator.clipboard.readText();
}

// level is a lower-cased ELogLevel name; "information" and "fatal" have no console method of
// their own.
function xfWriteConsole(level, message) {
    const method = { debug: "debug", trace: "trace", information: "info", warn: "warn", error: "error", fatal: "error" }[level];
    console[method || "log"](message);
}

function xfSetBrowserTitle(title) {
    document.title = title;
}
