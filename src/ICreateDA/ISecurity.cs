/*
 * Contract for admin security: user lookup, login returning a string array, login and operation
 * logging, password change, and a database backup to a given path.
 */
using System.Data;
using System.Collections.Generic;
using Comman;

namespace ICreateDA
{
    public interface ISecurity
    {
        List<UserDA> Get_T_AdminUser(int uID);
        string[] Login(UserDA objUserDA);
        void WriteLog(string UserID, int AdminID, bool Valid, string IP, string Reason);
        void WriteOpt(string OptDes, int OptUID);
        int editPassWord(int ID, string newPassWord);
        void DABack(string DAName, string BackPath);
    }
}
