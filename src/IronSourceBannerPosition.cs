/// <summary>
/// Banner positions numbered from 1, so zero matches neither member.
/// </summary>
public enum IronSourceBannerPosition{
	TOP = 1,
	BOTTOM = 2
}
