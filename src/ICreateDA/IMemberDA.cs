/*
 * Contract for members: insert returns an int array; reads, full updates and Appearance-only
 * updates are separate calls.
 */
using System.Data;
using Comman;

namespace ICreateDA
{
    public interface IMemberDA
    {
        int[] insert_Member(ref Member objMember);
        DataView Get_T_Member(int ID);
        int update_T_Member(ref Member objMember);
        int update_T_Member_Appearance(ref Member objMember);
    }
}
