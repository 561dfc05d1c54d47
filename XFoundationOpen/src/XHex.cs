/*
 * Converts between byte arrays and hex text: Encode writes two uppercase digits per byte and
 * Decode reads pairs back, so Decode(Encode(b)) returns the same bytes.
 */
using System;

namespace XFoundationOpen;

/// <summary>
/// 十六进制编/解码器
/// </summary>
public class XHex
{
    /// <summary>
    /// 将字节数组进行HEX编码
    /// </summary>
    public static string Encode(byte[] bytes)
    {
        if (bytes == null)
        {
            return string.Empty;
        }

        var sb = new System.Text.StringBuilder();
        foreach (var b in bytes)
        {
            // X2 pads to two digits, e.g. 0x0A gives "0A", keeping output exactly twice the byte
            // count.
            sb.AppendFormat("{0:X2}", b);
        }

        return sb.ToString();
    }

    /// <summary>
    /// 将一个字符格式的byte数组转换为真正的byte数组
    /// </summary>
    public static byte[] Decode(string hexString)
    {
        if (hexString == null)
        {
            return System.Array.Empty<byte>();
        }

        // Odd lengths cannot split into pairs; non-hex characters make Convert.ToByte throw
        // FormatException, while either letter case is accepted.
        if (hexString.Length % 2 != 0)
        {
            throw new System.ArgumentException(nameof(hexString));
        }

        var length = hexString.Length;
        byte[] dataBytes = new byte[length / 2];
        for (var i = 0; i < length; i += 2)
        {
            dataBytes[i / 2] = Convert.ToByte(hexString.Substring(i, 2), 16);
        }

        return dataBytes;
    }
}
