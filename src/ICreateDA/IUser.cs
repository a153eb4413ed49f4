/*
 * Contract for admin users: insert returning an int array, delete with a flag, and update by ref.
 */
using System.Data;
using Comman;

namespace ICreateDA
{
    public interface IUser
    {
        int[] insertUser(UserDA objUserDA);
        int del_T_AdminUser(bool T, int ID);
        void update_T_AdminUser(ref UserDA objUserDA);
    }
}
