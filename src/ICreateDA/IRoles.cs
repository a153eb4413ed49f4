/*
 * Contract for admin roles: insert returns an int array; update and delete each take a bool flag
 * T.
 */
using System.Data;
using Comman;

namespace ICreateDA
{
    public interface IRoles
    {
        int[] insert_T_AdminRole(ref RoleDA objRoleDA);
        void update_T_AdminRole(ref RoleDA objRoleDA, bool T);
        int del_T_AdminRole(bool T, int ID);
    }
}
