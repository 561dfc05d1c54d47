/*
 * Formats numbers as money text with group separators and two decimals, e.g. 1234.5 becomes
 * "1,234.50".
 */
namespace XFoundationOpen;

public static class XFormatter
{
    public static string FormatMoney(this float v) => v.ToString("#,0.00");
    public static string FormatMoney(this double v) => v.ToString("#,0.00");
    public static string FormatMoney(this decimal v) => v.ToString("#,0.00");
}
