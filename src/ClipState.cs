// ClipDetail.IsVideoLoaded relies on this order.
public enum ClipState
{
	New,
	ReadyToLoad,
	Loading,
	Loaded,
	Playing,
	Cancelled,
	Complete
}
