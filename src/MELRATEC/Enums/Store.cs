/*
 * Store codes; Mgamesbtn picks its link from IAS.Instance.Platform by these values.
 */
namespace MELRATEC.Enums
{
    public enum Store
    {
        None = 0,
        Itunes = 1,
        Amazon = 2,
        GooglePlay = 3
    }
}
