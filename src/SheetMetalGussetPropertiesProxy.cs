/*
 * Provides an enum-to-label converter for gusset parameters and a proxy for editing gussets. The
 * proxy adds a gusset-type property and then one string property for each gusset parameter that
 * all selected gussets share. Every edit rebuilds a complete SheetMetalGussetInfo from the
 * gusset's current values with one field replaced. It applies that info through a
 * ModifySheetMetalGussetCommand run in the session against the active window, issuing one command
 * per gusset.
 */
using System;
using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.Commands.SheetMetal;
using OblaLio.Numeric;
using OblaLio.Properties;
using OblaLio.SheetMetal;
using OblaLio.UserInterface;

namespace OblaLio
{
    /// <summary>
    /// Maps each of the five parameter values to a resource string. These strings become the labels
    /// of the parameter rows.
    /// </summary>
    internal class SheetMetalGussetParameterTypeTypeConverter : MappedEnumConverter
    {
        public SheetMetalGussetParameterTypeTypeConverter()
        {
            AddMapping(SheetMetalGussetParameterType.Angle, Resources.SheetMetalGussetAngle);
            AddMapping(SheetMetalGussetParameterType.Depth, Resources.SheetMetalGussetDepth);
            AddMapping(SheetMetalGussetParameterType.Width, Resources.SheetMetalGussetWidth);
            AddMapping(SheetMetalGussetParameterType.Radius, Resources.SheetMetalGussetRadius);
            AddMapping(SheetMetalGussetParameterType.RoundRadius, Resources.SheetMetalGussetRoundRadius);
        }
    }

    public sealed class SheetMetalGussetPropertiesProxy : BaseSheetMetalProxyWithParameters<ISheetMetalGusset, SheetMetalGussetParameterType>
    {
        private readonly ISession session;

        public SheetMetalGussetPropertiesProxy(ISession session, ICollection<ISheetMetalGusset> gussets, bool modifiesDocument)
            // ReSharper disable once SuspiciousTypeConversion.Global
            : base(gussets, modifiesDocument)
        {
            this.session = session;

            Properties.Add(new PropertyData("Gusset Type",
                                            Resources.SheetMetalGussetType,
                                            typeof(SheetMetalGussetType),
                                            Resources.SheetMetalGroup,
                                            Resources.EmptyHelp,
                                            null,
                                            typeof(SheetMetalGussetTypeConverter),
                                            GetGussetType(),
                                            SetGussetType,
                                            GetGussetType,
                                            null,
                                            false,
                                            Resources.ChangeSheetMetalGussetType));

            // Walks every value of the enum. TryAddProperty leaves out any parameter that even one
            // selected gusset lacks.
            foreach (SheetMetalGussetParameterType paramType in Enum.GetValues(typeof(SheetMetalGussetParameterType)))
            {
                TryAddProperty(paramType, StringHelper.ConvertToInvariantString(paramType), ConvertGussetParameterTypeToString(paramType), Resources.SheetMetalGroup, Resources.ChangeGussetParameter);
            }
        }

        /// <summary>
        /// A new converter is built on each call, once for each enum value during construction.
        /// </summary>
        private static string ConvertGussetParameterTypeToString(SheetMetalGussetParameterType value)
        {
            var converter = new SheetMetalGussetParameterTypeTypeConverter();
            return converter.ConvertToString(value);
        }

        /// <summary>
        /// An Angle edit is parsed with Angle.Parse, and every other parameter is parsed as a
        /// length in the current Units. A failed parse abandons this gusset only. For example,
        /// setting Width to "10" keeps Type, Radius, Angle, Depth and RoundRadius from eval and
        /// puts the parsed length in the width slot.
        /// </summary>
        protected override void SetParameter(SheetMetalGussetParameterType paramType, ISheetMetalGusset eval, string value)
        {
            double distance = 0;
            double angleValue = 0;
            if (paramType == SheetMetalGussetParameterType.Angle)
            {
                if (!Angle.Parse(value, out angleValue))
                    return;
            }
            else
            {
                if (!Length.Parse(value, Units, out distance))
                    return;
            }

            SheetMetalGussetInfo newInfo = null;
            switch (paramType)
            {
                case SheetMetalGussetParameterType.Angle:
                    newInfo = new SheetMetalGussetInfo(eval.Type,
                                                       eval.Width,
                                                       eval.Radius,
                                                       angleValue,
                                                       eval.Depth,
                                                       eval.RoundRadius);
                    break;
                case SheetMetalGussetParameterType.Depth:
                    newInfo = new SheetMetalGussetInfo(eval.Type,
                                                       eval.Width,
                                                       eval.Radius,
                                                       eval.Angle,
                                                       distance,
                                                       eval.RoundRadius);
                    break;
                case SheetMetalGussetParameterType.Width:
                    newInfo = new SheetMetalGussetInfo(eval.Type,
                                                       distance,
                                                       eval.Radius,
                                                       eval.Angle,
                                                       eval.Depth,
                                                       eval.RoundRadius);
                    break;
                case SheetMetalGussetParameterType.Radius:
                    newInfo = new SheetMetalGussetInfo(eval.Type,
                                                       eval.Width,
                                                       distance,
                                                       eval.Angle,
                                                       eval.Depth,
                                                       eval.RoundRadius);
                    break;
                case SheetMetalGussetParameterType.RoundRadius:
                    newInfo = new SheetMetalGussetInfo(eval.Type,
                                                       eval.Width,
                                                       eval.Radius,
                                                       eval.Angle,
                                                       eval.Depth,
                                                       distance);
                    break;
            }

            // newInfo remains null for an enum value that has no case in the switch, and then no
            // command is issued.
            if (newInfo != null)
            {
                // The command targets just this gusset, so an edit on N gussets produces N
                // separate commands.
                session.ExecuteCommand(new ModifySheetMetalGussetCommand(InteractionWindow.ActiveWindow, eval.Collection<IEvaluation>(), newInfo));
            }
        }

        public override IMultiPropertyProxy CreateRefreshedCopy()
        {
            var liveTargets = GetLiveTargets();
            if (liveTargets.Count == 0)
                return null;
            return new SheetMetalGussetPropertiesProxy(session, liveTargets, ModifiesDocument);
        }

        /// <summary>
        /// Boxes the shared type when all gussets agree, and yields null when they do not.
        /// </summary>
        private object GetGussetType()
        {
            SheetMetalGussetType value;
            return Targets.TryGetCommonValue(gusset => gusset.Type, out value) ? (SheetMetalGussetType?)value : null;
        }

        /// <summary>
        /// The Unknown type is ignored. Any other type is applied to each gusset as a separate
        /// command, and each gusset keeps its own width, radius, angle, depth and round radius.
        /// </summary>
        private void SetGussetType(object value)
        {
            var type = (SheetMetalGussetType)value;
            if (type == SheetMetalGussetType.Unknown)
                return;

            foreach (var gusset in Targets)
            {
                var info = new SheetMetalGussetInfo(type, gusset.Width, gusset.Radius, gusset.Angle, gusset.Depth, gusset.RoundRadius);
                session.ExecuteCommand(new ModifySheetMetalGussetCommand(InteractionWindow.ActiveWindow, gusset.Collection<IEvaluation>(), info));
            }
        }
    }
}
