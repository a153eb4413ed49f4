/*
 * Contract for inserting and updating an advert, each taking it by ref.
 */
using System.Data;
using Comman;

namespace ICreateDA
{
    public interface IAdvManageDA
    {
        int insert_Advertisement(ref AdvManage objAdvManage);
        int update_Advertisement(ref AdvManage objAdvManage);
    }
}
