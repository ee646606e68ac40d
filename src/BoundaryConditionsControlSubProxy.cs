/*
 * Adds a single boundary-condition row to a parent proxy's list, since Properties returns the
 * parent's. Only when every condition is scalar, neither vector nor no-value, does the row get a
 * value, getter and setter; vector-only and mixed selections get a row with none. Scalar values
 * are shown with a °F suffix and written straight to each condition's Value, without a command.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace OblaLio
{
    public class BoundaryConditionsControlSubProxy<TParentEvaluation>: MultiObjectProxy<INominalBoundaryCondition>
                where TParentEvaluation : class, IEvaluation //avoids the need to use ArgumentNullException
    {
        private readonly MultiObjectProxy<TParentEvaluation> parentProxy;

        public override IList<PropertyData> Properties
        {
            get { return this.parentProxy.Properties; }
        }
        protected override void AddDebugProperties()
        {
        }

        public BoundaryConditionsControlSubProxy(MultiObjectProxy<TParentEvaluation> parentProxy, ICollection<INominalBoundaryCondition> bcControls,
            bool modifiesDocument)
            : base(bcControls, modifiesDocument, true, true)
        {
            // Must precede Properties.Add, which reaches the parent through the overridden getter.
            this.parentProxy = parentProxy;
            PropertyData bcProperty;
            if (bcControls.All(b => !b.IsVectorBC && !b.IsNoValueBC))
            {
                // The row is named after the shared type string; if the type strings differ,
                // GetBCType gives the Varies text instead.
                bcProperty = new PropertyData(GetBCType().ToString(), GetBCType().ToString(), typeof(string), "Boundary Condition", OblaLio.Properties.Resources.EmptyHelp, GetScalarValue(), SetScalarValue, GetScalarValue, null, "Set Boundary Condition");
            }
            else if(bcControls.All(b => b.IsVectorBC))
            {
                bcProperty = new PropertyData(GetBCType().ToString(), GetBCType().ToString(), typeof(string), "Boundary Condition", OblaLio.Properties.Resources.EmptyHelp, null, null, null, null, "Set Boundary Condition");
            }
            else
            {
                bcProperty = new PropertyData(GetBCType().ToString(), GetBCType().ToString(), typeof(string), "Boundary Condition", OblaLio.Properties.Resources.EmptyHelp, null, null, null, null, "Set Boundary Condition");

            }
            Properties.Add(bcProperty);

            Sort();           
        }

        public override IMultiPropertyProxy CreateRefreshedCopy()
        {
            var bcControls = GetLiveTargets();
            if (bcControls.Count == 0)
            {
                return null;
            }

            return new BoundaryConditionsControlSubProxy<TParentEvaluation>(this.parentProxy, bcControls, ModifiesDocument);
        }

        /// <summary>
        /// Falls back to the Varies text when the common-value getter yields null.
        /// </summary>
        private object GetBCType()
        {
            return GetCommonValueInLiveTargets(
                (INominalBoundaryCondition bcs) => { return bcs.TypeString; }) ?? OblaLio.Properties.Resources.Varies;
        }

        /// <summary>
        /// Null, vector and no-value conditions produce null; others show their value followed by
        /// °F, so 20 shows as 20 °F.
        /// </summary>
        private object GetScalarValue()
        {
            return GetCommonValueInLiveTargets(
                (INominalBoundaryCondition bcs) =>
                {
                    if (bcs == null || bcs.IsNoValueBC || bcs.IsVectorBC)
                        return null;
                    return string.Format("{0} °F", bcs.Value);
                });
        }

        private void SetScalarValue(object value)
        {
            foreach (var bcs in WalkLiveTargets())
            {
                if (bcs.IsNoValueBC || bcs.IsVectorBC)
                {
                    continue;
                }
                var text = value as string;
                var scalarValue = text != null ? Convert.ToDouble(text.Replace("°F", string.Empty).Trim()) : Convert.ToDouble(value);
                bcs.Value = scalarValue;
            }

        }
    }
}
