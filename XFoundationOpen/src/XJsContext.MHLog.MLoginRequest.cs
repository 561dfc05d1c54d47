/*
 * Describes two model types to System.Text.Json without runtime reflection over their members. For
 * MHLog, one method builds per-property metadata with typed getter and setter delegates, and a
 * second writes an MHLog straight to a Utf8JsonWriter in a fixed property order. For
 * MLoginRequest, the cached MLoginRequest accessor resolves through Options, and
 * Create_MLoginRequest assembles the type info from a parameterless creator, a property
 * initializer and a serialize handler. The property list and the direct writer for MHLog describe
 * the same members, so a member added, removed or renamed on the model has to be changed in both.
 */
namespace XFoundationOpen;
    /// <summary>
    /// 提供 JSON 序列化类型信息的上下文
    /// </summary>
    public partial class XJsContext : System.Text.Json.Serialization.JsonSerializerContext, System.Text.Json.Serialization.Metadata.IJsonTypeInfoResolver
    {
        /// <summary>
        /// Builds the nine property descriptors for MHLog. The first seven (MachineName, Module,
        /// Level, Title, Description, BusinessID, LogUtcTime) are declared on MHLog; the last two
        /// (ID, Tag) are inherited from MModelBase. Each is built from a JsonPropertyInfoValues
        /// record and bound to the given options through JsonMetadataServices.CreatePropertyInfo.
        /// </summary>
        private static System.Text.Json.Serialization.Metadata.JsonPropertyInfo[] MHLogPropInit(System.Text.Json.JsonSerializerOptions options)
        {
            // The length is fixed at nine and every slot is filled below. Adding a property means
            // growing this array, or a slot is left null; removing one means shrinking it.
            var properties = new System.Text.Json.Serialization.Metadata.JsonPropertyInfo[9];

            // Getter and Setter are static lambdas that cast the boxed object to MHLog, so reading
            // and writing a value never goes through reflection. Reflection is used only inside
            // AttributeProviderFactory, which looks up the public or non-public instance property
            // by name, type string and no index parameters.
            var info0 = new System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(XFoundationOpen.Models.MHLog),
                Converter = null,
                Getter = static obj => ((XFoundationOpen.Models.MHLog)obj).MachineName,
                Setter = static (obj, value) => ((XFoundationOpen.Models.MHLog)obj).MachineName = value!,
                IgnoreCondition = default,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "MachineName",
                JsonPropertyName = null,
                AttributeProviderFactory = static () => typeof(XFoundationOpen.Models.MHLog).GetProperty("MachineName", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, null, typeof(string), global::System.Array.Empty<global::System.Type>(), null)};
            properties[0] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info0);
            // Marks the string as non-nullable for both reading and writing. The serializer acts
            // on these flags when nullable annotations are enforced through the options.
            properties[0].IsGetNullable = false;
            properties[0].IsSetNullable = false;

            var info1 = new System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(XFoundationOpen.Models.MHLog),
                Converter = null,
                Getter = static obj => ((XFoundationOpen.Models.MHLog)obj).Module,
                Setter = static (obj, value) => ((XFoundationOpen.Models.MHLog)obj).Module = value!,
                IgnoreCondition = default,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "Module",
                JsonPropertyName = null,
                AttributeProviderFactory = static () => typeof(XFoundationOpen.Models.MHLog).GetProperty("Module", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, null, typeof(string), global::System.Array.Empty<global::System.Type>(), null)};
            properties[1] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info1);
            properties[1].IsGetNullable = false;
            properties[1].IsSetNullable = false;

            // Level is typed as the ELogLevel value type, so no nullability flags are set after it
            // is created. The same holds for BusinessID (long) and LogUtcTime (DateTime) below.
            var info2 = new System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<XFoundationOpen.LogSystem.ELogLevel>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(XFoundationOpen.Models.MHLog),
                Converter = null,
                Getter = static obj => ((XFoundationOpen.Models.MHLog)obj).Level,
                Setter = static (obj, value) => ((XFoundationOpen.Models.MHLog)obj).Level = value,
                IgnoreCondition = default,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "Level",
                JsonPropertyName = null,
                AttributeProviderFactory = static () => typeof(XFoundationOpen.Models.MHLog).GetProperty("Level", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, null, typeof(XFoundationOpen.LogSystem.ELogLevel), global::System.Array.Empty<global::System.Type>(), null)};
            properties[2] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info2);

            var info3 = new System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(XFoundationOpen.Models.MHLog),
                Converter = null,
                Getter = static obj => ((XFoundationOpen.Models.MHLog)obj).Title,
                Setter = static (obj, value) => ((XFoundationOpen.Models.MHLog)obj).Title = value!,
                IgnoreCondition = default,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "Title",
                JsonPropertyName = null,
                AttributeProviderFactory = static () => typeof(XFoundationOpen.Models.MHLog).GetProperty("Title", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, null, typeof(string), global::System.Array.Empty<global::System.Type>(), null)};
            properties[3] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info3);
            properties[3].IsGetNullable = false;
            properties[3].IsSetNullable = false;

            var info4 = new System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(XFoundationOpen.Models.MHLog),
                Converter = null,
                Getter = static obj => ((XFoundationOpen.Models.MHLog)obj).Description,
                Setter = static (obj, value) => ((XFoundationOpen.Models.MHLog)obj).Description = value!,
                IgnoreCondition = default,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "Description",
                JsonPropertyName = null,
                AttributeProviderFactory = static () => typeof(XFoundationOpen.Models.MHLog).GetProperty("Description", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, null, typeof(string), global::System.Array.Empty<global::System.Type>(), null)};
            properties[4] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info4);
            properties[4].IsGetNullable = false;
            properties[4].IsSetNullable = false;

            var info5 = new System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<long>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(XFoundationOpen.Models.MHLog),
                Converter = null,
                Getter = static obj => ((XFoundationOpen.Models.MHLog)obj).BusinessID,
                Setter = static (obj, value) => ((XFoundationOpen.Models.MHLog)obj).BusinessID = value,
                IgnoreCondition = default,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "BusinessID",
                JsonPropertyName = null,
                AttributeProviderFactory = static () => typeof(XFoundationOpen.Models.MHLog).GetProperty("BusinessID", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, null, typeof(long), global::System.Array.Empty<global::System.Type>(), null)};
            properties[5] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info5);

            var info6 = new System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<System.DateTime>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(XFoundationOpen.Models.MHLog),
                Converter = null,
                Getter = static obj => ((XFoundationOpen.Models.MHLog)obj).LogUtcTime,
                Setter = static (obj, value) => ((XFoundationOpen.Models.MHLog)obj).LogUtcTime = value,
                IgnoreCondition = default,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "LogUtcTime",
                JsonPropertyName = null,
                AttributeProviderFactory = static () => typeof(XFoundationOpen.Models.MHLog).GetProperty("LogUtcTime", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, null, typeof(global::System.DateTime), global::System.Array.Empty<global::System.Type>(), null)};
            properties[6] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info6);

            // ID is declared on MModelBase, so DeclaringType, the casts and the attribute lookup
            // all target the base type. This lets the descriptor work for any MModelBase-derived
            // instance, MHLog included.
            var info7 = new System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<long>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(XFoundationOpen.Models.MModelBase),
                Converter = null,
                Getter = static obj => ((XFoundationOpen.Models.MModelBase)obj).ID,
                Setter = static (obj, value) => ((XFoundationOpen.Models.MModelBase)obj).ID = value,
                IgnoreCondition = default,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "ID",
                JsonPropertyName = null,
                AttributeProviderFactory = static () => typeof(XFoundationOpen.Models.MModelBase).GetProperty("ID", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, null, typeof(long), global::System.Array.Empty<global::System.Type>(), null)};
            properties[7] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info7);

            // Tag is the second inherited member. Like the MHLog strings, it gets non-nullable get
            // and set flags.
            var info8 = new System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string>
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
                AttributeProviderFactory = static () => typeof(XFoundationOpen.Models.MModelBase).GetProperty("Tag", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, null, typeof(string), global::System.Array.Empty<global::System.Type>(), null)};
            properties[8] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info8);
            properties[8].IsGetNullable = false;
            properties[8].IsSetNullable = false;

            // The array order matches the order in which the descriptors were filled: own members
            // first, base members last.
            return properties;
        }
        /// <summary>
        /// Fast-path writer that skips the property descriptors and emits the JSON object by hand.
        /// For a populated instance the output reads in this order: MachineName, Module, Level,
        /// Title, Description, BusinessID, LogUtcTime, ID, Tag. The PropName_ fields supply the
        /// property names.
        /// </summary>
        private void MHLogSerializeHandler(System.Text.Json.Utf8JsonWriter writer, XFoundationOpen.Models.MHLog? value)
        {
            // A null model becomes the JSON literal null, not an empty object, and nothing else is
            // written.
            if (value == null)
            {
                writer.WriteNullValue();
                return;
            }

            // Every write below must sit between this start and the matching WriteEndObject.
            // Otherwise the writer is left with an unclosed object.
            writer.WriteStartObject();

            // WriteString with a null string value writes a JSON null for that property, so a null
            // MachineName produces "MachineName":null. The same applies to the other string
            // members.
            writer.WriteString(PropName_MachineName, value.MachineName);
            writer.WriteString(PropName_Module, value.Module);
            // The enum value is written in two steps: the property name here, then exactly one
            // value through the ELogLevel type info. Whatever converter that type info carries
            // decides between a number and a name. Dropping the Serialize call would leave a
            // dangling property name and make the writer fail on the next property.
            writer.WritePropertyName(PropName_Level);
            global::System.Text.Json.JsonSerializer.Serialize(writer, value.Level, ELogLevel);
            writer.WriteString(PropName_Title, value.Title);
            writer.WriteString(PropName_Description, value.Description);
            // BusinessID and ID are written as raw JSON numbers, not strings.
            writer.WriteNumber(PropName_BusinessID, value.BusinessID);
            // A DateTime written with WriteString comes out as an ISO 8601 text value. A value
            // whose Kind is Utc carries the trailing Z.
            writer.WriteString(PropName_LogUtcTime, value.LogUtcTime);
            writer.WriteNumber(PropName_ID, value.ID);
            writer.WriteString(PropName_Tag, value.Tag);

            writer.WriteEndObject();
        }
/// <summary>
        /// 获取 MLoginRequest (XFoundationOpen.Models.MLoginRequest) 的 JSON 序列化类型信息
        /// </summary>
        public System.Text.Json.Serialization.Metadata.JsonTypeInfo<XFoundationOpen.Models.MLoginRequest> MLoginRequest =>
            _MLoginRequest ??= (System.Text.Json.Serialization.Metadata.JsonTypeInfo<XFoundationOpen.Models.MLoginRequest>)Options.GetTypeInfo(typeof(XFoundationOpen.Models.MLoginRequest));


        /// <summary>
        /// Builds the type info for MLoginRequest against the given options. The public
        /// MLoginRequest property reaches it through Options.GetTypeInfo and caches the result in
        /// _MLoginRequest.
        /// </summary>
        private System.Text.Json.Serialization.Metadata.JsonTypeInfo<XFoundationOpen.Models.MLoginRequest> Create_MLoginRequest(global::System.Text.Json.JsonSerializerOptions options)
        {
            // When this check returns true, it supplies a type info for a converter found at
            // runtime. That info is used as is, and the object metadata below is never built.
            if (!TryGetTypeInfoForRuntimeCustomConverter<XFoundationOpen.Models.MLoginRequest>(options, out System.Text.Json.Serialization.Metadata.JsonTypeInfo<XFoundationOpen.Models.MLoginRequest> jsonTypeInfo))
            {
                // Deserialization creates an MLoginRequest through its parameterless constructor
                // and then assigns members one by one, since no parameterized creator or
                // constructor parameter metadata is given.
                var objectInfo = new System.Text.Json.Serialization.Metadata.JsonObjectInfoValues<XFoundationOpen.Models.MLoginRequest>
                {
                    ObjectCreator = static () => new XFoundationOpen.Models.MLoginRequest(),
                    ObjectWithParameterizedConstructorCreator = null,
                    PropertyMetadataInitializer = _ => MLoginRequestPropInit(options),
                    ConstructorParameterMetadataInitializer = null,
                    ConstructorAttributeProviderFactory = static () => typeof(XFoundationOpen.Models.MLoginRequest).GetConstructor(global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, null, global::System.Array.Empty<global::System.Type>(), null),
                    SerializeHandler = MLoginRequestSerializeHandler
                };

                // Combines the creator, property initializer and serialize handler into a
                // JsonTypeInfo tied to these options.
                jsonTypeInfo = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateObjectInfo(options, objectInfo);
                jsonTypeInfo.NumberHandling = default;
            }

            // Runs on both paths, the runtime-converter one included, so every type info returned
            // here names this context as the resolver that produced it.
            jsonTypeInfo.OriginatingResolver = this;
            return jsonTypeInfo;
        }
    }
