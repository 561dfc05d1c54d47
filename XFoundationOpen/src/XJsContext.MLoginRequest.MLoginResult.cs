/*
 * Supplies System.Text.Json metadata for the login request and login result models, so their
 * members are reached through fixed lambdas and not discovered by reflection.
 * MLoginRequestPropInit builds the per-property accessors that the general serializer uses.
 * MLoginRequestSerializeHandler writes the same eight members straight to a Utf8JsonWriter, in the
 * same order. For the result type, the MLoginResult property resolves the type info through
 * Options and caches it. Create_MLoginResult builds the object contract for that type and leaves
 * its property list to MLoginResultPropInit.
 */
using System.CodeDom.Compiler;
using System.Diagnostics.CodeAnalysis;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Text.Json.Serialization.Metadata;
using XFoundationOpen.Models;
namespace XFoundationOpen
{
    public partial class XJsContext : JsonSerializerContext, IJsonTypeInfoResolver
    {
        /// <summary>
        /// Returns one JsonPropertyInfo per serialized member of MLoginRequest: its own six strings
        /// and the two members it inherits from MModelBase. The serializer reads and writes through
        /// the static Getter and Setter lambdas, which cast the boxed object back to the model.
        /// Each call builds a new array and new property infos.
        /// </summary>
        private static JsonPropertyInfo[] MLoginRequestPropInit(JsonSerializerOptions options)
        {
            // The size 8 must match the number of slots filled below. A member added to the model
            // needs both a larger array and a new entry, because writing past index 7 throws
            // IndexOutOfRangeException.
            JsonPropertyInfo[] properties = new JsonPropertyInfo[8];
            // No explicit JSON name is set and no converter is forced, so the name comes from
            // PropertyName (subject to any naming policy in the options) and the default string
            // converter applies. AttributeProviderFactory looks the property up by name, exact
            // type and an empty index list, and only runs when attributes are requested.
            properties[0] = JsonMetadataServices.CreatePropertyInfo(options, new JsonPropertyInfoValues<global::System.String>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(XFoundationOpen.Models.MLoginRequest),
                Converter = null,
                Getter = static obj => ((XFoundationOpen.Models.MLoginRequest)obj).SystemCode,
                Setter = static (obj, value) => ((XFoundationOpen.Models.MLoginRequest)obj).SystemCode = value!,
                IgnoreCondition = default,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "SystemCode",
                JsonPropertyName = null,
                AttributeProviderFactory = static () => typeof(XFoundationOpen.Models.MLoginRequest).GetProperty("SystemCode", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, null, typeof(global::System.String), global::System.Array.Empty<global::System.Type>(), null)
            });
            // These flags mark the string as non-nullable for both reading and writing. When the
            // options respect nullable annotations, a null read from JSON or returned by the
            // getter raises a JsonException instead of passing through. The same pair follows
            // every string member.
            properties[0].IsGetNullable = false;
            properties[0].IsSetNullable = false;
            properties[1] = JsonMetadataServices.CreatePropertyInfo(options, new JsonPropertyInfoValues<global::System.String>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(XFoundationOpen.Models.MLoginRequest),
                Converter = null,
                Getter = static obj => ((XFoundationOpen.Models.MLoginRequest)obj).CompanyCode,
                Setter = static (obj, value) => ((XFoundationOpen.Models.MLoginRequest)obj).CompanyCode = value!,
                IgnoreCondition = default,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "CompanyCode",
                JsonPropertyName = null,
                AttributeProviderFactory = static () => typeof(XFoundationOpen.Models.MLoginRequest).GetProperty("CompanyCode", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, null, typeof(global::System.String), global::System.Array.Empty<global::System.Type>(), null)
            });
            properties[1].IsGetNullable = false;
            properties[1].IsSetNullable = false;
            properties[2] = JsonMetadataServices.CreatePropertyInfo(options, new JsonPropertyInfoValues<global::System.String>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(XFoundationOpen.Models.MLoginRequest),
                Converter = null,
                Getter = static obj => ((XFoundationOpen.Models.MLoginRequest)obj).Username,
                Setter = static (obj, value) => ((XFoundationOpen.Models.MLoginRequest)obj).Username = value!,
                IgnoreCondition = default,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "Username",
                JsonPropertyName = null,
                AttributeProviderFactory = static () => typeof(XFoundationOpen.Models.MLoginRequest).GetProperty("Username", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, null, typeof(global::System.String), global::System.Array.Empty<global::System.Type>(), null)
            });
            properties[2].IsGetNullable = false;
            properties[2].IsSetNullable = false;
            properties[3] = JsonMetadataServices.CreatePropertyInfo(options, new JsonPropertyInfoValues<global::System.String>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(XFoundationOpen.Models.MLoginRequest),
                Converter = null,
                Getter = static obj => ((XFoundationOpen.Models.MLoginRequest)obj).AntiForgeToken,
                Setter = static (obj, value) => ((XFoundationOpen.Models.MLoginRequest)obj).AntiForgeToken = value!,
                IgnoreCondition = default,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "AntiForgeToken",
                JsonPropertyName = null,
                AttributeProviderFactory = static () => typeof(XFoundationOpen.Models.MLoginRequest).GetProperty("AntiForgeToken", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, null, typeof(global::System.String), global::System.Array.Empty<global::System.Type>(), null)
            });
            properties[3].IsGetNullable = false;
            properties[3].IsSetNullable = false;
            properties[4] = JsonMetadataServices.CreatePropertyInfo(options, new JsonPropertyInfoValues<global::System.String>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(XFoundationOpen.Models.MLoginRequest),
                Converter = null,
                Getter = static obj => ((XFoundationOpen.Models.MLoginRequest)obj).DynamicSalt,
                Setter = static (obj, value) => ((XFoundationOpen.Models.MLoginRequest)obj).DynamicSalt = value!,
                IgnoreCondition = default,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "DynamicSalt",
                JsonPropertyName = null,
                AttributeProviderFactory = static () => typeof(XFoundationOpen.Models.MLoginRequest).GetProperty("DynamicSalt", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, null, typeof(global::System.String), global::System.Array.Empty<global::System.Type>(), null)
            });
            properties[4].IsGetNullable = false;
            properties[4].IsSetNullable = false;
            properties[5] = JsonMetadataServices.CreatePropertyInfo(options, new JsonPropertyInfoValues<global::System.String>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(XFoundationOpen.Models.MLoginRequest),
                Converter = null,
                Getter = static obj => ((XFoundationOpen.Models.MLoginRequest)obj).TransferHash,
                Setter = static (obj, value) => ((XFoundationOpen.Models.MLoginRequest)obj).TransferHash = value!,
                IgnoreCondition = default,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "TransferHash",
                JsonPropertyName = null,
                AttributeProviderFactory = static () => typeof(XFoundationOpen.Models.MLoginRequest).GetProperty("TransferHash", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, null, typeof(global::System.String), global::System.Array.Empty<global::System.Type>(), null)
            });
            properties[5].IsGetNullable = false;
            properties[5].IsSetNullable = false;
            // ID and Tag are declared on MModelBase, so DeclaringType, the casts and the
            // reflection lookup all target the base class. ID gets no nullability flags because
            // Int64 is a value type and cannot hold null.
            properties[6] = JsonMetadataServices.CreatePropertyInfo(options, new JsonPropertyInfoValues<global::System.Int64>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(XFoundationOpen.Models.MModelBase),
                Converter = null,
                Getter = static obj => ((XFoundationOpen.Models.MModelBase)obj).ID,
                Setter = static (obj, value) => ((XFoundationOpen.Models.MModelBase)obj).ID = value!,
                IgnoreCondition = default,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "ID",
                JsonPropertyName = null,
                AttributeProviderFactory = static () => typeof(XFoundationOpen.Models.MModelBase).GetProperty("ID", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, null, typeof(global::System.Int64), global::System.Array.Empty<global::System.Type>(), null)
            });
            // Tag is the last entry, which matches its position as the last member written by
            // MLoginRequestSerializeHandler.
            properties[7] = JsonMetadataServices.CreatePropertyInfo(options, new JsonPropertyInfoValues<global::System.String>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(XFoundationOpen.Models.MModelBase),
                Converter = null,
                Getter = static obj => ((XFoundationOpen.Models.MModelBase)obj).Tag,
                Setter = static (obj, value) => ((XFoundationOpen.Models.MModelBase)obj).Tag = value!,
                IgnoreCondition = default,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "Tag",
                JsonPropertyName = null,
                AttributeProviderFactory = static () => typeof(XFoundationOpen.Models.MModelBase).GetProperty("Tag", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, null, typeof(global::System.String), global::System.Array.Empty<global::System.Type>(), null)
            });
            // Tag is a string, so it gets the same non-nullable flags as the request's own
            // strings.
            properties[7].IsGetNullable = false;
            properties[7].IsSetNullable = false;
            return properties;
        }
        /// <summary>
        /// This fast-path writer bypasses the property infos above and writes members directly. It
        /// has to stay in step with MLoginRequestPropInit: a member added there but not here would
        /// be missing whenever this path is taken.
        /// </summary>
        private void MLoginRequestSerializeHandler(Utf8JsonWriter writer, XFoundationOpen.Models.MLoginRequest? value)
        {
            // A null request becomes the JSON literal null instead of an empty object, and nothing
            // else is written.
            if (value == null)
            {
                writer.WriteNullValue();
                return;
            }
            // Members go out in a fixed order: the six request strings, then ID, then Tag. A
            // string member that is null is still written, as a JSON null, because WriteString
            // emits null for a null string value instead of skipping the member.
            writer.WriteStartObject();
            writer.WriteString(PropName_SystemCode, value.SystemCode);
            writer.WriteString(PropName_CompanyCode, value.CompanyCode);
            writer.WriteString(PropName_Username, value.Username);
            writer.WriteString(PropName_AntiForgeToken, value.AntiForgeToken);
            writer.WriteString(PropName_DynamicSalt, value.DynamicSalt);
            writer.WriteString(PropName_TransferHash, value.TransferHash);
            // ID is the only numeric member and is written as a bare JSON number, for example 42
            // and not "42".
            writer.WriteNumber(PropName_ID, value.ID);
            writer.WriteString(PropName_Tag, value.Tag);
            writer.WriteEndObject();
        }
        public JsonTypeInfo<XFoundationOpen.Models.MLoginResult> MLoginResult
        {
            // On first access the type info comes from Options and is stored in _MLoginResult, and
            // later reads return that cached instance. The cast holds because the lookup asks for
            // exactly the MLoginResult type.
            get => _MLoginResult ??= (JsonTypeInfo<XFoundationOpen.Models.MLoginResult>)Options.GetTypeInfo(typeof(XFoundationOpen.Models.MLoginResult));
        }
        /// <summary>
        /// Builds the contract for MLoginResult against the given options, unless a runtime custom
        /// converter for the type supplies one.
        /// </summary>
        private JsonTypeInfo<XFoundationOpen.Models.MLoginResult> Create_MLoginResult(JsonSerializerOptions options)
        {
            // If the options register a converter for MLoginResult, this helper returns a type
            // info based on that converter, and the object metadata below is never built.
            if (!TryGetTypeInfoForRuntimeCustomConverter<XFoundationOpen.Models.MLoginResult>(options, out JsonTypeInfo<XFoundationOpen.Models.MLoginResult> jsonTypeInfo))
            {
                // Instances are made through the parameterless constructor, and no parameterized
                // creator is given. Properties come from MLoginResultPropInit only when the
                // serializer first needs them. MLoginResultSerializeHandler is offered as the fast
                // path for writing.
                JsonObjectInfoValues<XFoundationOpen.Models.MLoginResult> objectInfo = new JsonObjectInfoValues<XFoundationOpen.Models.MLoginResult>
                {
                    ObjectCreator = () => new XFoundationOpen.Models.MLoginResult(),
                    ObjectWithParameterizedConstructorCreator = null,
                    PropertyMetadataInitializer = _ => MLoginResultPropInit(options),
                    ConstructorParameterMetadataInitializer = null,
                    ConstructorAttributeProviderFactory = () => typeof(XFoundationOpen.Models.MLoginResult).GetConstructor(global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, null, global::System.Array.Empty<global::System.Type>(), null),
                    SerializeHandler = MLoginResultSerializeHandler
                };
                jsonTypeInfo = JsonMetadataServices.CreateObjectInfo<XFoundationOpen.Models.MLoginResult>(options, objectInfo);
                // No type-level number handling is applied, so how numbers are read and written is
                // left to the options.
                jsonTypeInfo.NumberHandling = default;
            }
            // This runs on both branches, including the converter-based info, so every type info
            // returned here is recorded as coming from this context.
            jsonTypeInfo.OriginatingResolver = this;
            return jsonTypeInfo;
        }
    }
}
