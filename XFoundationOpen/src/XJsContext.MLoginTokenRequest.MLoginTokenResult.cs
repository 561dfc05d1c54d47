/*
 * Supplies hand-expanded System.Text.Json source-generation metadata for two login token models,
 * as part of the XJsContext serializer context. MLoginTokenRequestPropInit builds per-property
 * descriptors (accessors, names, nullability) for the nine string properties of the request, which
 * the library uses for reflection-free reading and writing. MLoginTokenRequestSerializeHandler is
 * a fast path that writes the same nine properties straight to a Utf8JsonWriter. The
 * MLoginTokenResult property caches the result type's metadata after resolving it once through
 * Options, and that resolution reaches Create_MLoginTokenResult. That method builds the object
 * metadata unless a runtime custom converter takes precedence.
 */
#nullable disable annotations // Resolve warning CS8669
#pragma warning disable CS0618 // Ignore warnings about backwards compat attributes
#pragma warning disable CS1591 // Ignore missing XML comments
#pragma warning disable IDE0300 // Simplify collection initialization
#pragma warning disable IDE0301 // Simplify collection initialization

namespace XFoundationOpen {
  using global::System;
  using global::System.Collections.Generic;
  using global::System.Text.Json;
  using global::System.Text.Json.Serialization;
  using global::System.Text.Json.Serialization.Metadata;

  public partial class XJsContext : JsonSerializerContext, IJsonTypeInfoResolver {
    private static JsonPropertyInfo[] MLoginTokenRequestPropInit(JsonSerializerOptions options) {
      // The array length must equal the number of descriptor blocks below, which fill slots 0
      // through 8 in declaration order. A slot left unfilled would hand a null entry to the
      // metadata system.
      JsonPropertyInfo[] properties = new JsonPropertyInfo[9];

      // Static getter and setter lambdas cast the boxed instance to MLoginTokenRequest so access
      // needs no reflection. A null Converter means the options' default string converter is used.
      // A default JsonPropertyName means the JSON name comes from PropertyName, with any naming
      // policy in the options applied. The attribute provider looks up the CLR property by
      // reflection only when attributes are requested, matching name, string type and no index
      // parameters.
      JsonPropertyInfoValues<string> info0 = new JsonPropertyInfoValues<string>() {
        IsProperty = true,
        IsPublic = true,
        IsVirtual = false,
        DeclaringType = typeof(global::XFoundationOpen.Models.MLoginTokenRequest),
        Converter = null,
        Getter = static obj => ((global::XFoundationOpen.Models.MLoginTokenRequest)obj).SystemType,
        Setter = static (obj, value) => ((global::XFoundationOpen.Models.MLoginTokenRequest)obj).SystemType = value,
        IgnoreCondition = default,
        HasJsonInclude = false,
        IsExtensionData = false,
        NumberHandling = default,
        PropertyName = "SystemType",
        JsonPropertyName = default,
        AttributeProviderFactory = () => typeof(global::XFoundationOpen.Models.MLoginTokenRequest).GetProperty(
          "SystemType",
          global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance,
          null,
          typeof(string),
          global::System.Array.Empty<global::System.Type>(),
          null),
      };
      // CreatePropertyInfo binds the descriptor to these options, so the resulting
      // JsonPropertyInfo belongs to this options instance only.
      properties[0] = JsonMetadataServices.CreatePropertyInfo(options, info0);
      // Marking both directions as non-nullable matters only when the options enable
      // RespectNullableAnnotations. In that case, writing a null SystemType or reading a JSON null
      // into it raises an error instead of passing silently.
      properties[0].IsGetNullable = false;
      properties[0].IsSetNullable = false;
      // Same shape as the SystemType block, differing only in the accessed property and its name.
      // Keep each block's PropertyName, reflection lookup name and accessors in agreement, or
      // attributes would be read from the wrong member.
      JsonPropertyInfoValues<string> info1 = new JsonPropertyInfoValues<string>() {
        IsProperty = true,
        IsPublic = true,
        IsVirtual = false,
        DeclaringType = typeof(global::XFoundationOpen.Models.MLoginTokenRequest),
        Converter = null,
        Getter = static obj => ((global::XFoundationOpen.Models.MLoginTokenRequest)obj).ProgramType,
        Setter = static (obj, value) => ((global::XFoundationOpen.Models.MLoginTokenRequest)obj).ProgramType = value,
        IgnoreCondition = default,
        HasJsonInclude = false,
        IsExtensionData = false,
        NumberHandling = default,
        PropertyName = "ProgramType",
        JsonPropertyName = default,
        AttributeProviderFactory = () => typeof(global::XFoundationOpen.Models.MLoginTokenRequest).GetProperty(
          "ProgramType",
          global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance,
          null,
          typeof(string),
          global::System.Array.Empty<global::System.Type>(),
          null),
      };
      properties[1] = JsonMetadataServices.CreatePropertyInfo(options, info1);
      properties[1].IsGetNullable = false;
      properties[1].IsSetNullable = false;
      JsonPropertyInfoValues<string> info2 = new JsonPropertyInfoValues<string>() {
        IsProperty = true,
        IsPublic = true,
        IsVirtual = false,
        DeclaringType = typeof(global::XFoundationOpen.Models.MLoginTokenRequest),
        Converter = null,
        Getter = static obj => ((global::XFoundationOpen.Models.MLoginTokenRequest)obj).CompanyCode,
        Setter = static (obj, value) => ((global::XFoundationOpen.Models.MLoginTokenRequest)obj).CompanyCode = value,
        IgnoreCondition = default,
        HasJsonInclude = false,
        IsExtensionData = false,
        NumberHandling = default,
        PropertyName = "CompanyCode",
        JsonPropertyName = default,
        AttributeProviderFactory = () => typeof(global::XFoundationOpen.Models.MLoginTokenRequest).GetProperty(
          "CompanyCode",
          global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance,
          null,
          typeof(string),
          global::System.Array.Empty<global::System.Type>(),
          null),
      };
      properties[2] = JsonMetadataServices.CreatePropertyInfo(options, info2);
      properties[2].IsGetNullable = false;
      properties[2].IsSetNullable = false;
      JsonPropertyInfoValues<string> info3 = new JsonPropertyInfoValues<string>() {
        IsProperty = true,
        IsPublic = true,
        IsVirtual = false,
        DeclaringType = typeof(global::XFoundationOpen.Models.MLoginTokenRequest),
        Converter = null,
        Getter = static obj => ((global::XFoundationOpen.Models.MLoginTokenRequest)obj).Username,
        Setter = static (obj, value) => ((global::XFoundationOpen.Models.MLoginTokenRequest)obj).Username = value,
        IgnoreCondition = default,
        HasJsonInclude = false,
        IsExtensionData = false,
        NumberHandling = default,
        PropertyName = "Username",
        JsonPropertyName = default,
        AttributeProviderFactory = () => typeof(global::XFoundationOpen.Models.MLoginTokenRequest).GetProperty(
          "Username",
          global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance,
          null,
          typeof(string),
          global::System.Array.Empty<global::System.Type>(),
          null),
      };
      // The index used here must stay aligned with the info variable, or one property's metadata
      // would overwrite another's.
      properties[3] = JsonMetadataServices.CreatePropertyInfo(options, info3);
      properties[3].IsGetNullable = false;
      properties[3].IsSetNullable = false;
      JsonPropertyInfoValues<string> info4 = new JsonPropertyInfoValues<string>() {
        IsProperty = true,
        IsPublic = true,
        IsVirtual = false,
        DeclaringType = typeof(global::XFoundationOpen.Models.MLoginTokenRequest),
        Converter = null,
        Getter = static obj => ((global::XFoundationOpen.Models.MLoginTokenRequest)obj).ClientMagicCode,
        Setter = static (obj, value) => ((global::XFoundationOpen.Models.MLoginTokenRequest)obj).ClientMagicCode = value,
        IgnoreCondition = default,
        HasJsonInclude = false,
        IsExtensionData = false,
        NumberHandling = default,
        PropertyName = "ClientMagicCode",
        JsonPropertyName = default,
        AttributeProviderFactory = () => typeof(global::XFoundationOpen.Models.MLoginTokenRequest).GetProperty(
          "ClientMagicCode",
          global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance,
          null,
          typeof(string),
          global::System.Array.Empty<global::System.Type>(),
          null),
      };
      properties[4] = JsonMetadataServices.CreatePropertyInfo(options, info4);
      properties[4].IsGetNullable = false;
      properties[4].IsSetNullable = false;
      JsonPropertyInfoValues<string> info5 = new JsonPropertyInfoValues<string>() {
        IsProperty = true,
        IsPublic = true,
        IsVirtual = false,
        DeclaringType = typeof(global::XFoundationOpen.Models.MLoginTokenRequest),
        Converter = null,
        Getter = static obj => ((global::XFoundationOpen.Models.MLoginTokenRequest)obj).ClientAppCode,
        Setter = static (obj, value) => ((global::XFoundationOpen.Models.MLoginTokenRequest)obj).ClientAppCode = value,
        IgnoreCondition = default,
        HasJsonInclude = false,
        IsExtensionData = false,
        NumberHandling = default,
        PropertyName = "ClientAppCode",
        JsonPropertyName = default,
        AttributeProviderFactory = () => typeof(global::XFoundationOpen.Models.MLoginTokenRequest).GetProperty(
          "ClientAppCode",
          global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance,
          null,
          typeof(string),
          global::System.Array.Empty<global::System.Type>(),
          null),
      };
      properties[5] = JsonMetadataServices.CreatePropertyInfo(options, info5);
      properties[5].IsGetNullable = false;
      properties[5].IsSetNullable = false;
      JsonPropertyInfoValues<string> info6 = new JsonPropertyInfoValues<string>() {
        IsProperty = true,
        IsPublic = true,
        IsVirtual = false,
        DeclaringType = typeof(global::XFoundationOpen.Models.MLoginTokenRequest),
        Converter = null,
        Getter = static obj => ((global::XFoundationOpen.Models.MLoginTokenRequest)obj).ClientAppVersion,
        Setter = static (obj, value) => ((global::XFoundationOpen.Models.MLoginTokenRequest)obj).ClientAppVersion = value,
        IgnoreCondition = default,
        HasJsonInclude = false,
        IsExtensionData = false,
        NumberHandling = default,
        PropertyName = "ClientAppVersion",
        JsonPropertyName = default,
        AttributeProviderFactory = () => typeof(global::XFoundationOpen.Models.MLoginTokenRequest).GetProperty(
          "ClientAppVersion",
          global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance,
          null,
          typeof(string),
          global::System.Array.Empty<global::System.Type>(),
          null),
      };
      properties[6] = JsonMetadataServices.CreatePropertyInfo(options, info6);
      properties[6].IsGetNullable = false;
      properties[6].IsSetNullable = false;
      JsonPropertyInfoValues<string> info7 = new JsonPropertyInfoValues<string>() {
        IsProperty = true,
        IsPublic = true,
        IsVirtual = false,
        DeclaringType = typeof(global::XFoundationOpen.Models.MLoginTokenRequest),
        Converter = null,
        Getter = static obj => ((global::XFoundationOpen.Models.MLoginTokenRequest)obj).ClientAppTag,
        Setter = static (obj, value) => ((global::XFoundationOpen.Models.MLoginTokenRequest)obj).ClientAppTag = value,
        IgnoreCondition = default,
        HasJsonInclude = false,
        IsExtensionData = false,
        NumberHandling = default,
        PropertyName = "ClientAppTag",
        JsonPropertyName = default,
        AttributeProviderFactory = () => typeof(global::XFoundationOpen.Models.MLoginTokenRequest).GetProperty(
          "ClientAppTag",
          global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance,
          null,
          typeof(string),
          global::System.Array.Empty<global::System.Type>(),
          null),
      };
      properties[7] = JsonMetadataServices.CreatePropertyInfo(options, info7);
      properties[7].IsGetNullable = false;
      properties[7].IsSetNullable = false;
      // Last of the nine descriptors. Adding a property to the model means adding a block like
      // this, growing the array and adding a matching write to the serialize handler.
      JsonPropertyInfoValues<string> info8 = new JsonPropertyInfoValues<string>() {
        IsProperty = true,
        IsPublic = true,
        IsVirtual = false,
        DeclaringType = typeof(global::XFoundationOpen.Models.MLoginTokenRequest),
        Converter = null,
        Getter = static obj => ((global::XFoundationOpen.Models.MLoginTokenRequest)obj).Tag,
        Setter = static (obj, value) => ((global::XFoundationOpen.Models.MLoginTokenRequest)obj).Tag = value,
        IgnoreCondition = default,
        HasJsonInclude = false,
        IsExtensionData = false,
        NumberHandling = default,
        PropertyName = "Tag",
        JsonPropertyName = default,
        AttributeProviderFactory = () => typeof(global::XFoundationOpen.Models.MLoginTokenRequest).GetProperty(
          "Tag",
          global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance,
          null,
          typeof(string),
          global::System.Array.Empty<global::System.Type>(),
          null),
      };
      properties[8] = JsonMetadataServices.CreatePropertyInfo(options, info8);
      properties[8].IsGetNullable = false;
      // These nullability flags are not consulted by the fast-path handler below, which writes
      // whatever string each getter returns.
      properties[8].IsSetNullable = false;

      // Returns the array in the order the blocks filled it, so slot order is the property order
      // the metadata reports.
      return properties;
    }

    /// <summary>
    /// The library can call this handler directly when the options allow the fast path, bypassing
    /// the per-property metadata above. It therefore skips ignore conditions and nullability
    /// checks, and its output must be kept consistent with the descriptors by hand.
    /// </summary>
    private void MLoginTokenRequestSerializeHandler(Utf8JsonWriter writer, global::XFoundationOpen.Models.MLoginTokenRequest value) {
      // A null request becomes the JSON literal null rather than an empty object.
      if (value == null) {
        writer.WriteNullValue();
        return;
      }

      // Properties are emitted in a fixed order matching the descriptor array. For a request with
      // only Username set to "a", the output is an object with Username as "a" and the other eight
      // names, all present, as null. This follows from WriteString writing JSON null for a null
      // string value.
      writer.WriteStartObject();
      writer.WriteString(PropName_SystemType, value.SystemType);
      writer.WriteString(PropName_ProgramType, value.ProgramType);
      writer.WriteString(PropName_CompanyCode, value.CompanyCode);
      writer.WriteString(PropName_Username, value.Username);
      writer.WriteString(PropName_ClientMagicCode, value.ClientMagicCode);
      writer.WriteString(PropName_ClientAppCode, value.ClientAppCode);
      writer.WriteString(PropName_ClientAppVersion, value.ClientAppVersion);
      writer.WriteString(PropName_ClientAppTag, value.ClientAppTag);
      writer.WriteString(PropName_Tag, value.Tag);
      writer.WriteEndObject();
    }

    /// <summary>
    /// The first access resolves through Options.GetTypeInfo, which consults the options' resolver
    /// chain and can end up calling Create_MLoginTokenResult. The result is cached in the backing
    /// field, so later reads skip the lookup. The cast relies on the resolver returning the generic
    /// JsonTypeInfo for exactly this type.
    /// </summary>
    public JsonTypeInfo<global::XFoundationOpen.Models.MLoginTokenResult> MLoginTokenResult
      => _MLoginTokenResult ??= (JsonTypeInfo<global::XFoundationOpen.Models.MLoginTokenResult>)Options.GetTypeInfo(typeof(global::XFoundationOpen.Models.MLoginTokenResult));

    private JsonTypeInfo<global::XFoundationOpen.Models.MLoginTokenResult> Create_MLoginTokenResult(JsonSerializerOptions options) {
      // When a converter for MLoginTokenResult is registered at run time, the helper hands back
      // type info built around it and the generated object metadata below is not created. Only the
      // resolver assignment at the end runs for that case.
      if (!TryGetTypeInfoForRuntimeCustomConverter<global::XFoundationOpen.Models.MLoginTokenResult>(options, out JsonTypeInfo<global::XFoundationOpen.Models.MLoginTokenResult> jsonTypeInfo)) {
        JsonObjectInfoValues<global::XFoundationOpen.Models.MLoginTokenResult> objectInfo = new JsonObjectInfoValues<global::XFoundationOpen.Models.MLoginTokenResult>() {
          // Deserialization creates instances through the parameterless constructor and then
          // assigns properties, since no parameterized creator or constructor parameter metadata
          // is supplied.
          ObjectCreator = static () => new global::XFoundationOpen.Models.MLoginTokenResult(),
          ObjectWithParameterizedConstructorCreator = null,
          PropertyMetadataInitializer = _ => MLoginTokenResultPropInit(options),
          ConstructorParameterMetadataInitializer = null,
          ConstructorAttributeProviderFactory = static () => typeof(global::XFoundationOpen.Models.MLoginTokenResult).GetConstructor(
            global::System.Reflection.BindingFlags.Instance | 
            global::System.Reflection.BindingFlags.Public | 
            global::System.Reflection.BindingFlags.NonPublic, 
            global::System.Array.Empty<global::System.Type>()),
          SerializeHandler = MLoginTokenResultSerializeHandler
        };

        jsonTypeInfo = JsonMetadataServices.CreateObjectInfo<global::XFoundationOpen.Models.MLoginTokenResult>(options, objectInfo);
        // Default number handling means numeric members of the result follow the options'
        // settings, with no type-level override.
        jsonTypeInfo.NumberHandling = default;
      }

      // Set on both branches so the returned metadata records this context as the resolver that
      // produced it.
      jsonTypeInfo.OriginatingResolver = this;
      return jsonTypeInfo;
    }
  }
}
