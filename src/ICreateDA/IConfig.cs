/*
 * Contract for changing the ICP value of the config row with the given ID.
 */
using System.Data;
using Comman;

namespace ICreateDA
{
    public interface IConfig
    {
        int update_ICP(string ICP, int ID);
    }
}
