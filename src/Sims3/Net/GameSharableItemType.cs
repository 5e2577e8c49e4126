/*
 * The two item kinds are numbered implicitly 0 and 1, in the order listed.
 */
namespace Sims3.Net
{
    public enum GameSharableItemType : int {
		kGameSharableItemType_Memory,
		kGameSharableItemType_HolidayGreetingCard
	}
}
