/*
 * One DMusic row as B_DMusic reads and writes it. An id of 0 marks a lookup that found no row.
 */
using System;

namespace EvreTix.Model
{
    /// <summary>
    /// 背景音乐
    /// </summary>
    public class M_DMusic
    {
        public int id { get; set; }
        public string MusicName { get; set; }
        public string MusicUrl { get; set; }
        /// <summary>
        /// 1 启用
        /// </summary>
        public int IsTrue { get; set; }
        public DateTime AddTime { get; set; }
    }
}
