using System;

namespace LorneVex{
	/// <summary>
	/// Carries the inspector header of a manager: its title, whether the section opens and closes,
	/// the icon name, and an optional help box. It has no behaviour of its own.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class, Inherited = true, AllowMultiple = false)]
	public class DevClassHeaderAttribute : Attribute{

		public readonly string title;
		public readonly bool openClose;
		public readonly string iconName;
		public readonly bool useHelpBox;
		public readonly string helpBoxText;

		/// <summary>
		/// The defaults are the values most managers pass in full, e.g.
		/// [DevClassHeader("Game Data Manager", true, "icon_v2", false, "")].
		/// </summary>
		public DevClassHeaderAttribute(string title, bool openClose = true, string iconName = "icon_v2", bool useHelpBox = false, string helpBoxText = ""){
			this.title = title;
			this.openClose = openClose;
			this.iconName = iconName;
			this.useHelpBox = useHelpBox;
			this.helpBoxText = helpBoxText;
		}
	}
}
