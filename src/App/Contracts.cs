/*
 * Declares small contracts: a factory that creates handlers, handlers that report activity, expose
 * state and reset, a start hook, a pointer overlay with show and hide checks at a point, a
 * parameterless callback and a two-value theme.
 */
using System.Windows;

internal interface IHandlerProvider
{
	IHandler CreateHandler();
}

internal interface IHandler
{
	bool IsActive();

	object GetState();

	void Reset();
}

internal interface ILifecycle
{
	void Start();
}

public interface IPointerOverlay
{
	void Show2();

	void Hide2();

	/// <summary>
	/// Each check takes a WPF point, so the overlay can accept or refuse a show or hide at a given
	/// position before Show2 or Hide2 is called.
	/// </summary>
	bool CanShowAt(Point point);

	bool CanHideAt(Point point);
}

internal delegate void ActionHandler();

public enum AppTheme
{
	Light = 0,
	Dark = 1
}
