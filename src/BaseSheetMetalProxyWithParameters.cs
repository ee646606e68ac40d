/*
 * Builds string-typed property entries for a set of sheet-metal objects, where each object holds a
 * parameter dictionary keyed by the enum TEnum. A property is added only when every target has
 * that parameter. Its shown value is the targets' common formatted value. Its edit is parsed per
 * target by the derived class's SetParameter. Reads go through Targets, while writes go through
 * WalkLiveTargets, so edits reach only the targets still live when the value is committed.
 */
using System;
using System.Collections.Generic;
using OblaLio.AmiNominal;
using OblaLio.Collections;
using OblaLio.Numeric;
using OblaLio.Properties;
using OblaLio.SheetMetal;

namespace OblaLio
{
    public abstract class BaseSheetMetalProxyWithParameters<TEvaluation, TEnum> : MultiObjectProxy<TEvaluation>
        where TEvaluation : class, ISheetMetalObjectWithParameters<TEnum>
        where TEnum : struct
    {
        protected BaseSheetMetalProxyWithParameters(ICollection<TEvaluation> evals, bool modifiesDocument)
            // ReSharper disable once SuspiciousTypeConversion.Global
            : base(evals, modifiesDocument) { }

        /// <summary>
        /// Passes null for the default value, setter, getter and comparer, so AddProperty fills in
        /// the parameter-based defaults for all of them.
        /// </summary>
        protected bool TryAddProperty(TEnum paramType, string invariantName, string label, string groupName, string undoTag)
        {
            return TryAddProperty(paramType, invariantName, label, groupName, null, null, null, null, undoTag);
        }

        /// <summary>
        /// Returns false and adds nothing when any target lacks the parameter. For example, with
        /// two targets where one has no Radius entry, no Radius row is created.
        /// </summary>
        protected bool TryAddProperty(TEnum paramType, string invariantName, string label, string groupName, object defaultValue, SetterDelegate setterDelegate, GetterDelegate getterDelegate, PropertyDataComparer comparerDelegate, string undoTag)
        {
            if (!AllHaveProperty(paramType))
                return false;
            return AddProperty(paramType, invariantName, label, groupName, defaultValue, setterDelegate, getterDelegate, comparerDelegate, undoTag);
        }

        /// <summary>
        /// Adds the entry unconditionally. Callers that cannot guarantee every target has the
        /// parameter should go through TryAddProperty. Each null delegate falls back to the shared
        /// getter or setter bound to paramType. A null default falls back to the current common
        /// value, which itself may be null.
        /// </summary>
        protected bool AddProperty(TEnum paramType, string invariantName, string label, string groupName, object defaultValue, SetterDelegate setterDelegate, GetterDelegate getterDelegate, PropertyDataComparer comparerDelegate, string undoTag)
        {
            Properties.Add(new PropertyData(invariantName,
                                            label,
                                            typeof(string),
                                            groupName,
                                            Resources.EmptyHelp,
                                            defaultValue ?? GetCommonParameterValue(paramType),
                                            setterDelegate ?? (value => SetParameterValue(paramType, value)),
                                            getterDelegate ?? (() => GetCommonParameterValue(paramType)),
                                            comparerDelegate,
                                            undoTag));
            return true;
        }

        /// <summary>
        /// Same presence check as TryAddProperty, but it uses the PropertyData overload that takes
        /// a type converter and has no custom delegates. Reads and writes always go through the
        /// shared parameter getter and setter.
        /// </summary>
        protected bool TryAddTypeConverterProperty(TEnum paramType, string invariantName, string label, string groupName, string undoString, Type typeConverter)
        {
            if (!AllHaveProperty(paramType))
                return false;

            Properties.Add(new PropertyData(invariantName,
                                            label,
                                            typeof(string),
                                            groupName,
                                            Resources.EmptyHelp,
                                            null,
                                            typeConverter,
                                            GetCommonParameterValue(paramType),
                                            (value) => SetParameterValue(paramType, value),
                                            () => GetCommonParameterValue(paramType),
                                            null,
                                            false,
                                            undoString));

            return true;
        }

        /// <summary>
        /// Stops at the first target without the parameter. An empty Targets collection yields
        /// true.
        /// </summary>
        private bool AllHaveProperty(TEnum paramType)
        {
            bool hasAllParams = true;
            foreach (var eval in Targets)
            {
                ISheetMetalObjectParameterValue paramValue;
                if (!eval.Parameters.TryGetValue(paramType, out paramValue))
                {
                    hasAllParams = false;
                    break;
                }
            }
            return hasAllParams;
        }

        /// <summary>
        /// Numeric parameters are formatted in the proxy's current Units, and string parameters are
        /// returned as stored. Any other parameter kind, or a missing parameter, contributes null.
        /// If TryGetCommonNonNullValue reports failure, the result is null rather than any single
        /// target's value.
        /// </summary>
        private string GetCommonParameterValue(TEnum paramType)
        {
            string commonValue;
            if (!Targets.TryGetCommonNonNullValue(eval =>
                                                  {
                                                      ISheetMetalObjectParameterValue paramValue;
                                                      if (!eval.Parameters.TryGetValue(paramType, out paramValue))
                                                          return null;

                                                      var numericParam = paramValue as ISheetMetalObjectNumericParameterValue;
                                                      if (numericParam != null)
                                                          return numericParam.Format(Units);

                                                      var stringParam = paramValue as ISheetMetalObjectStringParameterValue;
                                                      if (stringParam != null)
                                                          return stringParam.Value;

                                                      return null;
                                                  },
                                                  out commonValue))
            {
                return null;
            }
            return commonValue;
        }

        /// <summary>
        /// A value that is not a string, including null, is silently ignored. Otherwise each live
        /// target receives the same string, and each target parses it independently in
        /// SetParameter.
        /// </summary>
        private void SetParameterValue(TEnum paramType, object value)
        {
            var valueStr = value as string;
            if (valueStr == null)
            {
                return;
            }

            foreach (var eval in WalkLiveTargets())
            {
                SetParameter(paramType, eval, valueStr);
            }
        }

        /// <summary>
        /// Called once per live target with the raw edited string. Implementations are responsible
        /// for parsing it and for rejecting bad input.
        /// </summary>
        protected abstract void SetParameter(TEnum paramType, TEvaluation eval, string value);
    }
}
