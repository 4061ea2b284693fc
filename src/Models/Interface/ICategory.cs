using System.Collections.Generic;
using Models.Entities;
namespace Models.Interface
{
    public interface ICategory
    {
        List<Category> GetCateList();
        int GetCateCount();   
        /// <summary>
        /// CateValue may be an OtherUrl or a numeric CateID as text. The OtherUrl match is checked
        /// first.
        /// </summary>
        Category GetCate(string CateValue);
        /// <summary>
        /// 增加分类
        /// </summary>
        /// <param name="cate"></param>
        /// <returns></returns>
        int AddCate(Category cate);
        /// <summary>
        /// 删除分类
        /// </summary>
        /// <param name="CateID"></param>
        /// <returns></returns>
        int DelCate(int CateID);
        /// <summary>
        /// 修改分类
        /// </summary>
        /// <param name="cate"></param>
        /// <returns></returns>
        int UpdateCate(Category cate); 
        /// <summary>
        /// Returns how many categories use this OtherUrl, so 0 means none.
        /// </summary>
        int GetIsOtherUrl(string value);
        int GetCateID(string value);
        int GetCateIfExist(string value);
    }
}
