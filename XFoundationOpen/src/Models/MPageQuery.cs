using System;
using System.Runtime.CompilerServices;
using System.Text.Json.Serialization;

namespace XFoundationOpen.Models;

/// <summary>
/// 一覧用入力項目
/// </summary>
public partial class MPageQuery
{
}
