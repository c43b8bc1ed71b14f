/*
 * Reads content rows through SqlHelper, either from the shared ET_CommonModel table or from a
 * per-model table that the caller names, and returns each result as a DataTable. Every single-item
 * lookup is keyed by GeneralID.
 */
using System.Data;
using EvreTix.Common;
using Npgsql;

namespace EvreTix.BLL
{
    /// <summary>
    /// 内容：ET_CommonModel 为公共表，TableName 为各模型的内容表
    /// </summary>
    public class B_Content
    {
        public DataTable Sel(int generalId)
        {
            return SqlHelper.ExecuteTable("SELECT * FROM ET_CommonModel WHERE GeneralID=@GeneralID", new NpgsqlParameter("GeneralID", generalId));
        }
        public DataTable Sel(string where, string order)
        {
            return SqlHelper.ExecuteTable("SELECT * FROM ET_CommonModel WHERE " + where + " ORDER BY " + order);
        }
        public DataTable GetCommonData(int generalId)
        {
            return Sel(generalId);
        }
        public DataTable GetContentByItems(string tableName, int generalId)
        {
            return SqlHelper.ExecuteTable("SELECT * FROM " + tableName + " WHERE GeneralID=@GeneralID", new NpgsqlParameter("GeneralID", generalId));
        }
        /// <summary>
        /// 栏目下的内容，stat 不为空时只取该状态，title 不为空时标题包含 title
        /// </summary>
        public DataTable GetContentList(int nodeId, string stat, string title, int type)
        {
            string sql = "SELECT GeneralID,NodeID,Title,ModelID FROM ET_CommonModel WHERE NodeID=@NodeID";
            if (!string.IsNullOrEmpty(stat))
            {
                sql += " AND Status=@Status";
            }
            if (!string.IsNullOrEmpty(title))
            {
                // The LIKE pattern is joined inside SQL around the bound parameter, so the title
                // text is matched as a substring anywhere in Title.
                sql += " AND Title LIKE '%' || @Title || '%'";
            }
            // All three parameters are always bound, even when the SQL leaves out their filter.
            // Status gets DataConverter.CLng(stat), and Title gets title or an empty string.
            return SqlHelper.ExecuteTable(sql + " ORDER BY GeneralID", new NpgsqlParameter("NodeID", nodeId), new NpgsqlParameter("Status", DataConverter.CLng(stat)), new NpgsqlParameter("Title", title ?? ""));
        }
    }
}
