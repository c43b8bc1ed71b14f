/*
 * Queries the ET_Node table through SqlHelper. It returns the children of one parent, all nodes
 * ordered by NodeID, or a single node's name.
 */
using System.Data;
using EvreTix.Common;
using EvreTix.Model;
using Npgsql;

namespace EvreTix.BLL
{
    public class B_Node
    {
        /// <summary>
        /// 父栏目 pid 下的栏目，0 为顶级
        /// </summary>
        public DataTable GetNodeListContainXML(int pid)
        {
            return SqlHelper.ExecuteTable("SELECT * FROM ET_Node WHERE ParentID=@ParentID ORDER BY NodeID", new NpgsqlParameter("ParentID", pid));
        }
        public DataTable GetAllList()
        {
            return SqlHelper.ExecuteTable("SELECT * FROM ET_Node ORDER BY NodeID");
        }
        public M_Node GetNodeXML(int id)
        {
            M_Node model = new M_Node();
            // Only NodeName is copied. An unknown id leaves NodeName null in the returned model
            // rather than returning null.
            DataTable dt = SqlHelper.ExecuteTable("SELECT * FROM ET_Node WHERE NodeID=@NodeID", new NpgsqlParameter("NodeID", id));
            if (dt.Rows.Count > 0)
            {
                model.NodeName = dt.Rows[0]["NodeName"].ToString();
            }
            return model;
        }
    }
}
