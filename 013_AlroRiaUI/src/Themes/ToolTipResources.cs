/*
 * Gives tooltips custom placement so that a tooltip inside a Ribbon appears beside the whole
 * ribbon rather than beside its control. Inside a ribbon, two vertical candidates are offered,
 * just below the ribbon's bottom edge and just above its top. Outside a ribbon, one candidate is
 * offered, shifted down by the tooltip's own height.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;

namespace AlroRia.UI.Themes
{
	public partial class ToolTipResources
	{
		public ToolTipResources()
		{
			this.InitializeComponent();
		}

		/// <summary>
		/// Runs on each load and replaces the placement callback each time. The lambda captures tt
		/// so the callback can read its target and height.
		/// </summary>
		private void onToolTipLoaded(object sender, object args)
		{
			var tt = (ToolTip) sender;
			tt.Placement = PlacementMode.Custom;
			tt.CustomPopupPlacementCallback =
				(popupSize,targetSize,offset)=> placeRibbonToolTip(tt, popupSize, targetSize, offset);
		}

		private static CustomPopupPlacement[] placeRibbonToolTip
			(ToolTip tt, Size popupSize, Size targetSize, Point offset)
		{
			var ctrl = tt.PlacementTarget as FrameworkElement;
			var ribbon = WindowServices.GetAncestor<Ribbon>(ctrl);
			double topPlace = double.NaN;
			double bottomPlace = double.NaN;
			if (ribbon != null && ribbon.IsAncestorOf(tt.PlacementTarget))
			{
				// OffsetY is the ribbon's origin expressed in the target's coordinates. For a
				// target 40 px below the ribbon top in a 100 px ribbon, OffsetY is -40, so
				// topPlace is 100 + 5 - 40 = 65, which is 5 px under the ribbon. bottomPlace is
				// -40 minus the tooltip height, which ends the tooltip at the ribbon's top edge.
				var relativeTr = ribbon.TransformToDescendant(((Visual)tt.PlacementTarget)) as MatrixTransform;

				// If the transform is not a MatrixTransform, both offsets stay NaN.
				if (relativeTr != null)
				{
					topPlace = ribbon.ActualHeight + 5 + relativeTr.Value.OffsetY;
					bottomPlace = relativeTr.Value.OffsetY - tt.ActualHeight;
				}
			}
			else
			{
				return new[]
			 	{
			 		new CustomPopupPlacement(new Point(0, tt.ActualHeight), PopupPrimaryAxis.Vertical)
			 	};
			}

			var topPlacement = new CustomPopupPlacement(new Point(0, topPlace), PopupPrimaryAxis.Vertical);
			var bottomPlacement = new CustomPopupPlacement(new Point(0, bottomPlace), PopupPrimaryAxis.Vertical);

			// The popup uses the first candidate that fits on screen, so the spot below the ribbon
			// is preferred.
			return new[] { topPlacement, bottomPlacement };
		}
	}
}
