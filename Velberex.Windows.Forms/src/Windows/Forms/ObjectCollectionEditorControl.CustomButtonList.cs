/*
 * Declares the handler and event data for a custom button click, which carry the list view items
 * given at construction.
 */
namespace Velberex.Windows.Forms
{
	public delegate void CustomButtonClickEventHandler(object sender, CustomButtonClickEventArgs e);

	public class CustomButtonClickEventArgs : EventArgs
	{
		#region Functions
		public CustomButtonClickEventArgs(List<ListViewItem> listItems)
		{
			ListItems = listItems;
		}
		#endregion Functions

		#region Properties
		public List<ListViewItem> ListItems { get; private set; }
		#endregion Properties
	}

}
