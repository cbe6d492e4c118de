/*
 * Maps DPanoramic rows to M_DPanoramic through SqlHelper, binding values by position to @p0, @p1
 * and so on. PanoramicViewList is stored as a single text column, exactly as given. A lookup
 * returns a default model with id 0 when nothing matches.
 */
using System;
using System.Data;
using EvreTix.Common;
using EvreTix.Model;

namespace EvreTix.BLL
{
    /// <summary>
    /// 全景, 表DPanoramic
    /// </summary>
    public class B_DPanoramic
    {
        /// <summary>
        /// 没有该全景时返回id为0的空模型
        /// </summary>
        public M_DPanoramic GetSelect(int id)
        {
            // With no matching row, id stays 0, strings null and Addtime DateTime.MinValue.
            M_DPanoramic model = new M_DPanoramic();
            DataTable dt = SqlHelper.ExecuteTable("SELECT * FROM DPanoramic WHERE id = @p0", id);
            if (dt.Rows.Count > 0)
            {
                DataRow row = dt.Rows[0];
                model.id = Convert.ToInt32(row["id"]);
                model.PanoramicName = row["PanoramicName"].ToString();
                model.PanoramicViewList = row["PanoramicViewList"].ToString();
                model.Addtime = Convert.ToDateTime(row["Addtime"]);
                model.Istrue = Convert.ToInt32(row["Istrue"]);
                // This is the list sort key.
                model.OrderBy = Convert.ToInt32(row["OrderBy"]);
            }
            return model;
        }
        public void GetInsert(M_DPanoramic model)
        {
            SqlHelper.ExecuteNonQuery("INSERT INTO DPanoramic (PanoramicName, PanoramicViewList, Addtime, Istrue, OrderBy) VALUES (@p0, @p1, @p2, @p3, @p4)", model.PanoramicName, model.PanoramicViewList, model.Addtime, model.Istrue, model.OrderBy);
        }
        public void GetUpdate(M_DPanoramic model)
        {
            // The id comes last as @p5. All five columns are overwritten, so the model should
            // first be loaded in full.
            SqlHelper.ExecuteNonQuery("UPDATE DPanoramic SET PanoramicName = @p0, PanoramicViewList = @p1, Addtime = @p2, Istrue = @p3, OrderBy = @p4 WHERE id = @p5", model.PanoramicName, model.PanoramicViewList, model.Addtime, model.Istrue, model.OrderBy, model.id);
        }
        public DataTable Select_All()
        {
            // Ascending by OrderBy. Rows with equal OrderBy fall back to id order.
            return SqlHelper.ExecuteTable("SELECT * FROM DPanoramic ORDER BY OrderBy, id");
        }
        public void DeleteByGroupID(int id)
        {
            SqlHelper.ExecuteNonQuery("DELETE FROM DPanoramic WHERE id = @p0", id);
        }
    }
}
