/*
 * Converts enum values to numbers, display text and lookup collections, and parses arbitrary
 * objects back into enum members. Display text comes from GetText, which reads a member's
 * DescriptionAttribute and falls back to its name. Every dictionary, list and flag helper builds
 * on GetText. The typed dictionary builders first collect all members through their Exclude
 * variant and then filter to the requested values. Parse is the strict core, while TryParse and
 * ParseOrDefault wrap it and use EnsureType to produce a fallback member.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Reflection;
using XFoundationOpen.UIModels;

namespace XFoundationOpen;

public static class XEnum
{
    /// <summary>
    /// Goes through Int64 and then narrows, so only enums whose numbers fit in a short keep their
    /// value here, just as ToInteger needs them to fit in an int.
    /// </summary>
    public static short ToShort(this System.Enum enumValue)
    {
        return (short)Convert.ToInt64(enumValue);
    }

    public static int ToInteger(this System.Enum enumValue)
    {
        return (int)Convert.ToInt64(enumValue);
    }

    /// <summary>
    /// For a ulong-based enum whose value is above long.MaxValue, Convert.ToInt64 throws
    /// OverflowException, and every narrower helper fails the same way.
    /// </summary>
    public static long ToLong(this System.Enum enumValue)
    {
        return Convert.ToInt64(enumValue);
    }

    /// <summary>
    ///     获取此枚举实例使用了Flag机制的枚举文本
    /// </summary>
    public static List<string> GetFlagText(this System.Enum vEnum)
    {
        // Tests every defined member with HasFlag, so a member valued 0 is always included; e.g.
        // flags None=0, A=1, B=2 with value A|B yields the texts of None, A and B, in GetValues
        // order.
        var vRst = new List<string>();
        var vTypes = System.Enum.GetValues(vEnum.GetType());
        foreach (System.Enum vType in vTypes)
            if (vEnum.HasFlag(vType))
                vRst.Add(vType.GetText());

        return vRst;
    }

    public static string GetText(this System.Enum eValue)
    {
        try
        {
            // Looks the member up by name; a combined flags value ("A, B") or an undefined number
            // ("7") has no matching field, so the final line returns that text itself.
            var field = eValue.GetType().GetField(eValue.ToString());
            if (field != null)
            {
                var customAttributes = field.GetCustomAttributes(typeof(DescriptionAttribute), false) as DescriptionAttribute[];
#pragma warning disable CS8603 // 可能返回 null 引用。
                // Only the first DescriptionAttribute counts; a member without one shows its name.
                return customAttributes is not { Length: > 0 } ? eValue.ToString() : customAttributes[0].Description;
#pragma warning restore CS8603 // 可能返回 null 引用。
            }
        }
        catch (System.Exception)
        {
        }

        return eValue.ToString();
    }

    public static string GetText<T>(object? value, string defText = "")
        where T : System.Enum
    {
        // An instance of T goes straight to the extension overload; anything else is parsed from
        // its text, then converted with ChangeType.
        if (value is T o)
        {
            return GetText(o);
        }

        // A null value throws on value.ToString() and lands in the catch, returning defText. An
        // undefined number text such as "5" still parses here and yields the text "5".
        try
        {
            if (
                System.Enum.TryParse(typeof(T), value.ToString(), out object res)
                && res is T eResult
            )
            {
                return eResult.GetText() ?? string.Empty;
            }

            return GetText((T)Convert.ChangeType(value, typeof(T)));
        }
        catch (System.Exception)
        {
            return defText;
        }
    }

    /// <summary>
    /// 将枚举转换为键值对字典，所有值
    /// </summary>
    public static Dictionary<T, string> ToDictionary<T>(params T[] onlyValues) where T : System.Enum
    {
        // Keeps only the requested members, in the order given; a value that is not a defined
        // member is skipped, and a value requested twice makes Add throw.
        var dic = ToDictionaryExclude<T>();
        if (onlyValues is { Length: > 0 })
        {
            var dicRes = new Dictionary<T, string>();
            foreach (var v in onlyValues)
            {
                if (dic.ContainsKey(v))
                {
                    dicRes.Add(v, dic[v]);
                }
            }
            return dicRes;
        }

        return dic;
    }

    public static List<MEnumItem<T>> ToList<T>(params System.Enum[] onlyValues)
         where T : System.Enum
    {
        List<MEnumItem<T>> list = new();
        var enumDic = ToDictionaryExclude<T>();
        foreach (var key in enumDic.Keys)
        {
            // onlyValues is compared by number, so it may hold members of another enum type; an
            // empty list keeps every member.
            if (onlyValues is { Length: > 0 } && !onlyValues.Any(v => v.ToLong() == key.ToLong()))
            {
                continue;
            }
            list.Add(new MEnumItem<T>()
            {
                Value = key,
                Title = enumDic[key]
            });
        }

        return list;
    }

    public static ObservableCollection<MEnumItem<T>> ToCollection<T>(params System.Enum[] onlyValues)
         where T : System.Enum
    {
        var list = new ObservableCollection<MEnumItem<T>>();
        // Fills a new collection on each call from ToList, so it has the same filtering and order.
        ToList<T>(onlyValues).ForEach(m => list.Add(m));
        return list;
    }

    public static Dictionary<string, string> ToStringDictionaryWithAll<T>(Type eList
        , string textForAll = "(全部)"
        ) where T : System.Enum
    {
        // Passes "0" as the all-entry key, so a member whose value is 0 is left out; an empty
        // textForAll adds no all entry, and the zero member then stays.
        return ToStringDictionary<T>("0", textForAll, Array.Empty<T>());
    }

    /// <summary>
    /// 将枚举转换为键值对字典，所有值
    /// </summary>
    public static Dictionary<string, string> ToStringDictionary<T>(
        string? allKey = null,
        string? allValue = null,
        params T[] onlyValues
        ) where T : System.Enum
    {
        var dic = new Dictionary<string, string>();
        // The "all" entry is only added when both key and value are non-empty, and it is added
        // first. If allKey equals a member's numeric text, the "all" entry keeps that key.
        if (!string.IsNullOrEmpty(allKey) && !string.IsNullOrEmpty(allValue))
        {
            dic.Add(allKey, allValue);
        }

        // Keys are the decimal number text, e.g. a member Done = 3 gives the key "3"; TryAdd keeps
        // the first text when two members share a number.
        foreach (T enumValue in System.Enum.GetValues(typeof(T)))
        {
            if (onlyValues is { Length: > 0 })
            {
                if (onlyValues.Any(v => v.ToLong() == enumValue.ToLong()))
                {
                    dic.TryAdd(enumValue.ToLong().ToString(), enumValue.GetText());
                }
            }
            else
            {
                dic.TryAdd(enumValue.ToLong().ToString(), enumValue.GetText());
            }
        }

        return dic;
    }

    public static Dictionary<T, string> ToDictionaryExclude<T>(params System.Enum[] excludeValues) where T : System.Enum
    {
        var dic = new Dictionary<T, string>();
        foreach (T enumValue in System.Enum.GetValues(typeof(T)))
        {
            // Exclusion compares by number, so an exclude value from any enum type removes the
            // member with the same number. Add throws if two members of T share a value.
            if (!excludeValues.Any(e => e.ToLong() == enumValue.ToLong()))
            {
                dic.Add(enumValue, enumValue.GetText());
            }
        }

        return dic;
    }

    public static Dictionary<short, string> ToShortDictionary<T>(params T[] onlyValues) where T : System.Enum
    {
        var dic = ToShortDictionaryExclude<T>();
        if (onlyValues is { Length: > 0 })
        {
            var dicRes = new Dictionary<short, string>();
            foreach (var v in onlyValues)
            {
                var i = v.ToShort();
                if (dic.ContainsKey(i))
                {
                    dicRes.Add(i, dic[i]);
                }
            }

            return dicRes;
        }

        return dic;
    }

    public static Dictionary<short, string> ToShortDictionaryExclude<T>(params System.Enum[] excludeValues) where T : System.Enum
    {
        var dic = new Dictionary<short, string>();
        foreach (T enumValue in System.Enum.GetValues(typeof(T)))
        {
            // Both exclusion and keys use the narrowed short, so matching happens on that value.
            if (!excludeValues.Any(e => e.ToShort() == enumValue.ToShort()))
            {
                dic.Add(enumValue.ToShort(), enumValue.GetText());
            }
        }

        return dic;
    }

    public static Dictionary<int, string> ToIntDictionary<T>(params T[] onlyValues) where T : System.Enum
    {
        var dic = ToIntDictionaryExclude<T>();
        if (onlyValues is { Length: > 0 })
        {
            var dicRes = new Dictionary<int, string>();
            foreach (var v in onlyValues)
            {
                var i = v.ToInteger();
                if (dic.ContainsKey(i))
                {
                    dicRes.Add(i, dic[i]);
                }
            }

            return dicRes;
        }

        return dic;
    }

    public static Dictionary<int, string> ToIntDictionaryExclude<T>(params System.Enum[] excludeValues) where T : System.Enum
    {
        var dic = new Dictionary<int, string>();
        foreach (T enumValue in System.Enum.GetValues(typeof(T)))
        {
            if (!excludeValues.Any(e => e.ToInteger() == enumValue.ToInteger()))
            {
                dic.Add(enumValue.ToInteger(), enumValue.GetText());
            }
        }

        return dic;
    }

    public static Dictionary<long, string> ToLongDictionary<T>(params T[] onlyValues) where T : System.Enum
    {
        var dic = ToLongDictionaryExclude<T>();
        if (onlyValues is { Length: > 0 })
        {
            var dicRes = new Dictionary<long, string>();
            foreach (var v in onlyValues)
            {
                var i = v.ToLong();
                if (dic.ContainsKey(i))
                {
                    dicRes.Add(i, dic[i]);
                }
            }

            return dicRes;
        }

        return dic;
    }

    public static Dictionary<long, string> ToLongDictionaryExclude<T>(params System.Enum[] excludeValues) where T : System.Enum
    {
        var dic = new Dictionary<long, string>();
        foreach (T enumValue in System.Enum.GetValues(typeof(T)))
        {
            if (!excludeValues.Any(e => e.ToLong() == enumValue.ToLong()))
            {
                dic.Add(enumValue.ToLong(), enumValue.GetText());
            }
        }

        return dic;
    }

    public static E EnsureType<E>([AllowNull]object? v, E defEnum = default)
        where E : System.Enum
    {
        // An enum with no members has nothing to fall back to, so it throws.
        var enums = System.Enum.GetValues(typeof(E));
        if (enums.Length == 0)
        {
            throw new XFoundationOpen.Exceptions.XException($"No enum item defined for '{typeof(E)}'");
        }

        // defEnum is matched against member names; an enum's default 0 with no zero member matches
        // no name, so the fallback becomes the first value in GetValues order, e.g. {A=1, B=2}
        // falls back to A.
        bool hasDefEnum = false;
        foreach (var e in enums)
        {
            if (defEnum?.ToString() == e.ToString())
            {
                hasDefEnum = true;
            }
        }
        if (!hasDefEnum)
        {
            defEnum = (E)enums.GetValue(0);
        }

        if (v == null)
        {
            return defEnum;
        }
        else
        {
            // Enum inputs of any type match by number; other inputs match only by case-insensitive
            // name, so the int 2 or the text "2" returns the fallback rather than member 2.
            if (v is System.Enum)
            {
                var number = Convert.ToInt64(v);
                foreach (E e in enums)
                {
                    if (number == e.ToLong())
                    {
                        return e;
                    }
                }
            }
            else
            {
                var name = v.ToString().ToLower();
                foreach (E e in enums)
                {
                    if (name == e.ToString().ToLower())
                    {
                        return e;
                    }
                }
            }
            return defEnum;
        }
    }

    public static V EnsureValue<E, V>(V v, E defEnum = default)
        where E : System.Enum
        where V : struct
    {
        // Returns v converted back to V when its number is a defined member, else defEnum
        // converted to V; e.g. E {A=1, B=2}, v=5 and no defEnum gives 0.
        var number = Convert.ToInt64(v);
        var enums = System.Enum.GetValues(typeof(E));
        foreach (E e in enums)
        {
            if (number == e.ToLong())
            {
                return (V)Convert.ChangeType(e, typeof(V));
            }
        }
        return (V)Convert.ChangeType(defEnum, typeof(V));
    }

    public static (short value, string text) GetShortValueText(System.Enum e)
    {
        return (e.ToShort(), e.GetText());
    }

    public static (int value, string text) GetIntValueText(System.Enum e)
    {
        return (e.ToInteger(), e.GetText());
    }

    public static (long value, string text) GetLongValueText(System.Enum e)
    {
        return (e.ToLong(), e.GetText());
    }

    public static bool TryParse<E>(object o, out E result, E defEnum = default, bool ignoreCase = true)
        where E : System.Enum
    {
        // Sets the out value before parsing, so a failed parse still leaves a defined member:
        // defEnum if it names a member, else the first member.
        result = EnsureType<E>(defEnum);
        try
        {
            result = Parse<E>(o, ignoreCase);
            return true;
        }
        catch
        {
            // Any Parse failure, including a null o, reports false instead of throwing.
            return false;
        }
    }

    public static E ParseOrDefault<E>(object o, E defEnum = default, bool ignoreCase = true)
        where E : System.Enum
    {
        try
        {
            var res = Parse<E>(o, ignoreCase);
            return res;
        }
        catch
        {
            return EnsureType<E>(defEnum);
        }
    }

    public static E Parse<E>(object o, bool ignoreCase = true)
        where E : System.Enum
    {
        if (o == null)
        {
            throw new System.ArgumentNullException(nameof(o));
        }

        var valueText = o?.ToString() ?? string.Empty;
        // Each member is tried first by its exact decimal number text and then by name, so "2" and
        // "B" both find B = 2, while "02" or " 2" match nothing.
        foreach (E e in System.Enum.GetValues(typeof(E)))
        {
            if (e.ToLong().ToString() == valueText)
            {
                return e;
            }
            if (ignoreCase)
            {
                if (e.ToString().ToLower() == valueText.ToLower())
                {
                    return e;
                }
            }
            else
            {
                if (e.ToString() == valueText)
                {
                    return e;
                }
            }
        }
        // No member matched; TryParse and ParseOrDefault catch this.
        throw new System.ApplicationException($"Cannot convert object '{o}' to enum type '{typeof(E)}'");
    }
}
