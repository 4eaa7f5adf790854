/*
 * Four times of day, numbered 0 to 3 in the order they occur.
 */
namespace com.bribevex.Common
{
    public enum DayType
    {
        Morning = 0,
        Noon = 1,
		Dusk = 2,
        Night = 3,
    }
}
