/*
 * Reads and updates home-page content records in an Access database through AccessHelper. Get_Home
 * first picks the template flagged for a language, then loads that language's home rows for that
 * template. get_Home_Info loads one row by ID, and update_T_Home rewrites that row's title and
 * content.
 */
using System;
using System.Data;
using System.Data.OleDb;
using ICreateDA;
using DBUtility;
using Comman;

namespace AccessDAL {
    public class HomeManageDA: IHomeManageDA {
        public DataView Get_Home(int LanguageID) {
            DataSet ds = new DataSet();
            int TemplateID = 0;
            string strSql = "Select [ID] From [T_Template] Where";
            // Languages 0, 1 and 25 each check a different template flag column.
            if (LanguageID == 0)
                strSql += " TemplateCN = true";
            else if (LanguageID == 1)
                strSql += " TemplateEN = true";
            else if (LanguageID == 25)
                strSql += " TemplateFN = true";
            object obj = AccessHelper.ExecuteScalar(AccessHelper.ConnString, CommandType.Text, strSql);
            // When no template row matches, or the scalar is not an Int32, TemplateID stays 0 and
            // the next query filters on template 0.
            if (obj is System.Int32) TemplateID = (int)obj;
            strSql = "Select [ID],[CateID],[LanguageID],[Title],[Content],[TemplateID] From [T_Home] Where [LanguageID] = " + LanguageID + " And [TemplateID] = " + TemplateID;
            ds = AccessHelper.FillDataSet(AccessHelper.ConnString, CommandType.Text, strSql, "Template_Address");
            return ds.Tables["Template_Address"].DefaultView;
        }
        public DataSet get_Home_Info(int ID) {
            DataSet ds = new DataSet();
            string strSql = "Select Top 1 [ID],[CateID],[LanguageID],[Title],[Content] From [T_Home] Where [ID] = " + ID;
            ds = AccessHelper.FillDataSet(AccessHelper.ConnString, CommandType.Text, strSql, "T_Home_Info");
            return ds;
        }

        public int update_T_Home(ref HomeManage objHomeManage) {
            int upload = 0;
            string strSql = "Update [T_Home] Set [Title] = ?,[Content] = ? Where [ID] = " + objHomeManage.ID;
            // OleDb binds "?" placeholders by position, so Title must stay before Content here.
            OleDbParameter[] parms = new OleDbParameter[] {
                new OleDbParameter("?", (object)objHomeManage.Title ?? string.Empty),
                new OleDbParameter("?", (object)objHomeManage.Content ?? string.Empty)
            };
            // Returns the affected row count from ExecuteNonQuery.
            upload = AccessHelper.ExecuteNonQuery(AccessHelper.ConnString, CommandType.Text, strSql, parms);
            return upload;
        }
    }
}
