namespace XFoundationOpen.CommonModels
{
    /// <summary>
    /// MenuID is a string here but a long in MMenuItem, so matching the two needs a conversion.
    /// Only IsActive has a default.
    /// </summary>
    public class MBottomNavButton
    {
        /// <summary>
        /// 对应的菜单ID
        /// </summary>
        public string MenuID { get; set; }

        /// <summary>
        /// 按钮显示的标题
        /// </summary>
        public string Title { get; set; }

        /// <summary>
        /// 按钮显示的图标（Emoji或CSS类名）
        /// </summary>
        public string Icon { get; set; }

        /// <summary>
        /// 点击按钮跳转的页面URL
        /// </summary>
        public string Url { get; set; }

        /// <summary>
        /// 是否是当前选中的按钮
        /// </summary>
        public bool IsActive { get; set; } = false;
    }
}
