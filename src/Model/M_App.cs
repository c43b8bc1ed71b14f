/*
 * Holds the data for one ET_App row. B_App.Select fills it and B_App.GetParameters turns it back
 * into query parameters.
 */
using System;

namespace EvreTix.Model
{
    /// <summary>
    /// 应用：Type 0 绑定栏目(NodeID)，1 绑定内容(NodeID 存 GeneralID)
    /// </summary>
    public class M_App
    {
        public int ID { get; set; }
        public string AppName { get; set; }
        public int NodeID { get; set; }
        public int Type { get; set; }
        public string Thumbnails { get; set; }
        public string Clearimg { get; set; }
        public string Author { get; set; }
        public string Description { get; set; }
        public string Furl { get; set; }
        public string Colors { get; set; }
        /// <summary>
        /// When this is never set, AddTime stays DateTime.MinValue and is stored that way.
        /// </summary>
        public DateTime AddTime { get; set; }
    }
}
