namespace XFoundationOpen.EnumDefine
{
    /// <summary>
    /// 哈希算法大小
    /// </summary>
    public enum EHashSize
    {
        /// <summary>
        /// SHA-256
        /// </summary>
        S256=256,
        /// <summary>
        /// Short shares 256 with S256, so converting 256 to text may yield either name.
        /// </summary>
        Short=256,

        /// <summary>
        /// SHA-384
        /// </summary>
        S384=384,
        Middle=384,

        /// <summary>
        /// SHA-512
        /// </summary>
        S512=512,
        Long=512
    }
}
