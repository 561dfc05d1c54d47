using System.Text.Json;
using System.Text.Json.Serialization;

namespace XFoundationOpen.Models
{
    ///<summary>
    ///Represents the base model
    ///</summary>
    public partial class MModelBase
    {
        ///<summary>
        ///Gets or sets ID number
        ///</summary>
        public long ID { get; set; } = 0L;

        ///<summary>
        ///Gets or sets tag string
        ///</summary>
        public string Tag { get; set; } = "";
    }
}
