/*
 * Holds a downloadable file's metadata and bytes, with its hash and download addresses; the text,
 * byte and list members start empty rather than null.
 */
using System;
using System.Collections.Generic;
using System.Text.Json;
using System.Text.Json.Serialization;
using XFoundationOpen.BelvoTorTalk;

namespace XFoundationOpen.Models;

public partial class MDownloadFile
{
    public string Filename { get; set; } = string.Empty;
    public string Version { get; set; } = string.Empty;
    public bool Is64Bit { get; set; }
    public int FileSize { get; set; }
    public byte[] Content { get; set; } = [];
    public string FileHash { get; set; } = string.Empty;
    public List<string> DownloadUrls { get; set; } = [];
}
