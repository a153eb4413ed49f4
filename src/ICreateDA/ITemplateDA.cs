/*
 * Contract for templates: a paged listing filtered by TypeId, whose total is left in RecordCount,
 * plus insert, update and delete by ref.
 */
using System.Data;
using Comman;

namespace ICreateDA
{
    public interface ITemplateDA
    {
        int RecordCount { get; }
        DataView Get_T_Template(int CurrentPage, int PageSize, string TypeId);
        int update_T_Template(ref Template objTemplate);
        int insert_T_Template(ref Template objTemplate);
        int del_T_Template(ref Template objTemplate);
    }
}
