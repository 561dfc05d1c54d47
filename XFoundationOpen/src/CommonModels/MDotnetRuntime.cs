namespace XFoundationOpen.CommonModels
{
    /// <summary>
    /// Content must be base64-decoded, then gunzipped, to get the file bytes.
    /// </summary>
    public class MDotnetRuntime
    {
        public string Title { get; set; } = string.Empty;

        public string Verstion { get; set; } = string.Empty;
        public bool IsX64 { get; set; } = true;

        /// <summary>
        ///  Content file length
        /// </summary>
        public int ContentSize { get; set; }

        /// <summary>
        /// File sha256(总数据)
        /// </summary>
        public string ContentSha256 { get; set; } = string.Empty;

        /// <summary>
        /// base64 of GZIP(Content)
        /// </summary> 
        public string Content { get; set; } = string.Empty;
    }
}
