/*
 * Value type holding a tessellation quality level, surface and normal tolerances and a maximum
 * edge length. It is bound through attributes to TesselationQualityEditor and
 * TessellationQualityConverter.
 */
using OblaLio.ModelInterface;

namespace OblaLio
{
    [System.ComponentModel.Editor(typeof(TesselationQualityEditor), typeof(System.Drawing.Design.UITypeEditor))]
    [System.ComponentModel.TypeConverter(typeof(TessellationQualityConverter))]
    public struct TessellationQualityProxy
    {
        #region Variables
        internal int quality;
        internal double surfaceTol;
        internal double normalTol;
        internal double maxEdgeLength;
        #endregion
    }
}
