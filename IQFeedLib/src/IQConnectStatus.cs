/*
 * Connection status codes; an unset value is zero, which is EmptyMessage.
 */
namespace IQFeedLib
{
	public enum IQConnectStatus : int
	{
		EmptyMessage = 0,
		OK = 1,
		LoginFailed = 2,
		OfflineNotification = 3,
		IQFeedTerminating = 4
	}
}
