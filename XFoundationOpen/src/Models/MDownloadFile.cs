/*
 * Records one download log entry: the account, nickname and time of the download, the revision, an
 * admission flag, a link ID, and the IP address and port. The three UI flags are kept out of JSON.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.CompilerServices;
using System.Text.Json.Serialization;

namespace XFoundationOpen.Models;

/// <summary>
/// ダウンロードログ
/// </summary>
public partial class MDownloadFile 
{
    [JsonIgnore]
    public bool Selectable { get; set; } = true;
    [JsonIgnore]
    public bool Editable { get; set; } = true;
    [JsonIgnore]
    public bool Cancelable { get; set; } = true;

    public DateTime? TimeAdd { get; set; }

    public string? NickName { get; set; }

    /// <summary>
    /// Held as a 32-bit int, not as text.
    /// </summary>
    public int IPAddress { get; set; }

    public int Port { get; set; }
    public long AccountID { get; set; }

    public long Revision { get; set; }

    public bool Admission { get; set; }

    public long ID { get; set; }

    public long DownloadOnlyOnceID { get; set; }
}
