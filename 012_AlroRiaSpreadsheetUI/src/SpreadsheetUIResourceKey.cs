/*
 * Builds WPF resource keys that name a spreadsheet UI resource by its id and by the assembly
 * holding this class; two keys are equal when both parts match.
 */
using System.Windows;
using System.Windows.Controls;
using System.Reflection;

namespace AlroRia.Spreadsheet.UI
{
	internal class SpreadsheetUIResourceKey : System.Windows.ResourceKey
	{
		public override Assembly Assembly
		{
			get
			{
				return typeof(SpreadsheetUIResourceKey).Assembly;
			}
		}

		public SpreadsheetUIResourceKey(SpreadsheetUIResourceId resourceId)
		{
			ResourceId = resourceId;
		}

		private SpreadsheetUIResourceId ResourceId;

		/// <summary>
		/// Adds the assembly and id hashes, so two keys that Equals finds equal, having the same
		/// assembly and id, always hash alike.
		/// </summary>
		public override int GetHashCode()
		{
			return Assembly.GetHashCode() + ResourceId.GetHashCode();
		}
		public override bool Equals(object obj)
		{
			if (obj == this)
				return true;
			SpreadsheetUIResourceKey other = obj as SpreadsheetUIResourceKey;
			if (other == null)
				return false;

			return other.Assembly == Assembly && other.ResourceId == ResourceId;
		}

		public override string ToString()
		{
			return base.ToString() + " " + ResourceId;
		}
	}
}
