/*
 * Exposes a read-only System.Drawing color and an IColorMaterial.
 */
using System.Drawing;

namespace OblaLio
{
    public interface IColorHelper 
    {
        Color Color
        {
            get;
        }
        IColorMaterial ColorMaterial
        {
            get;
        }
    }
}
