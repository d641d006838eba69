/*
 * Product is a closed set of two instances, one per ID, each mapped to a two-letter code. Because
 * the constructor is private, callers get a Product only through the static fields or
 * GetByProductCode.
 */
using System;

namespace Valdelin.LicenceValidation.Public
{
	public sealed class Product
	{
		private ProductID m_ID = ProductID.Tradecision;
		public static readonly Product AlveNia = new Product( ProductID.AlveNia );
		public static readonly Product Tradecision = new Product( ProductID.Tradecision );

		enum ProductID
		{
			Tradecision,
			AlveNia,
		};

		private const string TradecisionProductCode = "TD";
		private const string AlveNiaProductCode = "AS";

		/// <summary>
		/// Matching is exact and case-sensitive: "TD" gives Tradecision, "AS" gives AlveNia, and
		/// any other code, including null, gives null.
		/// </summary>
		public static Product GetByProductCode( string productCode )
		{
			Product product = null;
			switch( productCode )
			{
				case TradecisionProductCode:
					product = Tradecision;
					break;
				case AlveNiaProductCode:
					product = AlveNia;
					break;
			}
			return product;
		}
		private Product( ProductID id )
		{
			m_ID = id;
		}

		public string Name
		{
			// Name and ToString both return the enum member name, such as "AlveNia".
			get { return m_ID.ToString(); }
		}

		public string ProductCode
		{
			get
			{
				string retVal = null;
				switch( m_ID )
				{
					case ProductID.Tradecision:
						retVal = TradecisionProductCode;
						break;
					case ProductID.AlveNia:
						retVal = AlveNiaProductCode;
						break;
					default:
						throw new ApplicationException( "Unknown ProductID" );
				}

				return retVal;
			}
		}

		public override string ToString()
		{
			return m_ID.ToString();
		}
	}
}
