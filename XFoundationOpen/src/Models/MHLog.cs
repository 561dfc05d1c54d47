/*
 * Holds one history log row: log time, company and account IDs, two integer type codes, connection
 * text, three extra info texts, remarks, and a numeric IP address and port. Its three UI flags
 * stay out of JSON and start as true.
 */
using System;
using System.Runtime.CompilerServices;
using System.Text.Json.Serialization;

namespace XFoundationOpen.Models;

public partial class MHLog
{
    [JsonIgnore]
    public bool Selectable { get; set; } = true;
    [JsonIgnore]
    public bool Editable { get; set; } = true;
    [JsonIgnore]
    public bool Cancelable { get; set; } = true;

    public DateTime TimeLog { get; set; }

    public long CompanyID { get; set; }

    public long AccountID { get; set; }

    public int PackageType { get; set; }

    public int OpeType { get; set; }

    public string? ConnectionInfo { get; set; }

    public string? AddInfo1 { get; set; }

    public string? AddInfo2 { get; set; }

    public string? AddInfo3 { get; set; }

    public string? Remarks { get; set; }

    public int IPAddress { get; set; }

    public int Port { get; set; }
}
