using System.Windows;
using System.Windows.Controls;
using WinFi.helper;

namespace Spectrum.Views {
	/// <summary>
	/// The tab control's template parts (template in Themes/Generic.xaml) and the names under which
	/// other files call its members.
	/// </summary>
	public sealed partial class DraggableTabControl {
		private TextBlock titleText;

		static DraggableTabControl() {
			DefaultStyleKeyProperty.OverrideMetadata(typeof(DraggableTabControl), new FrameworkPropertyMetadata(typeof(DraggableTabControl)));
		}

		/// <summary>Applies the template and takes its parts.</summary>
		private void TakeTemplateParts() {
			ApplyTemplate();
			windowGrid = GetTemplateChild("windowGrid") as Grid;
			HeaderHost = GetTemplateChild("HeaderHost") as ItemsControl;
			contentGrid = GetTemplateChild("contentGrid") as Grid;
			DropOverlay = GetTemplateChild("DropOverlay") as Border;
			titleText = GetTemplateChild("TitleText") as TextBlock;
		}

		/// <summary>True when the screen point (device pixels) lies over this control's drop area, which it then shows.</summary>
		public bool IsOverDropArea(Point location) => IsPointOverOverlay(location);

		public WinFi_Window GetTabHost() => GetHostWindow();

		public WinFi_Window GetTabView() => GetHostWindow();

		public WinFi_Window GetTabState() => GetHostWindow();

		public WinFi_Window Active_Tab_View() => GetHostWindow();

		/// <summary>The title shown beside the tab headers (the open settings page).</summary>
		public DraggableTabControl GetTitleBar() => this;

		public void SetTitle(string title) {
			if (titleText != null) {
				titleText.Text = title;
			}
		}
	}
}
