/*
 * Contract for content writes: list flag and order changes, deletes, and updates or inserts for
 * links, pictures, downloads, products, config, guestbook, feedback, Q&A, info and leave-word
 * records.
 */
using System.Data;
using Comman;

namespace ICreateDA
{
    public interface IContents
    {
        int Update_List_Operation(int ID, string Table, int Value, string Type);
        int del_List(string Table, string ID);
        int update_Link(ref LinkListDA objLinkListDA);
        void update_ListOrder(string TableName, int ID, int OrderID, int cateID, int ord, bool IsTop);
        int update_T_25_PicList(ref PicListDA objPicListDA);
        int update_T_30_Download(ref loadListDA objloadListDA);
        int update_T_20_Product(ref ProductDA objProductDA);
        int update_T_Config(ref configDA objconfigDA);
        int insert_T_80_gBook(ref LeaveWordDA objLeaveWordDA);
        int insert_T_85_Feedback(ref LeaveWordDA objLeaveWordDA);
        int insert_T_70_QA(ref QA objQA);
        int update_T_70_QA(ref QA objQA);
        /// <summary>
        /// These two return int arrays, unlike the single int from the other writes; the meaning of
        /// each element is set by the implementation.
        /// </summary>
        int[] insert_Info(ref InfoDA objInfoDA);
        int[] addInfoList(InfoListDA objInfoListDA);
        int updateInfoList(ref InfoListDA objInfoListDA);
        int update_LeaveWord(ref LeaveWordDA objLeaveWordDA);
    }
}
