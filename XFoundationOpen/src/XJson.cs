/*
 * Converts objects to JSON text or files and back with System.Text.Json, either by reflection with
 * default options or through a JsonSerializerContext. XJsContext supplies one shared context that
 * matches property names without regard to case. The file overloads read or write the whole file
 * and pass the text to the text overloads or to JsonSerializer directly.
 */
using System;
using System.Text.Json;
using System.Text.Json.Serialization;
using XFoundationOpen.Models;

namespace XFoundationOpen;

public partial class XJsContext
{
    private static XJsContext defaultContext = new XJsContext(new System.Text.Json.JsonSerializerOptions { PropertyNameCaseInsensitive = true });

    /// <summary>
    /// The shared context, reading property names without regard to case.
    /// </summary>
    public static XJsContext Get() => defaultContext;
}

public class XJson
{
    public static string ToJson(object o)
    {
        return JsonSerializer.Serialize(o);
    }

    public static string ToJson(object o, JsonSerializerContext context)
    {
        // The runtime type of o is used, not object, so the context must hold metadata for that
        // exact type.
        return JsonSerializer.Serialize(o, o.GetType(), context);
    }

    public static void ToJsonFile(object o, string filename)
    {
        var text = ToJson(o);
        // An existing file is overwritten.
        File.WriteAllText(filename, text);
    }

    public static void ToJsonFile(object o, JsonSerializerContext context, string filename)
    {
        var text = ToJson(o, context);
        File.WriteAllText(filename, text);
    }

    public static T? ToObject<T>(string jsonText)
    {
        // JSON text "null" gives default(T).
        return JsonSerializer.Deserialize<T>(jsonText);
    }

    public static T? ToObject<T>(string jsonText, JsonSerializerContext context)
    {
        var type = typeof(T);
        // The context is asked for typeof(T), so T must be registered in it.
        return (T?)JsonSerializer.Deserialize(jsonText, type, context);
    }

    public static T? ToObjectFromFile<T>(string filename)
    {
        var text = File.ReadAllText(filename);
        return JsonSerializer.Deserialize<T>(text);
    }

    public static T? ToObjectFromFile<T>(string filename, JsonSerializerContext context)
    {
        var text = File.ReadAllText(filename);
        return ToObject<T>(text, context);
    }
}
