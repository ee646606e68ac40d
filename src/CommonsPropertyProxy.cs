/*
 * Holds three shared pieces of the property layer. The first is a descriptor whose values always
 * count as needing serialization. The second is a serializable X/Y value made of two strings. The
 * third is an abstract base for proxies whose property list can be merged into another proxy. That
 * merge in ApplyToProxy copies every PropertyData only if each target of the receiving proxy
 * passes two checks: it must satisfy the occurrence rule, and it must share a master with one of
 * this proxy's targets. A single failing target cancels the whole merge.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using OblaLio.Collections;
using OblaLio.ComponentConstraintSolver;
using OblaLio.Geometry;
using OblaLio.Model;
using OblaLio.Numeric;
using OblaLio.UserInterface;

namespace OblaLio
{
    public class XYLocationPropertyDescriptor : PropertyDescriptorProxy
    {
        public XYLocationPropertyDescriptor(PropertyDescriptor original, string name, Attribute[] attributes)
            : base(original, name, attributes)
        {
        }

        /// <summary>
        /// Reports true for any component, so the value is never treated as left at its default.
        /// </summary>
        public override bool ShouldSerializeValue(object component)
        {
            return true;
        }
    }

    [Serializable]
    [TypeConverter(typeof(PointExpandableConverter))]
    public class PointProxy
    {
        /// <summary>
        /// Both fields are null here, so X and Y read as empty strings.
        /// </summary>
        public static readonly PointProxy Empty = new PointProxy();
        private string x;
        private string y;


        private PointProxy()
        {
            x = y = null;
        }

        public PointProxy(string x, string y)
        {
            this.x = x;
            this.y = y;
        }

        /// <summary>
        /// Reads never return null, but the stored field stays null until set, and Equals compares
        /// the stored fields.
        /// </summary>
        public string X
        {
            get
            {
                return x ?? string.Empty;
            }
            set
            {
                x = value;
            }
        }

        public string Y
        {
            get
            {
                return y ?? string.Empty;
            }
            set
            {
                y = value;
            }
        }

        /// <summary>
        /// Compares the raw fields rather than X and Y. For example, Empty (null, null) is not
        /// equal to new PointProxy("", ""), even though both read as two empty strings.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }
            PointProxy typedObj = (PointProxy)obj;
            if (x != typedObj.x)
            {
                return false;
            }
            if (y != typedObj.y)
            {
                return false;
            }
            return true;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }


    /// <summary>
    /// Derived classes supply RequireSameOccurrence and CreateRefreshedCopy, and they add their own
    /// entries to Properties.
    /// </summary>
    public abstract class CommonPropertiesProxy<TEvaluation> : MultiObjectProxy<TEvaluation>, ICommonProperties
        where TEvaluation : class, IEvaluation
    {
        public abstract bool RequireSameOccurrence { get; }

        protected CommonPropertiesProxy(ICollection<TEvaluation> evals, bool modifiesDocument, bool showDebugProps)
            : base(evals, modifiesDocument, showDebugProps, false)
        {
        }

        protected CommonPropertiesProxy(ICollection<TEvaluation> evals, bool modifiesDocument)
            : base(evals, modifiesDocument, true, false)
        {
        }

        /// <summary>
        /// A proxy with no properties contributes nothing. When proxy.Targets yields no TEvaluation
        /// items, every property is added. Merged PropertyData objects are the same instances as in
        /// this proxy's list, so the receiving proxy shares them.
        /// </summary>
        public void ApplyToProxy(IMultiPropertyProxy proxy)
        {
            if (Properties.Count == 0)
            {
                return;
            }
            foreach (TEvaluation item in Walk.Filter<TEvaluation>(proxy.Targets))
            {
                // When RequireSameOccurrence is true, any receiving target not among this proxy's
                // own targets aborts the merge.
                if (!Targets.Contains(item) && RequireSameOccurrence)
                {
                    return;
                }
                TEvaluation masterItem = Occurrence.GetMaster(item);
                bool masterFound = false;
                foreach (TEvaluation target in Targets)
                {
                    // Because TEvaluation is constrained to class, == here is a reference
                    // comparison of the master objects.
                    if (Occurrence.GetMaster(target) == masterItem)
                    {
                        masterFound = true;
                        break;
                    }
                }
                if (!masterFound)
                {
                    return;
                }
            }
            foreach (PropertyData p in Properties)
            {
                proxy.Properties.Add(p);
            }
        }

        /// <summary>
        /// Derived CreateRefreshedCopy returns null when no targets are live, and that null passes
        /// through the cast unchanged.
        /// </summary>
        ICommonProperties ICommonProperties.CreateRefreshedCopy()
        {
            return (ICommonProperties)CreateRefreshedCopy();
        }

        protected override void AddDebugProperties()
        {
        }
    }
}
