/*
 * Maps DMusic rows to M_DMusic through SqlHelper. Arguments are bound by position, so their order
 * must match the @p0, @p1 placeholders in each statement. A lookup returns a default model rather
 * than null, so callers test id against 0.
 */
using System;
using System.Data;
using EvreTix.Common;
using EvreTix.Model;

namespace EvreTix.BLL
{
    /// <summary>
    /// 背景音乐, 表DMusic
    /// </summary>
    public class B_DMusic
    {
        /// <summary>
        /// 没有该音乐时返回id为0的空模型
        /// </summary>
        public M_DMusic GetSelect(int id)
        {
            // The defaults (id 0, null strings, DateTime.MinValue) remain when no row matches.
            M_DMusic model = new M_DMusic();
            DataTable dt = SqlHelper.ExecuteTable("SELECT * FROM DMusic WHERE id = @p0", id);
            if (dt.Rows.Count > 0)
            {
                DataRow row = dt.Rows[0];
                model.id = Convert.ToInt32(row["id"]);
                model.MusicName = row["MusicName"].ToString();
                model.MusicUrl = row["MusicUrl"].ToString();
                // Stored as an integer, and SelectTrueMusic lists only rows where it equals 1.
                model.IsTrue = Convert.ToInt32(row["IsTrue"]);
                model.AddTime = Convert.ToDateTime(row["AddTime"]);
            }
            return model;
        }
        public void GetInsert(M_DMusic model)
        {
            SqlHelper.ExecuteNonQuery("INSERT INTO DMusic (MusicName, MusicUrl, IsTrue, AddTime) VALUES (@p0, @p1, @p2, @p3)", model.MusicName, model.MusicUrl, model.IsTrue, model.AddTime);
        }
        public void GetUpdate(M_DMusic model)
        {
            // The id comes last as @p4. All four columns are overwritten, so the model should be
            // fully loaded first, for example from GetSelect.
            SqlHelper.ExecuteNonQuery("UPDATE DMusic SET MusicName = @p0, MusicUrl = @p1, IsTrue = @p2, AddTime = @p3 WHERE id = @p4", model.MusicName, model.MusicUrl, model.IsTrue, model.AddTime, model.id);
        }
        public DataTable Select_All()
        {
            return SqlHelper.ExecuteTable("SELECT * FROM DMusic ORDER BY id");
        }
        /// <summary>
        /// 启用的音乐
        /// </summary>
        public DataTable SelectTrueMusic()
        {
            return SqlHelper.ExecuteTable("SELECT * FROM DMusic WHERE IsTrue = 1 ORDER BY id");
        }
        public void DeleteByGroupID(int id)
        {
            // Removes the one row with this id. An unknown id changes nothing.
            SqlHelper.ExecuteNonQuery("DELETE FROM DMusic WHERE id = @p0", id);
        }
    }
}
