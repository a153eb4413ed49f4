/*
 * Contract for orders: a product price lookup, an order insert returning an int array, and a
 * per-product insert keyed by an int OrderID.
 */
using System.Data;
using Comman;

namespace ICreateDA
{
    public interface IOrderDA
    {
        DataSet get_Product_Price(int ProductID);
        int[] intsert_Order(string RealName, string Address, string Tel, string Email, string OrderID, decimal AllPrice, int UserID);
        int intsert_Product(int OrderID, int Num, int ProductID);
    }
}
