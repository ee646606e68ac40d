/*
 * SetterDelegate takes one value. IMultiPropertyProxy exposes its target evaluations as a
 * collection and as live-target enumeration, plus its property data list and a refreshed copy.
 */
using System.Collections.Generic;
using OblaLio.Collections;

namespace OblaLio
{
    public delegate void SetterDelegate(object value);

    public interface IMultiPropertyProxy
    {
        IMultiPropertyProxy CreateRefreshedCopy();
        ICollection<IEvaluation> Targets
        {
            get;
        }
        IList<PropertyData> Properties
        {
            get;
        }
        IEnumerable<IEvaluation> LiveTargets
        {
            get;
        }
    }
}
