/*
 * Reads and writes rows of the ET_App table through SqlHelper, always with named Npgsql
 * parameters. Select wraps Sel(id) and copies the first row into an M_App. Insert and Update share
 * one parameter list built by GetParameters, so the column names in both SQL strings must match
 * it. Null strings in the model are stored as empty strings.
 */
using System;
using System.Data;
using EvreTix.Common;
using EvreTix.Model;
using Npgsql;

namespace EvreTix.BLL
{
    public class B_App
    {
        public M_App Select(int id)
        {
            M_App model = new M_App();
            // When no row has this ID, the loop body is skipped and the model is returned unset:
            // ID 0, strings null, AddTime DateTime.MinValue.
            DataTable dt = Sel(id);
            if (dt.Rows.Count > 0)
            {
                DataRow dr = dt.Rows[0];
                // Text columns that hold NULL become empty strings through ToString, but
                // Convert.ToInt32 and Convert.ToDateTime throw on a DBNull value.
                model.ID = Convert.ToInt32(dr["ID"]);
                model.AppName = dr["AppName"].ToString();
                model.NodeID = Convert.ToInt32(dr["NodeID"]);
                model.Type = Convert.ToInt32(dr["Type"]);
                model.Thumbnails = dr["Thumbnails"].ToString();
                model.Clearimg = dr["Clearimg"].ToString();
                model.Author = dr["Author"].ToString();
                model.Description = dr["Description"].ToString();
                model.Furl = dr["Furl"].ToString();
                model.Colors = dr["Colors"].ToString();
                model.AddTime = Convert.ToDateTime(dr["AddTime"]);
            }
            return model;
        }
        public DataTable Sel(int id)
        {
            return SqlHelper.ExecuteTable("SELECT * FROM ET_App WHERE ID=@ID", new NpgsqlParameter("ID", id));
        }
        public DataTable Sel()
        {
            return SqlHelper.ExecuteTable("SELECT * FROM ET_App ORDER BY ID");
        }
        public DataTable SelByAppName(string name)
        {
            // The match is exact, and every row with that name is returned, so callers get an
            // empty table when the name is unused.
            return SqlHelper.ExecuteTable("SELECT * FROM ET_App WHERE AppName=@AppName", new NpgsqlParameter("AppName", name));
        }
        public void Insert(M_App model)
        {
            SqlHelper.ExecuteSql("INSERT INTO ET_App(AppName,NodeID,Type,Thumbnails,Clearimg,Author,Description,Furl,Colors,AddTime) VALUES(@AppName,@NodeID,@Type,@Thumbnails,@Clearimg,@Author,@Description,@Furl,@Colors,@AddTime)", GetParameters(model));
        }
        public void Update(M_App model)
        {
            SqlHelper.ExecuteSql("UPDATE ET_App SET AppName=@AppName,NodeID=@NodeID,Type=@Type,Thumbnails=@Thumbnails,Clearimg=@Clearimg,Author=@Author,Description=@Description,Furl=@Furl,Colors=@Colors,AddTime=@AddTime WHERE ID=@ID", GetParameters(model));
        }
        public void Del(int id)
        {
            SqlHelper.ExecuteSql("DELETE FROM ET_App WHERE ID=@ID", new NpgsqlParameter("ID", id));
        }
        /// <summary>
        /// Both Insert and Update use this full set of eleven parameters. Their names must match
        /// the @ placeholders, and ?? "" keeps a null text field from being sent as a null value.
        /// </summary>
        private NpgsqlParameter[] GetParameters(M_App model)
        {
            return new NpgsqlParameter[] {
                new NpgsqlParameter("ID", model.ID),
                new NpgsqlParameter("AppName", model.AppName ?? ""),
                new NpgsqlParameter("NodeID", model.NodeID),
                new NpgsqlParameter("Type", model.Type),
                new NpgsqlParameter("Thumbnails", model.Thumbnails ?? ""),
                new NpgsqlParameter("Clearimg", model.Clearimg ?? ""),
                new NpgsqlParameter("Author", model.Author ?? ""),
                new NpgsqlParameter("Description", model.Description ?? ""),
                new NpgsqlParameter("Furl", model.Furl ?? ""),
                new NpgsqlParameter("Colors", model.Colors ?? ""),
                new NpgsqlParameter("AddTime", model.AddTime)
            };
        }
    }
}
