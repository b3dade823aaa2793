/*
 * Exposes header tool tips through a property, and its constructor starts LoadToolTips on a
 * thread-pool task without awaiting it.
 */
using PacketDotNet;
using Renci.SshNet;
using System.Threading.Tasks;
using System.Windows;
using WinFi.helper;
using WinFi.Shared.MVVM;

namespace Spectrum.Views
{
	public sealed partial class ToolTipProvider
	{
		public ToolTipProvider()
		{
			_ = Task.Run(LoadToolTips);
		}
		private WinFi.helper.HeaderToolTips toolTips;
		public WinFi.helper.HeaderToolTips ToolTips { get => toolTips; set => toolTips = value; }
	}
}
