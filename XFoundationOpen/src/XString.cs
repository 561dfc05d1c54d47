/*
 * Static string helpers: length clamping and checks, ASCII letter and digit tests, cryptographic
 * random strings, line splitting, masking and repetition, and URI or web-path joining.
 * CombineWebPath and AppendQueryString build the request URLs used by WebApiClient, while
 * CombineUri joins addresses through System.Uri resolution.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;

namespace XFoundationOpen
{
public class XString
{
    /// <summary>
    /// Null or empty input is replaced by defaultValue, or by empty text if that is null, before
    /// truncation, so the default is clipped too; a maxLen of zero or less means no limit. Example:
    /// ("abcdef", 3) gives "abc".
    /// </summary>
    public static string NotNullMaxLen(string source, int maxLen = -1, string defaultValue = "")
    {
        if (string.IsNullOrEmpty(source))
        {
            source = defaultValue ?? string.Empty;
        }
        
        if (maxLen > 0)
        {
            if (source.Length > maxLen)
            {
                return source.Substring(0, maxLen);
            }
        }
        return source;
    }
    
    public static bool IsAlpha(char c)
    {
        // ASCII letters only; accented and other non-ASCII letters return false.
        return ('A' <= c && c <= 'Z') || ('a' <= c && c <= 'z');
    }

    public static bool IsAlpha(string text)
    {
        // Null or empty text is not alphabetic; IsDigit and IsAlphaOrDigit treat empty input the
        // same way.
        if (string.IsNullOrEmpty(text))
        {
            return false;
        }

        foreach (var c in text.ToCharArray())
        {
            if (!IsAlpha(c))
            {
                return false;
            }
        }
        return true;
    }

    public static bool IsDigit(char c)
    {
        return '0' <= c && c <= '9';
    }

    public static bool IsDigit(string text)
    {
        if (string.IsNullOrEmpty(text))
        {
            return false;
        }

        foreach (var c in text.ToCharArray())
        {
            if (!IsDigit(c))
            {
                return false;
            }
        }
        return true;
    }

    public static bool IsAlphaOrDigit(char c)
    {
        return IsAlpha(c) || IsDigit(c);
    }

    public static bool IsAlphaOrDigit(string text)
    {
        if (string.IsNullOrEmpty(text))
        {
            return false;
        }

        foreach (var c in text.ToCharArray())
        {
            if (!IsAlphaOrDigit(c))
            {
                return false;
            }
        }
        return true;
    }
    
    /// <summary>
    /// 检查长度
    /// </summary>
    /// <param name="text"></param>
    /// <param name="min">最小长度，小于0表示不设下限</param>
    /// <param name="max">最大长度，小于0表示不设上限</param>
    /// <returns></returns>
    public static bool LengthInRange(string text, int min = -1, int max = -1)
    {
        // Null is out of range even when both bounds are disabled.
        if (text == null)
        {
            return false;
        }

        if (min >= 0)
        {
            if (text.Length < min)
            {
                return false;
            }
        }

        if (max >= 0)
        {
            if (text.Length > max)
            {
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// Each character comes from the cryptographic RandomNumberGenerator. The allowed length is 1
    /// to 1,000,000,000 characters, and at least one character class must be enabled.
    /// </summary>
    public static string GenerateRandomString(int length, bool digit = true, bool upperLetter = true, bool lowerLetter = true)
    {
        if (length < 1 || length > 1000000000)
        {
            throw new ArgumentOutOfRangeException("length");
        }

        if (!digit && !upperLetter && !lowerLetter)
        {
            throw new ArgumentException("At least one character class must be enabled");
        }

        var result = new StringBuilder();
        var characters = "0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz";
        
        // Draws from all 62 characters and discards draws that fall in a disabled class, so every
        // enabled character stays equally likely; with digits only, about 10 of every 62 draws are
        // kept.
        while (result.Length != length)
        {            
            var rInt = RandomNumberGenerator.GetInt32(10 + 26 + 26);
            if (rInt < 10)
            {
                if (digit)
                {
                    result.Append(characters[rInt]);
                }
            }
            else if (rInt < 10 + 26)
            {
                if (upperLetter)
                {
                    result.Append(characters[rInt]);
                }
            }
            else if (lowerLetter)
            {
                result.Append(characters[rInt]);
            }
        }

        return result.ToString();
    }

    public static string[] ToLines(string source) 
    {
        if (source == null)
        {
            return new string[0];
        }

        // CRLF is listed first so it splits once; a trailing newline yields a final empty element,
        // e.g. "a\r\nb\n" gives ["a", "b", ""].
        return Regex.Split(source, "\r\n|\r|\n");
    }

    public static string Mask(string source, int keepHeadCharsCount = 0, int keepTailCharsCount = 0, char maskChar = '*')
    {
        if (string.IsNullOrEmpty(source))
        {
            return string.Empty;
        }

        // Returned unchanged when the kept parts cover the whole text, e.g. Mask("abcd", 2, 2) is
        // "abcd"; otherwise Mask("13812345678", 3, 4) gives "138****5678".
        if (keepHeadCharsCount + keepTailCharsCount >= source.Length)
        {
            return source;
        }

        var head = source.Substring(0, keepHeadCharsCount);
        var tail = source.Substring(source.Length - keepTailCharsCount, keepTailCharsCount);
        var maskLen = source.Length - keepHeadCharsCount - keepTailCharsCount;
        return head + Repeat(maskChar, maskLen) + tail;
    }

    public static string Repeat(char c, int n)
    {
        return Repeat(new string(new char[] { c }), n);
    }

    public static string Repeat(string s, int n)
    {
        // Pads n placeholder 'X' characters and replaces each one with s, e.g. ("ab", 3) goes to
        // "XXX" and then to "ababab".
        return "".PadLeft(n, 'X').Replace("X", s);
    }

    /// <summary>
    /// 当path和queryString中有中文时，会被自动编码，请知悉
    /// </summary>
    /// <param name="baseUri"></param>
    /// <param name="path"></param>
    /// <param name="queryString"></param>
    /// <returns></returns>
    public static Uri CombineUri(string baseUri, string path = "", string queryString = "")
    {
        var temp = new Uri(new Uri(baseUri), path);
        queryString = queryString.Trim();
        if (!string.IsNullOrEmpty(queryString))
        {
            if (string.IsNullOrEmpty(temp.Query))
            {
                if (!queryString.StartsWith("?"))
                {
                    queryString = "?" + queryString;
                }
            }
            else
            {
                if (!queryString.StartsWith("&"))
                {
                    queryString = "&" + queryString;
                }
                // An existing query is kept in front: path "b?x=1" plus "y=2" becomes "?x=1&y=2",
                // and resolving that against temp replaces its query with the merged one.
                queryString = temp.Query + queryString;
            }
            return new Uri(temp, queryString);
        } 
        else
        {
            return temp;
        }
    }

    /// <summary>
    /// 当path和queryString中有中文时，会被自动编码，请知悉
    /// </summary>
    /// <param name="baseUri"></param>
    /// <param name="path"></param>
    /// <param name="queryString"></param>
    /// <returns></returns>
    public static string CombineUriToString(string baseUri, string path = "", string queryString = "")
    {
        return CombineUri(baseUri, path, queryString).ToString();
    }

    public static string CombineWebPath(params string[] path)
    {
        List<string> paths = new List<string>();
        foreach (var item in path)
        {                
            // Slashes and backslashes are trimmed from both ends and empty pieces are dropped,
            // e.g. ("api/", "/v1/", "", "user") gives "api/v1/user" with no leading slash.
            var temp = item.Trim("/\\".ToCharArray());
            if (!string.IsNullOrEmpty(temp))
            {
                paths.Add(temp);
            }
        }
        return string.Join("/", paths.ToArray());
    }

    public static string AppendQueryString(string path, params string[] queryStrings)
    {
        // A '?' already present switches the separator to '&'; each non-empty part has leading and
        // trailing '?' and '&' trimmed, e.g. ("a/b", "x=1", "?y=2") gives "a/b?x=1&y=2".
        bool hasQueryMarks = path.IndexOf("?") >= 0;
        foreach (var queryString in queryStrings)
        {
            if (!string.IsNullOrEmpty(queryString)) 
            {
                path += ((hasQueryMarks ? "&" : "?") + queryString.Trim("?&".ToArray()));
                hasQueryMarks = true;
            }
        }
        return path;
    }

}
}
