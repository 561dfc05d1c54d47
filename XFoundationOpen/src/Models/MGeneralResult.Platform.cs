/*
 * An API response that carries one text and one time.
 */
using System;

namespace XFoundationOpen.Models;

public partial class MGeneralResult: MApiResponseBase
{
    public string Text { get; set; } = string.Empty;

    public DateTime Time { get; set; }
}
