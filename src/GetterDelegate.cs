/*
 * Parameterless delegate that returns a value typed only as object.
 */
namespace OblaLio
{
    public delegate object GetterDelegate();
}
