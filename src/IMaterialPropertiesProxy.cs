using System.Collections.Generic;
using OblaLio.Numeric;

namespace OblaLio
{
    /// <summary>
    /// A proxy whose targets carry a material: the material editor and converter read and set the
    /// material through it.
    /// </summary>
    public interface IMaterialPropertiesProxy
    {
        object GetMaterialProps();
        object GetMaterialDensity();
        object GetMaterial();
        object GetAnyMaterial();
        void SetMaterialProps(object complicated);
        IEnumerable<IHasMaterial> MaterialTargets { get; }
        IUnits ProxyUnits { get; }
    }
}
