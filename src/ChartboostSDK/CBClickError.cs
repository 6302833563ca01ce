/*
 * Names the kinds of failure a click can report, numbered from zero.
 */
namespace ChartboostSDK {

public enum CBClickError {
	UriInvalid = 0,
	UriUnrecognized,
	AgeGateFailure,
	Internal
}

}
