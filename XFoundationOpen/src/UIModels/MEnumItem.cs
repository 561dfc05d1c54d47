/*
 * Pairs an enum value with a display title for UI binding and keeps a numeric copy of that value
 * in step with it.
 */
using System;

namespace XFoundationOpen.UIModels;

/// <summary>
/// UI输出上使用的枚举项类。
/// <br/>本类用于UI绑定之用。
/// </summary>
/// <typeparam name="T"></typeparam>
public class MEnumItem<T> where T : Enum
{
    public MEnumItem()
    {
        this.Value = XEnum.EnsureType<T>(null, default(T));
    }

    private T _value;
    public string Title { get; set; } = string.Empty;

    public T Value
    {
        get => _value;
        set
        {
            // Every assignment, including the constructor's, refreshes IntValue, which has no
            // public setter.
            _value = value;
            IntValue = XEnum.ToLong(_value);
        }
    }

    public long IntValue { get; private set; }

    public override string ToString()
    {
        return Title;
    }
}
