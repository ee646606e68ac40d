/*
 * Declares, in the PropertyDataEquality region, a comparer delegate taking two objects and
 * returning an int.
 */
using OblaLio.Application.Geometry.ModelInterface;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.MeshedModes.ModelInterface;
using OblaLio.Numeric;

namespace OblaLio
{
    #region PropertyDataEquality
    public delegate int PropertyDataComparer(object first, object second);

    #endregion
}
