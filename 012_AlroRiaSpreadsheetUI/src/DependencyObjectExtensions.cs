using System.Windows;
using AlroRia.UI;

namespace AlroRia.Spreadsheet.UI
{
	/// <summary>
	/// Visual tree look-ups written as calls on the element.
	/// </summary>
	internal static class DependencyObjectExtensions
	{
		/// <summary>
		/// The element itself when it is a T, else its nearest visual ancestor that is one; null
		/// when none is.
		/// </summary>
		public static T GetAncestor<T>(this DependencyObject obj) where T : DependencyObject
		{
			return WindowServices.GetAncestor<T>(obj);
		}
	}
}
