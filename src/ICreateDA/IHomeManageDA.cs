/*
 * Contract for reading home content by language or by ID, and for updating it.
 */
using System.Data;
using Comman;

namespace ICreateDA
{
    public interface IHomeManageDA
    {
        DataView Get_Home(int LanguageID);
        DataSet get_Home_Info(int ID);
        int update_T_Home(ref HomeManage objHomeManage);
    }
}
