/*
 * The same shape as PrayerSetting, except that its value is an int.
 */
namespace CalraNia
{
	class PrayerSettingItem
	{
		private int id;
		private int methodID;
		private string description;
		private int value;
		public int ID
		{
			get { return id;}
			set { id = value;}
		}
		public int MethodID
		{
			get { return methodID;}
			set { methodID = value;}
		}
		public string Description
		{
			get { return description;}
			set { description = value;}
		}
		public int Value
		{
			get { return value;}
			// The this. is needed because inside the setter a bare value is the incoming argument,
			// not the field.
			set { this.value = value;}
		}

	}
}
