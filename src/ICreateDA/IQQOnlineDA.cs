/*
 * Contract for listing, adding and updating QQ customer-service entries.
 */
using System.Data;
using Comman;

namespace ICreateDA
{
    public interface IQQOnlineDA
    {
        int insert_QQOnline(ref QQOnline objQQOnline);
        DataView get_QQOnline();
        int update_QQOnline(ref QQOnline objQQOnline);
    }
}
