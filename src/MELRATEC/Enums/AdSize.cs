/*
 * Advert size codes that IASHolder passes to GetAdvert; Square is its default.
 */
namespace MELRATEC.Enums
{
	public enum AdSize
	{
		None = -1,
		Banner = 0,
		Square = 4,
	}
}
