/*
 * Supports ordering by looking up product prices and recording an order and its product lines.
 * Each call is forwarded to one backend object that the factory builds on first use of the type
 * and all instances share.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using ICreateDA;
using DALFactory;
using Comman;

namespace DA
{
	public class OrderDA:IDisposable
	{
		#region <<実体化(静的変量)>>
		static readonly IOrderDA objOrderDA = DALFactory.DALAccess.CreateOrderDA();
		#endregion
		
		#region ■Get_Product_Price(ProductID)■購入
		#region ◇説明
		/// <summary>
		/// 商品の価格を返す
		/// </summary>
		/// <param name="ProductID">ProductID</param>
		#endregion

		#region ●コンストラクタ
		public DataSet get_Product_Price(int ProductID)
		{
			DataSet dstmp=new DataSet();
			dstmp=objOrderDA.get_Product_Price(ProductID);
			return(dstmp);
		}
		#endregion
		#endregion
		#region ■intsert_Order(RealName, Address, Tel, Email, OrderID, AllPrice, UserID)■
		#region ◇説明
		/// <summary>
		/// 注文単にデータを追加する
		/// </summary>
		/// <param name="RealName">RealName</param>
		#endregion

		#region ●コンストラクタ
		public int[] intsert_Order(string RealName,string Address,string Tel,string Email,string OrderID,decimal AllPrice,int UserID)
		{
			// The order header takes buyer details, the order number as a string and the total as
			// decimal, and returns an int array from the backend.
			return(objOrderDA.intsert_Order(RealName,Address,Tel,Email,OrderID,AllPrice,UserID));
		}
		#endregion
		#endregion
		#region ■intsert_Product(OrderID, Num, ProductID)■
		#region ◇説明
		/// <summary>
		/// 注文単にデータを追加する
		/// </summary>
		/// <param name="OrderID">OrderID</param>
		#endregion

		#region ●コンストラクタ
		public int intsert_Product(int OrderID,int Num,int ProductID)
		{
			// Product lines take the order as an int, unlike the string OrderID of intsert_Order,
			// so the two calls do not share an ID type.
			return(objOrderDA.intsert_Product(OrderID,Num,ProductID));
		}
		#endregion
		#endregion

		#region <<基本システム処理>>

		#region ●デストラクタ
		~OrderDA()
		{
			Dispose(false);
		}
		#endregion

		#region ●IDisposable 実装
		private bool disposed = false;
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
		public void Dispose(bool disposing)
		{
			if(!disposed)
			{
				if (disposing)
				{
				}
			}
			disposed = true;
		}
		#endregion

		#endregion
	}	
}
