/*
 * Copies and normalises plain model objects by reflecting over their public properties.
 * Defaultlize fills null strings with empty text and replaces early or unset DateTime values with
 * XTime.DbNullDateTime. CreateDefaultlized builds a new instance and passes it through
 * Defaultlize. Copy matches properties by case-insensitive name and assigns values of equal type
 * directly. Any other pair is converted, and pairs that involve an enum go through
 * ConvertEnumValue first; the generic Copy, CopyNotNull, CopyMany and AsList all build on this
 * object-to-object Copy.
 */
using System.Reflection;
using XFoundationOpen.Models;

namespace XFoundationOpen;

public static class XModel
{
    public static T CreateDefaultlized<T>() where T : class
    {
        // T needs a public parameterless constructor or Activator throws; the new object is
        // normalised in place and that same instance is returned.
        var model = Activator.CreateInstance<T>();
        return (T)Defaultlize(model);
    }

    private static readonly Type stringType = typeof(string);
    private static readonly Type dateType = typeof(DateTime);

    /// <summary>
    /// 将模型的字符串属性和日期属性进行缺省化处理，字符串默认为空值，日期类型如果为NULL，则转换为数据库最小日期(DbNullDate)
    /// </summary>
    public static object Defaultlize(object o)
    {
        // Only properties that can be both read and written are changed, and only when the
        // declared type is exactly string or DateTime, so a DateTime? property is left as it is.
        var ps = o.GetType().GetProperties();
        bool HasSetAndGet(PropertyInfo p) => p.CanWrite && p.CanRead;
        foreach (var p in ps)
        {
            //处理字符串属性
            if (p.PropertyType == stringType && HasSetAndGet(p))
            {
                var text = (string?)p.GetValue(o);
                if (text is null)
                {
                    p.SetValue(o, string.Empty);
                }
            }
            //处理日期属性
            else if (p.PropertyType == dateType && HasSetAndGet(p))
            {
                var date = (DateTime?)p.GetValue(o);
                if (date.HasValue)
                {
                    var year = date?.Year;
                    // A DateTime property never reads back as null, so this check always passes.
                    // Any date in or before the DbNullDate year, including default(DateTime), is
                    // replaced with DbNullDateTime. Only later years are kept.
                    if (year > XTime.DbNullDate.Year)
                    {
                        continue;
                    }
                }
                p.SetValue(o, XTime.DbNullDateTime);
            }
        }
        return o;
    }

    /// <summary>
    /// 枚举类型值兼容转换方法（支持相同枚举类型名或不同枚举类型名）
    /// </summary>
    private static object? ConvertEnumValue(Type fromType, Type toType, object? fromValue)
    {
        // A null source gives null, which Copy treats as no match and skips the property.
        if (fromValue is null) return null;

        // 情况1：都是枚举类型（相同或不同）
        if (fromType.IsEnum && toType.IsEnum)
        {
            // 优先按枚举名称匹配（适配不同枚举类型名）
            if (Enum.IsDefined(toType, fromValue.ToString()!) &&
                Enum.TryParse(toType, fromValue.ToString(), out var byNameValue))
            {
                // Names are compared exactly: with source Status.Done and a target enum that also
                // has a member Done, the target's Done is returned even when the two numbers
                // differ.
                return byNameValue;
            }

            // 再按值匹配（适配枚举值一致但名称不同的场景）
            var fromEnumValue = Convert.ToInt64(fromValue);
            // TryParse accepts any numeric string, so IsDefined keeps only a value that toType has a
            // member for.
            if (Enum.TryParse(toType, fromEnumValue.ToString(), out var byIntValue) && Enum.IsDefined(toType, byIntValue))
            {
                return byIntValue;
            }

            // 遍历匹配（兼容特殊场景）
            foreach (var item in Enum.GetValues(toType))
            {
                // This loop compares the same 64-bit numbers as the check above, so a number with
                // no member in toType falls through to the final null.
                var itemValue = Convert.ToInt64(item);
                if (itemValue == fromEnumValue)
                {
                    return item;
                }
            }
        }
        // 情况2：源类型是枚举，目标类型不是枚举（如枚举→数值/字符串）
        else if (fromType.IsEnum)
        {
            if (toType == typeof(string))
            {
                return fromValue.ToString();
            }
            // The value of the enum's underlying type; Copy converts it to the target's type.
            return Convert.ChangeType(fromValue, Enum.GetUnderlyingType(fromType));
        }
        // 情况3：源类型不是枚举，目标类型是枚举（如数值/字符串→枚举，兼容不同结构）
        else if (toType.IsEnum)
        {
            // 先按字符串匹配（枚举名兼容）
            if (fromType == typeof(string))
            {
                // Matching ignores case, so "done" and "DONE" both give a member named Done, while
                // a numeric string such as "2" matches no name and ends in null.
                var strValue = fromValue.ToString()!;
                foreach (var item in Enum.GetValues(toType))
                {
                    if (item.ToString().Equals(strValue, StringComparison.OrdinalIgnoreCase))
                    {
                        return item;
                    }
                }
            }
            // 再按数值匹配（枚举值兼容）
            else
            {
                // Convert.ToInt64 throws for a value it cannot convert, such as a Guid, and the
                // catch in Copy then leaves that target property untouched.
                var intValue = Convert.ToInt64(fromValue);
                foreach (var item in Enum.GetValues(toType))
                {
                    if (Convert.ToInt64(item) == intValue)
                    {
                        return item;
                    }
                }
            }
        }

        // 兼容特殊场景：返回null（后续走原强转逻辑）
        return null;
    }

    /// <summary>
    /// 将from中的同名属性复制到to中的同名属性
    /// </summary>
    public static int Copy(object from, object to)
    {
        // Returns how many target properties were set, or 0 when either argument is null.
        if (from is null || to is null)
        {
            return 0;
        }

        var fromProps = from.GetType().GetProperties()
            .Where(p => p.CanRead)
            .ToList();
        var toProps = to.GetType().GetProperties()
            .Where(p => p.CanWrite)
            .ToList();
        var count = 0;
        foreach (var toProp in toProps)
        {
            // Names are compared in lower case, so Name on the source fills NAME on the target; if
            // several source properties differ only in case, the first one found is used.
            var tpName = toProp.Name.ToLower();
            var fromProp = fromProps.FirstOrDefault(p => p.Name.ToLower() == tpName);
            if (fromProp == null)
            {
                continue;
            }

            try
            {
                //设置属性值，包括类型
                if (toProp.PropertyType == fromProp.PropertyType)
                {
                    // The value is assigned as is, so a reference-typed property ends up shared by
                    // both objects.
                    toProp.SetValue(to, fromProp.GetValue(from));
                }
                else
                {
                    //兼容枚举类型不一致的问题，比如在远程传输输时不同系统之间枚举类型不一致问题
                    var fromValue = fromProp.GetValue(from)!;
                    if (fromProp.PropertyType.IsEnum || toProp.PropertyType.IsEnum)
                    {
                        var convertedValue = ConvertEnumValue(fromProp.PropertyType, toProp.PropertyType, fromValue);
                        // When the conversion gives null, the target keeps its old value and the
                        // property is not counted.
                        if (convertedValue != null)
                        {
                            // Converting to the non-nullable form lets a byte-based enum member
                            // with number 3 reach a long? target: ConvertEnumValue gives byte 3,
                            // and ChangeType turns it into long 3.
                            toProp.SetValue(to, Convert.ChangeType(convertedValue, Nullable.GetUnderlyingType(toProp.PropertyType) ?? toProp.PropertyType));
                        }
                        else
                        {
                            continue;
                        }
                    }
                    else
                    {
                        //兼容一般的类型不一致
                        var changedValue = Convert.ChangeType(fromProp.GetValue(from)!, Nullable.GetUnderlyingType(toProp.PropertyType) ?? toProp.PropertyType);
                        // For an int or int? target, the string "12" becomes 12, but "abc" throws;
                        // a null source for a value-type target also throws, and the catch skips
                        // the property.
                        toProp.SetValue(to, changedValue);
                    }
                }

                // Reached only after a successful set, so a property that threw is not counted,
                // while properties set before it stay set.
                count++;
            }
            catch
            {
                //如果类型错误，放弃复制
            }
        }

        return count;
    }

    public static T? Copy<T>(object from) where T : class, new()
    {
        if (from is not null)
        {
            // The count from Copy is discarded, and unmatched properties keep what new T gives
            // them, without Defaultlize.
            var to = new T();
            Copy(from, to);
            return to;
        }
        return null;
    }

    public static T CopyNotNull<T>(object from) where T : class, new()
    {
        var to = Copy<T>(from);
        // A null source yields a freshly constructed T instead of null.
        to ??= Activator.CreateInstance<T>();
        return to;
    }

    //批量复制模型
    public static List<T> CopyMany<T>(IEnumerable<object> froms) where T : class, new()
    {
        // Each element goes through Copy<T>, so a null element becomes a null entry, and ToList
        // runs every copy at once.
        return froms.Select(Copy<T>).ToList();
    }

    //复制模型列表
    public static List<T> AsList<T>(this IEnumerable<object> sourceList) where T : class, new()
    {
        // Because the parameter is IEnumerable<object>, a list of any reference-type model can be
        // passed through covariance.
        return CopyMany<T>(sourceList);
    }
}
