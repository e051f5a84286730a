/*
 * Declares the four-value Product enum alongside a plain settable ProductName string that is not
 * linked to it.
 */
namespace MELNOVIK.Indigo.Models
{
	public class Constants
	{
		private string productName;
		public enum Product
		{
			CASINO,
			POKER,
			SPORTS,
			BINGO
		}

		public string ProductName
		{
			get
			{
				return productName;
			}

			set
			{
				productName = value;
			}
		}

		public Constants()
		{
		}
	}
}
