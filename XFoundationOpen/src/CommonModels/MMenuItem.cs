/*
 * Plain menu entry with numeric MenuID and ParentMenuID plus text fields; holds no logic.
 */
namespace XFoundationOpen.CommonModels
{
    public class MMenuItem
    {
        public long MenuID { get; set; }
        public long ParentMenuID { get; set; }
        public string Title { get; set; }
        public string Subtitle { get; set; }
        public string Icon { get; set; }
        public string Url { get; set; }
    }
}
