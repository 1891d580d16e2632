/*
 * A setting row holding an id, a method id, a string value and a description.
 */
namespace CalraNia
{
	class PrayerSetting
	{
		private int id;
		private int methodid;
		private string value;
		private string description;
		public int Id
		{
			get { return id;}
			set { id = value;}
		}
		public string Value
		{
			get { return value;}
			// The this. is needed because inside the setter a bare value is the incoming argument,
			// not the field.
			set { this.value = value;}
		}
		public string Description
		{
			get { return description;}
			set { description = value;}
		}
		public int MethodId
		{
			get { return methodid;}
			set { methodid = value;}
		}
	}
}
