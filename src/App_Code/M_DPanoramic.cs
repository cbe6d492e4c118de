/*
 * One DPanoramic row as B_DPanoramic maps it. An id of 0 means no row was found, and OrderBy sorts
 * lists in ascending order.
 */
using System;

namespace EvreTix.Model
{
    /// <summary>
    /// 全景
    /// </summary>
    public class M_DPanoramic
    {
        public int id { get; set; }
        public string PanoramicName { get; set; }
        /// <summary>
        /// 场景与音乐列表(XML片段)
        /// </summary>
        public string PanoramicViewList { get; set; }
        public DateTime Addtime { get; set; }
        public int Istrue { get; set; }
        public int OrderBy { get; set; }
    }
}
