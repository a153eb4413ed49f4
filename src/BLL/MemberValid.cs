/*
 * Decides whether a menu page identified by Code and language may be entered, from the config's
 * Member flag and the menu's IsEncrypt column. The constructor stores the code and language and
 * then loads the flag, so Valid depends on that earlier load. Valid is false only when membership
 * is on, the matching menu row is encrypted and S is true.
 */
using System;
using System.Collections.Generic;

namespace BLL
{
    /// <summary>
    /// 验证MEMBER进入登陆界面
    /// </summary>
    public class MemberValid
    {
        #region 参数

        private string Code = string.Empty;

        private int LanguageID = 0;

        private bool Member = false;

        #endregion

        public MemberValid(string Code, int LanguageID)
        {
            Code = Comman.strValid.strfiller(Code);

            this.Code = Code;
            this.LanguageID = LanguageID;

            GetMember();
        }

        /// <summary>
        /// 获取配置
        /// </summary>
        private void GetMember()
        {
            using (DA.CommanDA configDA = new DA.CommanDA())
            {
                try
                {
                    List<Comman.configDA> list = configDA.Get_T_Config();

                    // An empty config list leaves Member false, so Valid then always returns true.
                    Member = list.Count > 0 && list[0].Member;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
        }

        /// <summary>
        /// 是否读取成功
        /// </summary>
        /// <param name="S"></param>
        /// <returns></returns>
        public bool Valid(bool S)
        {
            bool results = false;

            if (Member)
            {
                using (DA.CommanDA configDA = new DA.CommanDA())
                {
                    // Single quotes in Code are doubled so the SQL literal stays closed.
                    string IsEncrypt = configDA.DynamicSql("T_SysMenu", "IsEncrypt", "Code", "'" + Code.Replace("'", "''") + "' and IsDelete = " + configDA.SqlAdatpter(0) + " and languageID =" + LanguageID);

                    // No matching row gives an empty string, which is treated as not encrypted.
                    if (IsEncrypt == "") IsEncrypt = "false";

                    if (bool.Parse(IsEncrypt))
                    {
                        // For an encrypted row the result is the inverse of S.
                        if (S) results = false; else results = true;
                    }
                    else
                    {
                        results = true;
                    }
                }
            }
            else
            {
                results = true;
            }

            return results;
        }
    }
}
