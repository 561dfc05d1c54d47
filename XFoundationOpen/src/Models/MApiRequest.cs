using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection.Metadata;
using System.Text;
using System.Text.Json.Serialization;

namespace XFoundationOpen.Models;

public partial class MApiRequest
{
#if DEBUG
    const string ApiToken = "<DEBUG_API_TOKEN>";
#else
    const string ApiToken = "<API_TOKEN>";
#endif

    static string pw(IEnumerable<string>? input)
    {
        if (input == null || input.Any(x => x == null))
            return "";

        var bytes = Encoding.UTF8.GetBytes(string.Concat(input));
        var hashba = System.Security.Cryptography.SHA256.HashData(bytes);

        return Convert.ToBase64String(hashba);
    }

    public MApiRequest(string token, string timestamp, object[] values)
    {
        Timestamp = timestamp;
        Values = values;
        var bin = string.Concat(token.Reverse());
        var ios = Values.Select(itm => $"{itm}").ToList();
        ios.Add(ApiToken);
        ios.Add(Timestamp);
        ios.Add(bin);
        Hash = pw(ios);
    }

    public bool Check(int? timeLimitCurrentTimestamp, string? token, bool diffErr)
    {
        try
        {
            var bin = string.Concat(token.Reverse());
            var ios = Values.Select(itm => $"{itm}").ToList();
            ios.Add(ApiToken);
            ios.Add(Timestamp);
            ios.Add(bin);
            var hs2= pw(ios);
            if (!System.Security.Cryptography.CryptographicOperations.FixedTimeEquals(Encoding.UTF8.GetBytes(hs2), Encoding.UTF8.GetBytes(Hash ?? "")))
            {
                if (diffErr)
                {
                    throw new Exception("options:sha");
                }
                return false;
            }
            if (timeLimitCurrentTimestamp != null)
            {
                var time = DateTime.ParseExact(Timestamp, "yyyyMMddHHmmssffff", System.Globalization.CultureInfo.CurrentCulture);
                var now = DateTime.Now;

                if (time < now.AddMilliseconds(-timeLimitCurrentTimestamp.Value) || now.AddMilliseconds(timeLimitCurrentTimestamp.Value) < time)
                    throw new Exception("options:time");
            }
            return true;
        }
        catch (Exception ex)
        {
            if (diffErr)
                throw ex;
            return false;
        }
    }

    public string Timestamp { get; set; }

    public object[] Values { get; set; }

    public string Hash { get; set; }
}

public partial class MLoginTokenRequest
{
    public long CompanyID { get; set; }

    public long AccountID { get; set; }

    [JsonIgnore]
    public string? Password { get; set; }
    public string HashedPassword { get; set; }
}
