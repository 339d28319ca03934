using System.Windows;

namespace Net.DalbeTor.SOLLETIX.Datapage.HelperLib
{
	/// <summary>
	/// Interaction logic for brushstyle.xaml
	/// </summary>

	public partial class brushstyle : ResourceDictionary
	{
		/// <summary>
		/// Code-behind for the brushstyle resource dictionary. It adds no members.
		/// </summary>
		public brushstyle()
		{
		}
	}
}
