using System;

namespace EvreTix.Model
{
    /// <summary>
    /// 授权文件 License/域名.cer
    /// </summary>
    public class M_PanoramicCer
    {
        public int id { get; set; }
        public string domain { get; set; }
        public DateTime exp { get; set; }
        /// <summary>
        /// true 已通过, false 未通过, none 试用
        /// </summary>
        public string start { get; set; }
        /// <summary>
        /// 文件完整路径
        /// </summary>
        public string filename { get; set; }
    }
}
