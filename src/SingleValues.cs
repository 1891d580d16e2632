/*
 * Wraps one int and one string, each in a class with a single settable SingleValue property.
 */
namespace CalraNia
{
	public class SingleInteger
	{
		private int singlevalue;
		public int SingleValue
		{
			get { return singlevalue;}
			set { singlevalue = value;}
		}
	}
	public class SingleString
	{
		private string singleValue;
		public string SingleValue
		{
			get { return singleValue;}
			set { singleValue = value;}
		}
	}
}
