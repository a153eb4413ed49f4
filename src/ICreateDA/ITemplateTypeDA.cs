/*
 * Contract for template categories, including a paged template listing that sets RecordCount and a
 * lookup by a TemplateType passed by ref.
 */
using System.Data;
using Comman;

namespace ICreateDA
{
    public interface ITemplateTypeDA
    {
        int RecordCount { get; }
        DataView Get_T_TemplateType();
        DataView Get_T_TemplateType(ref TemplateType objTemplateType);
        DataView Get_T_Template(int CurrentPage, int PageSize, string TypeId);
        DataView get_T_TemplateType_List();
    }
}
