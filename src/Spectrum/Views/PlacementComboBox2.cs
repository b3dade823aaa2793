/*
 * A ComboBox that switches its template's drop-down popup to a custom placement.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace Spectrum.Views
{
	public sealed class PlacementComboBox2 : ComboBox
	{
		public PlacementComboBox2()
		{

		}

		public override void OnApplyTemplate()
		{
			base.OnApplyTemplate();

			Popup popup = (Popup)this.Template.FindName("PART_Popup", this);
			popup.Placement = PlacementMode.Custom;
			popup.CustomPopupPlacementCallback += (popupSize, targetSize, offset) =>
			{
				// A single default placement puts the popup's top-left at the combo box's
				// top-left, so the list opens over the control instead of below it.
				return new CustomPopupPlacement[] { new CustomPopupPlacement() };
			};
		}
	}
}
