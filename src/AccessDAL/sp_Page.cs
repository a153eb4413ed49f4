/*
 * Builds paged SELECT statements for Access, which has no row offset, by excluding earlier pages
 * through TOP subqueries. Each call first counts the matching rows and stores the total in Counts,
 * so Counts is meaningful only after a call. sp_page skips earlier rows by comparing the key
 * column against the maximum or minimum of the previous keys. S_page skips them with NOT IN.
 */
using System.Data;
using System.Data.OleDb;
using DBUtility;

namespace AccessDAL
{
    class sp_Page
    {
        /// <summary>
        /// If the count query does not return an int, the value from the previous call is kept.
        /// </summary>
        private int counts;
        public int Counts
        {
            get { return counts; }
            set { counts = value; }
        }
        public DataSet sp_page(string tb, string col,int coltype, bool orderby,
           string collist, int pagesize, int page, string condition,string TableName)
        {
            DataSet dstemp = new DataSet();
            string strSql = "";
            string strCondition = "";
            string strMidSql = "";
            if (string.IsNullOrEmpty(condition))
            {
                // strCondition always ends in WHERE or AND, so the key comparison can be appended
                // to it directly.
                strCondition = " Where ";
                strMidSql = "";
            }
            else
            {
                strCondition = " WHERE (" + condition + ") AND ";
                strMidSql = " WHERE (" + condition + ")";
            }
            strSql = "Select COUNT(*) FROM " + tb + strMidSql; 
            object objScalar = AccessHelper.ExecuteScalar(AccessHelper.ConnString, CommandType.Text, strSql);
            if (objScalar is int) counts = (int)objScalar;
            if (!orderby)
            {
                // Example with pagesize 10 and page 3: the subquery takes the first 20 keys in
                // ascending order and finds their MAX, and the outer query returns the next 10
                // rows whose key is greater. This only works when col is unique.
                strSql =
                "SELECT TOP " + pagesize + " " + collist + " From " + tb + strCondition + col + ">(SELECT MAX("
                + col + ") From (SELECT TOP " + pagesize * (page - 1) + " " + col + " From "
                + tb + strMidSql + " order by " + col + ")t) ORDER BY "
                + col;
                // Page 1 has no earlier rows to skip, so the plain TOP query replaces the subquery
                // form, which would otherwise ask for TOP 0.
                if (page == 1)
                {
                    strSql =
                    "SELECT TOP " + pagesize + " " + collist + " FROM "
                    + tb + strMidSql + " ORDER BY "
                    + col;
                }
            }
            else
            {
                // For descending order, the logic is mirrored: it returns the rows whose key is
                // below the MIN of the first pagesize*(page-1) keys taken in descending order.
                strSql =
                "SELECT TOP " + pagesize + " " + collist + " From " + tb + strCondition + col + "<(SELECT MIN("
                + col + ") From (SELECT TOP " + pagesize * (page - 1) + " " + col + " From "
                + tb + strMidSql + " order by " + col + " desc)t) ORDER BY "
                + col + " desc";
                if (page == 1)
                {
                    strSql =
                    "SELECT TOP " + pagesize + " " + collist + " FROM "
                    + tb + strMidSql + " ORDER BY "
                    + col + " desc";
                }
            }
            dstemp = AccessHelper.FillDataSet(AccessHelper.ConnString, CommandType.Text, strSql,TableName);
            return dstemp;
        }
        public DataSet S_page(string Table, string PageName, string PageOrder, int Page, int PageSize, string Col, string Where, string Order,string TableName)
        {
            DataSet dstemp = new DataSet();
            string strSql = "";
            string StrWhere = "";
            string StrOrder = "";
            // Using "1=1" keeps a WHERE clause in place, so the later page branch can always
            // append AND.
            if (string.IsNullOrEmpty(Where)) StrWhere = " Where 1=1"; else StrWhere = " Where (" + Where + ")";
            // PageName is always appended last, so rows with equal Order values still sort in a
            // fixed order.
            if (string.IsNullOrEmpty(Order)) StrOrder = " Order By " + PageName + " " + PageOrder; else StrOrder = " Order By " + Order + ", " + PageName + " " + PageOrder;
            strSql = "Select Count(*) From " + Table + StrWhere;
            object objScalar = AccessHelper.ExecuteScalar(AccessHelper.ConnString, CommandType.Text, strSql);
            if (objScalar is int) counts = (int)objScalar;
            // With no matching rows, the query runs without TOP and returns an empty table that
            // still has its columns.
            if (counts == 0) strSql = "Select " + Col + " From " + Table + StrWhere; else
            {
                strSql = "Select Top " + PageSize + " " + Col;
                // Example with Page 3 and PageSize 10: the first 20 PageName values in StrOrder
                // are excluded, and the next 10 are taken in the same order, so PageName must
                // identify each row uniquely.
                if (Page == 1) strSql = strSql + " From " + Table + StrWhere + StrOrder; else strSql = strSql + " From " + Table + StrWhere + " AND " + PageName + " Not In(Select Top " + PageSize * (Page - 1) + " " + PageName + " FROM " + Table + StrWhere + StrOrder + ")" + StrOrder;
            }
            dstemp = AccessHelper.FillDataSet(AccessHelper.ConnString, CommandType.Text, strSql, TableName);
            return dstemp;
        }
    }
}
