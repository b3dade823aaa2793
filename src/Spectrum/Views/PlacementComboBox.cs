using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace Spectrum.Views
{
	public sealed partial class PlacementComboBox : ComboBox
	{
		public PlacementComboBox()
		{
		}

		public override void OnApplyTemplate()
		{
			base.OnApplyTemplate();
			System.Windows.Controls.Primitives.Popup popup = (System.Windows.Controls.Primitives.Popup)Template.

			FindName(

			StringTable.Get(1626849987), 
			this);

			popup.Placement = System.Windows.Controls.Primitives.PlacementMode.Custom;

			popup.CustomPopupPlacementCallback += CallbackCache.placementCallback ??
				(CallbackCache.placementCallback = new CustomPopupPlacementCallback(CallbackCache.Instance.PlacePopup));
		}

		[Serializable]
		private sealed partial class CallbackCache
		{
			public static CustomPopupPlacementCallback placementCallback;

			public static readonly CallbackCache Instance = new CallbackCache();

			// Places the popup at the origin of its target.
			public CustomPopupPlacement[] PlacePopup(Size popupSize, Size targetSize, Point offset)
			{
				return new CustomPopupPlacement[] { new CustomPopupPlacement() };
			}
		}
	}
}
