/*
 * Two-member enums: automatic or no fill, automatic or no outline.
 */
namespace OblaLio
{
    public enum DatumPlaneGraphicsFill
    {
        Automatic,
        NoFill
    }

    public enum DatumPlaneGraphicsOutline
    {
        Automatic,
        NoOutline
    }
}
