/*
 * Extends the multi-property proxy with applying itself to another proxy, a refreshed copy
 * returning ICommonProperties, and a same-occurrence flag.
 */
using OblaLio.Collections;
using OblaLio.ModelInterface;

namespace OblaLio
{
    public interface ICommonProperties : IMultiPropertyProxy
    {
        void ApplyToProxy(IMultiPropertyProxy proxy);
        ICommonProperties CreateRefreshedCopy();
        bool RequireSameOccurrence
        {
            get;
        }
    }
}
