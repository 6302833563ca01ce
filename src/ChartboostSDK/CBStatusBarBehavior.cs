/*
 * Lists three status bar behaviors, numbered from zero in declared order.
 */
namespace ChartboostSDK {

public enum CBStatusBarBehavior {
	Ignore = 0,
	RespectButtons,
	Respect
}
}
